namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイスの通貨（ISO 4217）です。
    /// </summary>
    [None]
    [NotSupported]
    public enum Currency
    {
        /// <summary>指定なし</summary>
        None = 0,
        /// <summary>対応していない通貨</summary>
        NotSupported,
        /// <summary>日本円</summary>
        [EnumTextElement("JPY")]
        JPY,
    }
}
