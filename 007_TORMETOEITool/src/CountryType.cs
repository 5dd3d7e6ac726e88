namespace TORMETO.EITool
{
    /// <summary>
    /// 国コード（ISO 3166-1）です。
    /// </summary>
    [None]
    [NotSupported]
    public enum CountryType
    {
        None = 0,
        NotSupported,
        [EnumTextElement("JP")]
        Japan,
    }
}
