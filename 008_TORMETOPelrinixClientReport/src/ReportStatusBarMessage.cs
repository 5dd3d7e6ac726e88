/*
 * Status bar hints for report condition fields. DenpyoNo takes the digit limit as {0}.
 * SearchTextZenHan takes full-width and half-width character limits, such as 8 and 16.
 */
namespace TORMETO.Pelrinix.Client.Report
{
    internal static class ReportStatusBarMessage
    {
        public const string ShukeiKikan = "対象期間を入力";
        public const string DenpyoNo = "対象伝票Noを入力(数字{0}桁以内)";
        public const string SearchTextZenHan = "全角{0}文字(半角{1}文字)以内で入力してください。（部分一致）";
        public const string Bunrui_Goto = "指定した項目で改ページ";
        public const string ShutsuryokuTaisyo_Denku = "チェックした伝区伝票を出力";
        public const string ShutsuryokuKomoku = "チェックなら印字";
        public const string HyojiJuni = "最大9999位まで指定できます。";
        public const string ChumonsyoStartNo = "注文書用に付番する注文Noを入力してください。2件目からは通番になります。";
        public const string MeisaiShosiki = "明細欄の表示単位を指定";
    }
}
