namespace TORMETO.EITool
{
    /// <summary>
    /// 電子アドレスのスキーム（EAS）です。
    /// </summary>
    [NotSupported]
    public enum ElectronicAddressType
    {
        /// <summary>法人番号</summary>
        [EnumTextElement("0188")]
        CorporateNumber = 0,
        /// <summary>適格請求書発行事業者登録番号</summary>
        [EnumTextElement("0221")]
        RegisteredNumber,
        NotSupported,
    }
}
