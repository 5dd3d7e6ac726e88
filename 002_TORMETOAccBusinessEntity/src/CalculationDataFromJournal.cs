using System;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳から取得する計算用データ
    /// </summary>
    [Serializable]
    public class CalculationDataFromJournal
    {
        /// <summary>
        /// 借貸区分
        /// </summary>
        public DrCrMode DataDrCrMode { get; set; }
        /// <summary>
        /// 科目ID
        /// </summary>
        public int KmkId { get; set; }
        /// <summary>
        /// 補助科目ID
        /// </summary>
        public int HojoId { get; set; }
        /// <summary>
        /// 集計部門ID
        /// </summary>
        public int ShoId { get; set; }
        /// <summary>
        /// 金額
        /// </summary>
        public decimal Money { get; set; }
        /// <summary>
        /// 消費税額
        /// </summary>
        public decimal TaxMoney { get; set; }
        /// <summary>
        /// 資金調達勘定借貸区分
        /// </summary>
        public DrCrMode ShikinDrCrMode { get; set; }
        /// <summary>
        /// キャッシュ・フロー置換区分
        /// </summary>
        public bool CfReplaceClass { get; set; }
        /// <summary>
        /// キャッシュ・フロー直接法科目ID
        /// </summary>
        public int CfDirectKmkId { get; set; }
        /// <summary>
        /// キャッシュ・フロー直接法中科目ID
        /// </summary>
        public int CfDirectCyuId { get; set; }
        /// <summary>
        /// キャッシュ・フロー直接法部門ID
        /// </summary>
        public int CfDirectShoId { get; set; }
        /// <summary>
        /// キャッシュ・フロー直接法消費税科目ID
        /// </summary>
        public int CfDirectTaxKmkId { get; set; }
        /// <summary>
        /// キャッシュ・フロー直接法消費税中科目ID
        /// </summary>
        public int CfDirectTaxCyuId { get; set; }
        /// <summary>
        /// キャッシュ・フロー直接法消費税部門ID
        /// </summary>
        public int CfDirectTaxShoId { get; set; }
        /// <summary>
        /// キャッシュ・フロー間接法科目ID
        /// </summary>
        public int CfIndirectKmkId { get; set; }
        /// <summary>
        /// キャッシュ・フロー間接法中科目ID
        /// </summary>
        public int CfIndirectCyuId { get; set; }
        /// <summary>
        /// キャッシュ・フロー間接法部門ID
        /// </summary>
        public int CfIndirectShoId { get; set; }
        /// <summary>
        /// キャッシュ・フロー間接法消費税科目ID
        /// </summary>
        public int CfIndirectTaxKmkId { get; set; }
        /// <summary>
        /// キャッシュ・フロー間接法消費税中科目ID
        /// </summary>
        public int CfIndirectTaxCyuId { get; set; }
        /// <summary>
        /// キャッシュ・フロー間接法消費税部門ID
        /// </summary>
        public int CfIndirectTaxShoId { get; set; }
        /// <summary>
        /// キャッシュ・フロー調整科目ID
        /// </summary>
        public int CfAdjustmentKmkId { get; set; }
        /// <summary>
        /// キャッシュ・フロー調整中科目ID
        /// </summary>
        public int CfAdjustmentCyuId { get; set; }
        /// <summary>
        /// キャッシュ・フロー調整部門ID
        /// </summary>
        public int CfAdjustmentShoId { get; set; }
        /// <summary>
        /// キャッシュ・フロー損益取引モード
        /// </summary>
        public bool CfPLTradeMode { get; set; }
        /// <summary>
        /// 伝票取引区分
        /// </summary>
        public InTranType InTranType { get; set; }
    }

    /// <summary>
    /// 仕訳から取得する科目残金計算用データ（日単位精度、調整仕訳対応）
    /// </summary>
    [Serializable]
    public class CalculationDataFromCashFlowAdjustedJournalData
    {
        /// <summary>
        /// 借貸区分
        /// </summary>
        public DrCrMode DrCrMode { get; set; }
        /// <summary>
        /// 科目ID
        /// </summary>
        public int KmkId { get; set; }
        /// <summary>
        /// 補助科目ID
        /// </summary>
        public int HojoId { get; set; }
        /// <summary>
        /// 集計部門ID
        /// </summary>
        public int ShoId { get; set; }
        /// <summary>
        /// 金額
        /// </summary>
        public decimal Money { get; set; }
    }

    /// <summary>
    /// 仕訳から取得する計算用データ（年度更新対応）
    /// </summary>
    [Serializable]
    public class CalculationDataFromJournal_AnnualUpdate : CalculationDataFromJournal
    {
        /// <summary>
        /// 管理ID
        /// </summary>
        public int MgrId { get; set; }
        /// <summary>
        /// 伝票日付区分
        /// </summary>
        public int DateClass { get; set; }
        /// <summary>
        /// 事業ID
        /// </summary>
        public int BuId { get; set; }
    }

    /// <summary>
    /// 仕訳から取得する科目残金計算用データ（日単位精度、調整仕訳対応、年度更新対応）
    /// </summary>
    [Serializable]
    public class CalculationDataFromCashFlowAdjustedJournalData_AnnualUpdate : CalculationDataFromCashFlowAdjustedJournalData
    {
        /// <summary>
        /// 管理ID
        /// </summary>
        public int MgrId { get; set; }
        /// <summary>
        /// 日付
        /// </summary>
        public int Date { get; set; }
        /// <summary>
        /// 事業ID
        /// </summary>
        public int BuId { get; set; }
    }
}
