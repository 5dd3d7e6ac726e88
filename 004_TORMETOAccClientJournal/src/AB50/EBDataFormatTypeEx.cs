/*
 * Maps each EB data format to the label shown on screen, with no state.
 */
namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// <see cref="EBDataFormatType"/> の表示名です。
    /// </summary>
    public static class EBDataFormatTypeEx
    {
        /// <summary>データフォーマットの表示名を返します。</summary>
        public static string ToStringEx(this EBDataFormatType type)
        {
            switch (type)
            {
                case EBDataFormatType.ZENGIN:
                    return "全銀協";
                case EBDataFormatType.ANSER:
                    return "アンサー";
                case EBDataFormatType.ZEDI:
                    return "ZEDI";
                // Any other value, including one not defined in the enum, gets the unknown label.
                default:
                    return "不明";
            }
        }
    }
}
