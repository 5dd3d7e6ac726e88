/*
 * Draws small marks on slip lines: a filled, outlined square in a label's color, a label's text,
 * and a framed one-character internal-transaction mark. Label colors come from LabelList. Each
 * method returns without drawing when the draw context or its renderer is missing.
 */
using System.Collections.Generic;
using System.Drawing;
using TORMETO.Acc.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 伝票の明細のフセン（付箋）と内部取引の印の描画（経理規程伝票 N310）です。
    /// </summary>
    public partial class AccDFOutputDocumentBase
    {
        /// <summary>フセン（付箋）の一覧（フセンの色を引きます）</summary>
        protected List<BELabel> LabelList { get; set; } = new List<BELabel>();

        /// <summary>フセンの印（フセンの色の size 四方の四角）を rect の左に描きます。フセンがなければ描きません。</summary>
        protected void DrawLabel(DocumentContext context, RectangleF rect, int labelId, float size)
        {
            DrawContext draw = context.DrawContext;
            // Label ID 0 means no label. An ID that is not in LabelList also yields null, and
            // nothing is drawn.
            BELabel label = labelId == 0 || this.LabelList == null ? null : this.LabelList.Find(target => target.Id == labelId);
            if (label == null || draw == null || draw.Renderer == null)
            {
                return;
            }
            // The square is size by size at the top-left of rect, whatever the height of rect
            // itself.
            RectangleF mark = new RectangleF(rect.X, rect.Y, size, size);
            draw.Renderer.FillRectangle(label.Color, mark);
            // The outline is drawn after the fill so it stays visible over the color, and the pen
            // is disposed afterwards.
            using (Pen pen = new Pen(draw.ForeColor))
            {
                draw.Renderer.DrawRectangle(pen, mark);
            }
        }

        /// <summary>フセンの文字列を rect に描きます。</summary>
        protected void DrawLabelString(DocumentContext context, RectangleF rect, string text)
        {
            DrawContext draw = context.DrawContext;
            if (string.IsNullOrEmpty(text) || draw == null || draw.Renderer == null)
            {
                return;
            }
            draw.Renderer.DrawString(text, draw.Font, draw.ForeColor, rect, draw.DrawFormat);
        }

        /// <summary>
        /// 内部取引の印（size 四方の枠に、会計間は「会」、事業間は「事」、事業間（グループ内）は「内」）を rect の左上に描きます。設定なしは描きません。
        /// </summary>
        protected void DrawInTran(DocumentContext context, RectangleF rect, InTranType inTranType, float size)
        {
            DrawContext draw = context.DrawContext;
            string mark;
            // The switch runs before the draw-context check, so InTranType values other than the
            // three listed return without touching the context.
            switch (inTranType)
            {
                case InTranType.Mgr:
                    mark = "会";
                    break;
                case InTranType.BuGroup:
                    mark = "事";
                    break;
                case InTranType.Bu:
                    mark = "内";
                    break;
                default:
                    return;
            }
            if (draw == null || draw.Renderer == null)
            {
                return;
            }
            RectangleF square = new RectangleF(rect.X, rect.Y, size, size);
            using (Pen pen = new Pen(draw.ForeColor))
            {
                draw.Renderer.DrawRectangle(pen, square);
            }
            // A fresh centered format is used instead of draw.DrawFormat so the character sits in
            // the middle of the square.
            TormetoStringFormat format = new TormetoStringFormat();
            format.Alignment = TormetoStringAlignment.Center;
            draw.Renderer.DrawString(mark, draw.Font, draw.ForeColor, square, format);
        }
    }
}
