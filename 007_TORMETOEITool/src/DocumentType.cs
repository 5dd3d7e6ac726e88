namespace TORMETO.EITool
{
    /// <summary>
    /// 参照文書の種類です。
    /// </summary>
    public enum DocumentType
    {
        /// <summary>一般の文書</summary>
        Common = 0,
        /// <summary>請求対象の文書（コード130、値をそのままコードとして書き出す）</summary>
        [EnumTextElement("130")]
        ContractDocumentReference = 130,
    }
}
