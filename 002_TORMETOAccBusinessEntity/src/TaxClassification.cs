using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 税の分類
    /// </summary>
    public enum TaxClassification
    {
        /// <summary>標準税率</summary>
        [EnumFieldText("標準税率")]
        Standard = 0,

        /// <summary>軽減税率</summary>
        [EnumFieldText("軽減税率")]
        Lower = 1,

        /// <summary>非課税</summary>
        [EnumFieldText("非課税")]
        Exempt = 2,

        /// <summary>免税</summary>
        [EnumFieldText("免税")]
        FreeExport = 3,

        /// <summary>不課税</summary>
        [EnumFieldText("不課税")]
        OutSideScope = 4,
    }
}
