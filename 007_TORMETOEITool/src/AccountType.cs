namespace TORMETO.EITool
{
    /// <summary>
    /// 口座の種類です（口座IDの1桁のコード）。
    /// </summary>
    public enum AccountType
    {
        /// <summary>その他</summary>
        [EnumTextElement("9")]
        Other = 9,
    }
}
