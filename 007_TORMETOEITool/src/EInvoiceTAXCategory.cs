namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイスの税区分（UNCL5305）です。
    /// </summary>
    [NotSupported]
    public enum EInvoiceTAXCategory
    {
        /// <summary>標準税率</summary>
        [EnumTextElement("S")]
        Standard = 0,
        /// <summary>軽減税率</summary>
        [EnumTextElement("AA")]
        Lower,
        /// <summary>非課税</summary>
        [EnumTextElement("E")]
        Exempt,
        /// <summary>ゼロ税率</summary>
        [EnumTextElement("Z")]
        NotFor,
        /// <summary>免税（輸出）</summary>
        [EnumTextElement("G")]
        FreeExport,
        /// <summary>不課税</summary>
        [EnumTextElement("O")]
        OutsideScope,
        /// <summary>対応していない区分</summary>
        NotSupported,
    }
}
