using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 棚卸科目タイプ
    /// </summary>
    public enum InventoryEditType
    {
        /// <summary>科目</summary>
        [EnumFieldTextAttribute("科目")]
        Kmk = 0,

        /// <summary>現金集計</summary>
        [EnumFieldTextAttribute("現金集計")]
        CashCalculation = 1,

        /// <summary>預金先頭科目</summary>
        [EnumFieldTextAttribute("預金先頭科目")]
        DepositTopKmk = 2,

        /// <summary>対応基本金</summary>
        [EnumFieldTextAttribute("対応基本金")]
        Foundation = 3,

        /// <summary>特例の適用</summary>
        [EnumFieldTextAttribute("特例の適用")]
        Exception = 4
    }
}
