/*
 * Holds the settings for receiving transaction details: one flag choosing whether history is kept
 * per bank account, plus the update time. No field rules exist: Validate always returns true, and
 * m_InvalidMessage keeps its initial empty string, so GetInvalidMessage returns empty.
 * DisplayEntity shows only the master name.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 取引明細設定マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BETransactionDetailReceivedSetting :
        BusinessEntityBase, ICloneable, IBusinessEntityBase,
        IMasterEntity, IEntityUpdateTime
    {
        /// <summary> 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "TransactionDetailReceivedSetting";

        /// <summary> マスタ名
        /// </summary>
        public const string MasterName = "取引明細受入設定";

        /// <summary> 口座ごとに履歴を使用する の見出し
        /// </summary>
        public const String LogPerBankAccountCaption = "口座ごとに履歴を使用する";
        /// <summary>
        /// False until a value is assigned.
        /// </summary>
        private Boolean m_LogPerBankAccount = false;

        /// <summary> 更新日付時間 の見出し
        /// </summary>
        public const String UpdateTimeCaption =                 "更新日付時間";
        /// <summary>
        /// Starts at DateTime.MinValue until a value is assigned.
        /// </summary>
        private DateTime m_UpdateTime = DateTime.MinValue;

        #region パブリックメソッド

        private String m_InvalidMessage = String.Empty;

        /// <summary> コントロールへセットする前にチェックし、エラーメッセージを保持する。
        /// </summary>
        /// <remarks> CSV取込み時使用（入出力の内容をビジネスエンティティへ読み込む際もチェック・保持する）
        /// </remarks>
        /// <returns>チェックOKならTrue</returns>
        public Boolean Validate()
        {
            // Returns true without any check, so callers that branch on Validate always take the
            // success path.
            return true;
        }

        #endregion


        #region プロパティ実体

        /// <summary> 口座ごとに履歴を使用する プロパティ
        /// </summary>
        public Boolean LogPerBankAccount
        {
            get { return this.m_LogPerBankAccount; }
            set
            {
                this.m_LogPerBankAccount = value;
            }
        }

        /// <summary> レコードの更新日付時間 プロパティ
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }    
        }
        #endregion

        #region メソッド

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary> 自分のコピーを作成する
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BETransactionDetailReceivedSetting obj)
        {
            // Delegates to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分のクローンを作成する
        /// </summary>
        /// <returns>作成されたクローン</returns>
        public new BETransactionDetailReceivedSetting Clone()
        {
            return (BETransactionDetailReceivedSetting)base.Clone();
        }

        #endregion

        #region インタフェースメンバ

        /// <summary> ユーザーインターフェイスに表示する文字列。
        /// </summary>
        /// <remarks> 代表的な値のみ。空欄もあり得る。このロジックは表示専用。</remarks>
        public String DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // The same text for every instance; the flag is not shown.
                sb.Append(MasterName);
                return sb.ToString();
            }
        }

        #endregion
    }
}
