/*
 * Shows only the count, for example "3", with an empty caption when the count is zero or less.
 */
namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑のボタンの小さい形です（数だけを出します）。
    /// </summary>
    public class EDocLinkSmallButton : EDocLinkButton
    {
        protected override string FormatText(int documentCount)
        {
            return documentCount > 0 ? documentCount.ToString() : string.Empty;
        }
    }
}
