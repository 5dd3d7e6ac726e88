/*
 * Carries the identifiers of one journal slip in maintenance error reporting: slip ID, management
 * ID, date and slip number. It has no field rules. Validate clears the stored message and always
 * returns true, so GetInvalidMessage returns an empty string. Copy and clone defer to
 * BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary> 仕訳メンテナンスエラー情報用業務エンティティ
    /// </summary>
    [Serializable]
    public class BEMaintenanceJournalErrorInformation : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ

        /// <summary> 自動仕訳伝票データ.
        /// </summary>
        public Int32 Id { get; set; }

        /// <summary> 伝票管理データ.
        /// </summary>
        public Int32 MgrId { get; set; }

        /// <summary> 
        /// 日付
        /// </summary>
        public IntDate Date { get; set; }

        /// <summary> 伝票番号データ.
        /// </summary>
        public Int32 Number { get; set; }


        #endregion

        #region プロパティ変数

        #region エラーメッセージ格納変数

        /// <summary>
        /// Never set to anything but an empty string.
        /// </summary>
        private String m_InvalidMessage = String.Empty; // エラー確認

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEMaintenanceJournalErrorInformation()
            : base()
        {

        }

        #endregion

        #region メソッド

        #region 共通



        /// <summary>
        /// 自分のコピーを作成する
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEMaintenanceJournalErrorInformation obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分のクローンを作成する
        /// </summary>
        /// <returns>作成されたクローン</returns>
        public new BEMaintenanceJournalErrorInformation Clone()
        {
            // The cast relies on base.Clone returning an instance of this type.
            return (BEMaintenanceJournalErrorInformation)base.Clone();
        }

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 必須入力、項目間の検証
        /// </summary>
        /// <returns></returns>
        public Boolean Validate()
        {
            // No checks are performed; the reset keeps the message in line with the true result.
            this.m_InvalidMessage = String.Empty;


            return true;
        }
        #endregion

        #endregion
    }
}
