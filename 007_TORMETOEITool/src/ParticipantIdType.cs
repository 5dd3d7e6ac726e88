namespace TORMETO.EITool
{
    /// <summary>
    /// 参加者IDの種類です。
    /// </summary>
    public enum ParticipantIdType
    {
        /// <summary>法人番号</summary>
        CorporateNumber,
        /// <summary>適格請求書発行事業者登録番号</summary>
        RegistrationNumber,
    }
}
