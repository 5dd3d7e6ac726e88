/*
 * Holds one row of the bank transfer summary: a transfer id, the amounts ZenZan, Occur, Paid and
 * Zan, and the BEBankTransfer object that BEBankTransferReportExtension.Join looks up from
 * BankTransferId. The amounts are only stored here, and nothing in the class computes one from
 * another. Copying and cloning are handed to BusinessEntityBase, and the validation members report
 * no errors.
 */
using System;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 銀行振込用ワークエンティティです。
    /// </summary>
    [Serializable()]
    public class BEBankTransferReport : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        #region プロパティ
        /// <summary>
        /// 銀行振込IDを取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public int BankTransferId
        {
            // Key that BEBankTransferReportExtension.Join matches against BEBankTransfer.Id. An id
            // with no match gets BEBankTransfer.Empty rather than null.
            get;
            set;
        }

        /// <summary>
        /// 前月末残高を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public decimal ZenZan
        {
            get;
            set;
        }

        /// <summary>
        /// 発生額を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public decimal Occur
        {
            get;
            set;
        }

        /// <summary>
        /// 支払額を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public decimal Paid
        {
            get;
            set;
        }

        /// <summary>
        /// 残高を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public decimal Zan
        {
            get;
            set;
        }

        /// <summary>
        /// 銀行振込を取得または設定します。
        /// </summary>        
        [ToStringParameter()]
        public BEBankTransfer BankTransfer
        {
            // Unset until Join runs. After Join a row with no matching transfer holds
            // BEBankTransfer.Empty, so readers get an object instead of null.
            get;
            set;
        }
        #endregion
        #region メソッド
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
            // No checks are made here, so this returns true and GetInvalidMessage returns an empty
            // string.
            return true;
        }

        /// <summary>
        /// プロパティの値を新しいエンティティにコピーします。
        /// </summary>
        /// <param name="obj">複製先のエンティティ</param>
        public void CopyTo(BEBankTransferReport obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 銀行振込用ワークエンティティのインスタンスの複製を作成します。
        /// </summary>
        /// <returns>複製された銀行振込用ワークエンティティのインスタンスを返します。</returns>
        public new BEBankTransferReport Clone()
        {
            // The new modifier hides the base Clone. This version casts the base result to
            // BEBankTransferReport so callers need no cast of their own.
            return (BEBankTransferReport)base.Clone();
        }
        #endregion

    }
}
