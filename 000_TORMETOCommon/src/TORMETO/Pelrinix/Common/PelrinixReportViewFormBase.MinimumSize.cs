/*
 * Limits the form's minimum height so the table keeps one detail row visible.
 */
using System.Drawing;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>
        /// 画面の最小の大きさを、照会の表の見出し・合計と明細１行が見える高さにします。
        /// </summary>
        protected void SetMinimumSize()
        {
            TORMETO.Controls.TormetoView view = this.PelrinixInquiryTable.ViewMain;
            int outside = this.Height - view.Height;
            // Example: a 600-high form with a 400-high view gives 200; a header of 30, a row of 20
            // and a footer of 25 give a minimum height of 275, with the width unchanged.
            this.MinimumSize = new Size(this.MinimumSize.Width, outside + view.HeadHeight + view.RowHeight + view.FootHeight);
        }
    }
}
