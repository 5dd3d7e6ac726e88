/*
 * Holds one line of the bank transfer detail ledger: the source BEInputSlipData, a
 * BankTransferState, six Match ids for the opposite-side accounts, and the resolved BEBu, BEKmk
 * and BEHojo objects for both sides. BEBankTransferReportDetailExtension.Join reads the ids and
 * fills the account, Hojo, Sho and Header properties from lookup lists. Own-side ids come from
 * SlipData and opposite-side ids from the Match properties here. Join does not set DrBu or CrBu.
 * Validation always passes, and copy and clone go to BusinessEntityBase.
 */
using System;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 銀行振込明細帳ワークテーブルエンティティです。
    /// </summary>
    [Serializable()]
    public class BEBankTransferReportDetail : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 入力伝票データを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEInputSlipData SlipData
        {
            // Source of HeaderId and the Dr and Cr Kmk, Hojo and Sho ids that Join reads. It must
            // be set before Join, or the lookup throws NullReferenceException.
            get;
            set;
        }
        /// <summary>
        /// 銀行振込状態を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BankTransferState BankTransferState
        {
            get;
            set;
        }
        /// <summary>
        /// 貸方科目IDを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public Int32 DrMatchKmkId
        {
            // Join looks this id up in the Kmk list and stores the match in DrMatchKmk. An id not
            // in the list, including the default 0 when 0 is not a key, yields BEKmk.Empty.
            get;
            set;
        }
        /// <summary>
        /// 貸方補助科目IDを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public Int32 DrMatchHojoId
        {
            // Join looks this up in the Hojo list. The result goes to DrMatchHojo, or BEHojo.Empty
            // on a miss.
            get;
            set;
        }
        /// <summary>
        /// 貸方小科目IDを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public Int32 DrMatchShoId
        {
            // Sho ids are looked up in the same Hojo list as Hojo ids, which is why DrMatchSho is
            // typed BEHojo.
            get;
            set;
        }

        /// <summary>
        /// 借方科目IDを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public Int32 CrMatchKmkId
        {
            // Same lookup as DrMatchKmkId, with the result stored in CrMatchKmk.
            get;
            set;
        }

        /// <summary>
        /// 借方補助科目IDを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public Int32 CrMatchHojoId
        {
            // Resolved against the Hojo list into CrMatchHojo.
            get;
            set;
        }
        /// <summary>
        /// 借方小科目IDを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public Int32 CrMatchShoId
        {
            // Resolved against the Hojo list into CrMatchSho.
            get;
            set;
        }
        /// <summary>
        /// 借方部門を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEBu DrBu
        {
            // Join does not assign DrBu or CrBu, so they keep whatever the caller set, or null.
            get;
            set;
        }
        /// <summary>
        /// 借方科目を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEKmk DrKmk
        {
            // Filled by Join from SlipData.DrKmkId, with BEKmk.Empty on a miss, so it is not null
            // after Join.
            get;
            set;
        }
        /// <summary>
        /// 借方補助科目を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEHojo DrHojo
        {
            get;
            set;
        }
        /// <summary>
        /// 借方小科目を取得または設定します。
        /// </summary>        
        public BEHojo DrSho
        {
            // Resolved by Join from SlipData.DrShoId against the Hojo list.
            get;
            set;
        }
        /// <summary>
        /// 貸方科目を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEKmk DrMatchKmk
        {
            get;
            set;
        }

        /// <summary>
        /// 貸方補助科目を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEHojo DrMatchHojo
        {
            get;
            set;
        }

        /// <summary>
        /// 貸方小科目を取得または設定します。
        /// </summary>        
        public BEHojo DrMatchSho
        {
            get;
            set;
        }

        /// <summary>
        /// 貸方部門を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEBu CrBu
        {
            get;
            set;
        }

        /// <summary>
        /// 貸方科目を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEKmk CrKmk
        {
            // Filled by Join from SlipData.CrKmkId, falling back to BEKmk.Empty.
            get;
            set;
        }

        /// <summary>
        /// 貸方補助科目を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEHojo CrHojo
        {
            get;
            set;
        }

        /// <summary>
        /// 貸方小科目を取得または設定します。
        /// </summary>        
        public BEHojo CrSho
        {
            // Resolved by Join from SlipData.CrShoId against the Hojo list.
            get;
            set;
        }

        /// <summary>
        /// 借方科目を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEKmk CrMatchKmk
        {
            get;
            set;
        }

        /// <summary>
        /// 借方補助科目を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEHojo CrMatchHojo
        {
            get;
            set;
        }

        /// <summary>
        /// 借方小科目を取得または設定します。
        /// </summary>        
        public BEHojo CrMatchSho
        {
            get;
            set;
        }
        /// <summary>
        /// ヘッダーを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEBankTransferReportHeader Header
        {
            // Unlike the account properties, Join leaves this null when SlipData.HeaderId has no
            // matching JournalHeaderId, so readers must check for null.
            get;
            set;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// プロパティの値を新しいエンティティにコピーします。
        /// </summary>
        /// <param name="obj">複製先のエンティティ</param>
        public void CopyTo(BEBankTransferReportDetail obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 銀行振込明細帳ワークテーブルエンティティのインスタンスの複製を作成します。
        /// </summary>
        /// <returns>複製された銀行振込明細帳ワークテーブルエンティティのインスタンスを返します。</returns>
        public new BEBankTransferReportDetail Clone()
        {
            // Hides the base Clone with new and casts its result to this detail type.
            return (BEBankTransferReportDetail)base.Clone();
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
