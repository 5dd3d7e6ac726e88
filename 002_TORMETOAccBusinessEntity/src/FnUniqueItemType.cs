using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金繰り項目の固有項目
    /// </summary>
    public enum FnUniqueItemType
    {
        /// <summary>なし</summary>
        [EnumFieldText("なし")]
        None = 0,

        /// <summary>資金移動</summary>
        [EnumFieldText("資金移動")]
        FundTrade = 1,
    }
}
