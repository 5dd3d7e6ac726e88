/*
 * Search type with two values; the aliases map onto 0 and 1.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 検索タイプ
    /// </summary>
    public enum FindType
    {
        Normal,
        BaseAndPartner,
        NoPartner = Normal,
        Partner = BaseAndPartner,
    }
}
