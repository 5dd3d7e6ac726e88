/*
 * Notice that the customers listed after it were not output because they exceeded 99 target slips.
 */
namespace TORMETO.Pelrinix.Client.Report
{
    internal static class ReportInformationMessage
    {
        public const string GokeiMitsumoriCountLimit = "以下の得意先は、対象伝票枚数が99伝票を超えたため\r\n出力しませんでした。";
    }
}
