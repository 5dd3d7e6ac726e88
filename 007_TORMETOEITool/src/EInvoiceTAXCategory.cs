using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイスの税区分（UNCL5305）です。表示文字列は税率（{0}）を埋める書式です。
    /// </summary>
    [NotSupported]
    public enum EInvoiceTAXCategory
    {
        /// <summary>標準税率</summary>
        [EnumFieldText("{0}%")]
        [EnumTextElement("S")]
        Standard = 0,
        /// <summary>軽減税率</summary>
        [EnumFieldText("{0}%※")]
        [EnumTextElement("AA")]
        Lower,
        /// <summary>非課税</summary>
        [EnumFieldText("非課税")]
        [EnumTextElement("E")]
        Exempt,
        /// <summary>ゼロ税率</summary>
        [EnumFieldText("対象外")]
        [EnumTextElement("Z")]
        NotFor,
        /// <summary>免税（輸出）</summary>
        [EnumFieldText("免税")]
        [EnumTextElement("G")]
        FreeExport,
        /// <summary>不課税</summary>
        [EnumFieldText("不課税")]
        [EnumTextElement("O")]
        OutsideScope,
        /// <summary>対応していない区分</summary>
        [EnumFieldText("{0}%")]
        NotSupported,
    }
}
