/*
 * Payment-means codes. The two supported members map to the text codes given in their attributes.
 */
namespace TORMETO.EITool
{
    /// <summary>
    /// 支払手段（UNCL4461）です。
    /// </summary>
    [NotSupported]
    public enum PaymentMeansType
    {
        /// <summary>現金</summary>
        [EnumTextElement("10")]
        InCash = 0,
        /// <summary>口座振込</summary>
        [EnumTextElement("30")]
        CreditTransfer,
        /// <summary>
        /// Gets value 2 and has no text element.
        /// </summary>
        NotSupported,
    }
}
