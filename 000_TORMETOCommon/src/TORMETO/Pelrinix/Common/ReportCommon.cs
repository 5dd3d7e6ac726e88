/*
 * Shared handlers for the output-range controls on report condition screens, passing the clicked
 * side (start or end) through to the range control or to the reference dialog.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の条件画面が共通に使う処理です（出力範囲の参照など）。
    /// </summary>
    public static class ReportCommon
    {
        /// <summary>
        /// 参照画面で選んだコードを、出力範囲の参照ボタンを押した段の押した側（開始か終了）の欄に入れます。
        /// </summary>
        public static void SetCodeText(PelrinixMultiOutputRange range, RefDataEventArgs.ClickControlType clickControl, string code)
        {
            range.SetCodeText(clickControl, code);
        }

        /// <summary>
        /// 出力範囲の参照ボタンが押されたら、段の項目のマスターの参照画面を開き、選んだコードを押した側の欄に入れます
        /// （参照画面のない項目では取り消します）。
        /// </summary>
        public static void OnRangeCodeSetClickReferButton(PelrinixMultiOutputRange range, PelrinixRefController pelrinixRefController, RefDataEventArgs e)
        {
            // FindForm returns null when the range is not placed on a form, so the range control
            // itself becomes the owner window.
            PelrinixOutputRangeRefer.Show(range.FindForm() as IWin32Window ?? range, range, pelrinixRefController, e);
        }
    }
}
