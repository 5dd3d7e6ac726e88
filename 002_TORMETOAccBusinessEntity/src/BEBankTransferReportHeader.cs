/*
 * Holds the journal header fields shown on the bank transfer detail ledger: JournalHeaderId,
 * MgrId, the date as an IntDate, slip Number, JournalClass, input time and program, and update
 * time. BEBankTransferReportDetailExtension.Join keys its header lookup on JournalHeaderId and
 * attaches the match to each detail row's Header. Validation always passes, and copy and clone are
 * delegated to BusinessEntityBase.
 */
using System;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 銀行振込明細帳ヘッダーエンティティです。
    /// </summary>
    [Serializable()]
    public class BEBankTransferReportHeader : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 仕訳ヘッダIDを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public Int32 JournalHeaderId
        {
            // Join builds a dictionary on this value, so a header list with a repeated
            // JournalHeaderId makes Join throw. Detail rows match it through SlipData.HeaderId.
            get;
            set;
        }
        /// <summary>
        /// 管理会社IDを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public Int32 MgrId
        {
            get;
            set;
        }
        /// <summary>
        /// 年月日を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public IntDate Date
        {
            get;
            set;
        }
        /// <summary>
        /// 伝票番号を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public int Number
        {
            get;
            set;
        }
        /// <summary>
        /// 仕訳区分を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public JournalClass JournalClass
        {
            get;
            set;
        }
        /// <summary>
        /// 起票日時を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public DateTime InputDateTime
        {
            get;
            set;
        }
        /// <summary>
        /// 起票プログラムを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public InputProgramClass InputProgramClass
        {
            get;
            set;
        }
        /// <summary>
        /// 更新日時を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public DateTime UpdateTime
        {
            get;
            set;
        }

        #endregion
        #region メソッド
        /// <summary>
        /// プロパティの値を新しいエンティティにコピーします。
        /// </summary>
        /// <param name="obj">複製先のエンティティ</param>
        public void CopyTo(BEBankTransferReportHeader obj)
        {
            // Forwards to the base CopyTo. This class adds no copying of its own.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 銀行振込明細帳ヘッダーエンティティのインスタンスの複製を作成します。
        /// </summary>
        /// <returns>複製された銀行振込明細帳ヘッダーエンティティのインスタンスを返します。</returns>
        public new BEBankTransferReportHeader Clone()
        {
            // Casts the base clone to this type. Because new hides rather than overrides, a call
            // through a BusinessEntityBase reference runs the base Clone instead.
            return (BEBankTransferReportHeader)base.Clone();
        }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// 有効チェックを行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }
        #endregion

    }
}
