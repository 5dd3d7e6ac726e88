/*
 * Adds to the report output document the collation used to compare codes and names, a page counter
 * that restarts at each section break, and a sheet-name hook that derived documents may override.
 * The default hook returns empty.
 */
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Acc.ClTools
{
    public partial class ReportOutputDocumentBase
    {
        /// <summary>コードや名前を比べるときの照合順序（データ領域のもの）</summary>
        public DatabaseCollationType CollationType { get; set; }

        /// <summary>出力中のページの番号（管理部署などの区切りで 1 から数え直します）</summary>
        public int CurrentOutputPage { get; set; }

        /// <summary>出力するシート（Excel のシート名など）の名前を返します。既定は空（出力エンジンの名前のまま）です。</summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected virtual string GetPrintSheetText(DocumentContext context)
        {
            return string.Empty;
        }

        /// <summary>区切り（管理部署・事業の変わり目）でページ番号を数え直します。今のページが 1 ページ目になります。</summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected void ResetPage(DocumentContext context)
        {
            // Both counters are set together, so the document's own count and the context's count
            // agree after a break.
            this.CurrentOutputPage = 1;
            context.CurrentPage = 1;
        }
    }
}
