/*
 * Base class for output of forms that have a formal-print design. It carries flags telling which
 * design type and mode is in use, and a helper that writes remark text into one of MaxRemLine
 * equal bands of the current item.
 */
using System.Drawing;
using TORMETO.OutputTools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 伝票・帳票（D/F：正式印刷用の設計を持つもの）の出力ドキュメントの基本クラスです。
    /// 正式印刷の設計か（旧形式・新形式・連続帳票）と、恒等印字（テスト行）で出力しているかを持ちます。
    /// </summary>
    public partial class AccDFOutputDocumentBase : ReportOutputDocumentBase
    {
        /// <summary>恒等印字（位置合わせ用のテスト行）で出力しているか</summary>
        public bool IsTestMode { get; set; }

        /// <summary>正式印刷の設計で出力しているか</summary>
        public bool IsFormalPrint { get; set; }

        /// <summary>正式印刷の設計が旧形式か</summary>
        public bool IsFormalPrintOldType { get; set; }

        /// <summary>正式印刷の設計が新形式か</summary>
        public bool IsFormalPrintNewType { get; set; }

        /// <summary>連続帳票の設計か</summary>
        public bool IsContinuousPaper { get; set; }

        /// <summary>摘要欄 1 行に入る摘要の行数</summary>
        public int MaxRemLine { get; set; } = 4;

        /// <summary>
        /// 摘要欄（今の項目）の line 行目（1 から、MaxRemLine 行に分けた位置）に文字を書きます。
        /// </summary>
        protected void DrawRemItem(DocumentContext context, short line, string text)
        {
            DrawContext draw = context.DrawContext;
            if (string.IsNullOrEmpty(text) || draw == null || draw.Renderer == null || this.MaxRemLine <= 0)
            {
                return;
            }
            draw.SetCurrentItem(context.Item.OutputClass, string.Empty, string.Empty, context.Item.Name);
            RectangleF rect = context.Item.InnerRect;
            float height = rect.Height / this.MaxRemLine;
            RectangleF lineRect = new RectangleF(rect.X, rect.Y + height * (line - 1), rect.Width, height);
            draw.Renderer.DrawString(text, draw.Font, draw.ForeColor, lineRect, draw.DrawFormat);
        }
    }
}
