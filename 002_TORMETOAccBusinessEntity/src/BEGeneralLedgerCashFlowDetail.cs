/*
 * Carries one cash-flow breakdown entry for the general ledger. It holds the side, the amount and
 * its tax, and account, tax-account and adjustment-account IDs at three levels. It also holds a
 * link to the counterpart ledger data. It is serializable and has no logic beyond creating that
 * linked entity.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 総勘定元帳用仕訳内訳根拠BE
    /// </summary>
    [Serializable()]
    internal class BEGeneralLedgerCashFlowDetail : BusinessEntityBase
    {
        #region プロパティ

        /// <summary>取消取引区分</summary>
        public GeneralLedgerSourceType SourceType { get; set; }

        /// <summary>借方貸方区分</summary>
        public DrCrMode DrCrMode { get; set; }

        /// <summary>当該金額</summary>
        public decimal Money { get; set; }

        /// <summary>当該消費税額</summary>
        public decimal TaxMoney { get; set; }

        /// <summary>科目id</summary>
        public int KmkId { get; set; }

        /// <summary>消費税科目id</summary>
        public int TaxKmkId { get; set; }

        /// <summary>調整科目id</summary>
        public int AdjustmentKmkId { get; set; }

        /// <summary>中小科目１id</summary>
        public int CyuId { get; set; }

        /// <summary>消費税中小科目id</summary>
        public int TaxCyuId { get; set; }

        /// <summary>調整中小科目id</summary>
        public int AdjustmentCyuId { get; set; }

        /// <summary>補助科目id</summary>
        public int ShoId { get; set; }

        /// <summary>消費税補助科目id</summary>
        public int TaxShoId { get; set; }

        /// <summary>調整補助科目id</summary>
        public int AdjustmentShoId { get; set; }

        /// <summary>C/F振替区分</summary>
        public bool CfReplaceClass { get; set; }

        /// <summary>線表紐付行No</summary>
        public int MatchLineNumber { get; set; }

        /// <summary>相手科目BE</summary>
        public BEGeneralLedgerData beGeneralLedgerData { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// The counterpart entity is created up front, so reading beGeneralLedgerData on a new
        /// instance gives an empty object instead of null. A caller may still overwrite it,
        /// including with null.
        /// </summary>
        public BEGeneralLedgerCashFlowDetail()
        {
            this.beGeneralLedgerData = new BEGeneralLedgerData();
        }

        #endregion
    }
}
