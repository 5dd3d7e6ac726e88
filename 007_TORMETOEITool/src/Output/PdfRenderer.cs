/*
 * Builds a PDF file in memory and writes it out when the document ends. BeginDocument sets aside
 * any existing file and opens the output stream, and BeginPage starts a page that takes the
 * current paper direction and bookmarks. Each drawing call then appends PDF content operators to
 * that page's buffer, converting design units to points and flipping Y so the origin is the page's
 * lower-left corner. EndDocument numbers every object, including fonts, pages, compressed content
 * streams and an outline tree built from the page bookmarks, and writes them with a
 * cross-reference table and trailer. CancelDocument drops the pages, deletes the partial file and
 * puts back the file that was set aside.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// PDFファイルを作成するレンダラです。
    /// 文字は埋め込みなしの日本語CIDフォント（平成角ゴシック／平成明朝、UniJIS-UCS2-H、英数字は半角幅）で描きます。
    /// 座標は帳票設計単位で受け取り、ポイントに変換します。
    /// </summary>
    internal class PdfRenderer : TormetoRenderer
    {
        #region 定義

        // 全角文字の幅（em）に対する半角文字の幅
        private const float HalfWidthRate = 0.5f;
        // 文字の上端からベースラインまで（em）
        private const float Ascent = 0.88f;

        /// <summary>
        /// One output page: its size in points, the uncompressed content-stream text built by the
        /// drawing methods, and the bookmark path that was current when the page began.
        /// </summary>
        private class PdfPage
        {
            public float Width;
            public float Height;
            public StringBuilder Content = new StringBuilder();
            public string[] BookMarks;
        }

        /// <summary>
        /// A node in the bookmark tree. PageIndex is the first page that reached this node, and
        /// ObjectNumber is filled in by AssignNumbers before any outline item is written.
        /// </summary>
        private class OutlineNode
        {
            public string Title;
            public int PageIndex;
            public List<OutlineNode> Children = new List<OutlineNode>();
            public int ObjectNumber;
        }

        #endregion

        #region フィールド

        private readonly string m_UniqueKey;
        private readonly string m_FilePath;
        private readonly PdfDrawProcess m_DrawProcess;
        /// <summary>
        /// Multiplying a design-unit length by this value gives points.
        /// </summary>
        private readonly float m_PointPerUnit;
        private SizeF m_PaperSize;               // ポイント
        /// <summary>
        /// Null keeps the paper size as it was passed in; a value makes GetPageSize swap the sides
        /// to match.
        /// </summary>
        private PaperDirection? m_PaperDirection;
        private string[] m_BookMarks;
        private readonly List<PdfPage> m_Pages = new List<PdfPage>();
        /// <summary>
        /// Null between EndPage and the next BeginPage, so drawing calls in that gap are ignored by
        /// CanDraw.
        /// </summary>
        private PdfPage m_CurrentPage;
        // フォント名（リソース名 F1…）と、明朝かどうか
        private readonly List<bool> m_Fonts = new List<bool>();
        /// <summary>
        /// Opened by BeginDocument and kept open while pages are drawn; EndDocument, CancelDocument
        /// or Dispose closes it and sets it back to null.
        /// </summary>
        private FileStream m_Stream;

        #endregion

        /// <summary>
        /// PDFレンダラを作成します。
        /// </summary>
        /// <param name="uniqueKey">出力を識別するキー（ファイルIDに使う）</param>
        /// <param name="filePath">出力先ファイル</param>
        /// <param name="graphicsUnit">帳票設計単位</param>
        /// <param name="paperSize">用紙サイズ（mm、向き反映済み）</param>
        /// <param name="drawProcess">PDF出力バージョン</param>
        public PdfRenderer(string uniqueKey, string filePath, GraphicsUnit graphicsUnit, Size paperSize, PdfDrawProcess drawProcess)
        {
            this.m_UniqueKey = uniqueKey;
            this.m_FilePath = filePath;
            this.m_DrawProcess = drawProcess;
            this.GraphicsUnit = graphicsUnit;
            this.OutputResult = new BusinessEntityResult<BEOutput>();
            // For example, Document units (300 per inch) give 72/300 = 0.24 points per unit, and
            // Millimeter gives 72/25.4 ≈ 2.835.
            this.m_PointPerUnit = 72f / UnitsPerInch(graphicsUnit);
            // Millimetres become points through 72/25.4; for example, A4's 210 × 297 mm becomes
            // about 595.28 × 841.89.
            this.m_PaperSize = new SizeF(paperSize.Width * 72f / 25.4f, paperSize.Height * 72f / 25.4f);
        }

        #region 用紙・しおり

        /// <summary>
        /// 以後のページの用紙方向を設定します。null のときは変更しません。
        /// </summary>
        public void SetPaperDirection(PaperDirection? direction)
        {
            if (!direction.HasValue)
            {
                return;
            }
            this.m_PaperDirection = direction;
            // The change also applies to a page already in progress, so setting the direction just
            // after BeginPage still resizes that page.
            if (this.m_CurrentPage != null)
            {
                SizeF size = this.GetPageSize();
                this.m_CurrentPage.Width = size.Width;
                this.m_CurrentPage.Height = size.Height;
            }
        }

        /// <summary>
        /// 次に開始するページのしおり（階層順）を設定します。
        /// </summary>
        public void SetBookMarks(string[] bookMarks)
        {
            // The array is cloned so later changes by the caller cannot alter the bookmarks
            // already stored on earlier pages.
            this.m_BookMarks = (bookMarks == null) ? null : (string[])bookMarks.Clone();
        }

        private SizeF GetPageSize()
        {
            if (!this.m_PaperDirection.HasValue)
            {
                return this.m_PaperSize;
            }
            // The paper is first reduced to its short and long sides so the result does not depend
            // on how the size was passed in. For example, 595 × 842 gives 842 × 595 for Crosswise
            // and 595 × 842 for any other direction.
            float shortSide = Math.Min(this.m_PaperSize.Width, this.m_PaperSize.Height);
            float longSide = Math.Max(this.m_PaperSize.Width, this.m_PaperSize.Height);
            return (this.m_PaperDirection.Value == PaperDirection.Crosswise)
                ? new SizeF(longSide, shortSide)
                : new SizeF(shortSide, longSide);
        }

        #endregion

        #region ドキュメント・ページ

        internal override bool BeginDocument()
        {
            try
            {
                // 既存ファイルは一時フォルダへ退避し、取消時に戻す（成功時は PdfOutput が退避分を消す）
                if (File.Exists(this.m_FilePath))
                {
                    // An existing file is moved out of the way first. If that fails, the error is
                    // recorded and no stream is opened, so EndDocument later writes nothing.
                    BusinessEntityResult<BEOutput> moved = OutputUtility.MoveOverwriteFile(this.m_FilePath);
                    if (!string.IsNullOrEmpty(moved.ErrorMessage))
                    {
                        this.OutputResult.SetErrorInfo(null, moved.ErrorMessage);
                        return false;
                    }
                }
                // FileMode.Create makes a new empty file or truncates an existing one. Nothing is
                // written until EndDocument, because all page content is held in memory.
                this.m_Stream = new FileStream(this.m_FilePath, FileMode.Create, FileAccess.Write);
            }
            catch (Exception ex)
            {
                this.OutputResult.SetErrorInfo(null, ex.Message);
                return false;
            }
            return true;
        }

        internal override void BeginPage()
        {
            SizeF size = this.GetPageSize();
            // The page keeps a reference to the current bookmark array. Pages begun without a new
            // SetBookMarks share that array, and BuildOutline then merges them under the same
            // bookmark.
            this.m_CurrentPage = new PdfPage() { Width = size.Width, Height = size.Height, BookMarks = this.m_BookMarks };
            this.m_Pages.Add(this.m_CurrentPage);
        }

        internal override void EndPage()
        {
            // The page stays in m_Pages; only the reference used by drawing calls is released.
            this.m_CurrentPage = null;
        }

        public override void Clear()
        {
            if (this.m_CurrentPage != null)
            {
                // Only the drawing of the current page is discarded; its size and bookmarks stay,
                // and pages already finished are untouched.
                this.m_CurrentPage.Content.Clear();
            }
        }

        internal override void EndDocument()
        {
            // A null stream means BeginDocument failed or the document was already cancelled, so
            // there is nothing to write.
            if (this.m_Stream == null)
            {
                return;
            }
            try
            {
                // The whole file, with every object and the cross-reference table, is produced
                // here from the buffered pages.
                this.WriteDocument(this.m_Stream);
            }
            catch (Exception ex)
            {
                this.OutputResult.SetErrorInfo(null, ex.Message);
            }
            finally
            {
                // The stream is closed even when writing throws; the exception message is kept in
                // OutputResult instead of being rethrown.
                this.m_Stream.Dispose();
                this.m_Stream = null;
            }
        }

        internal override void CancelDocument()
        {
            // Pages are discarded first so that a later EndDocument cannot write them.
            this.m_Pages.Clear();
            this.m_CurrentPage = null;
            if (this.m_Stream != null)
            {
                this.m_Stream.Dispose();
                this.m_Stream = null;
                // Only when a stream was opened is the partial file deleted and the earlier file
                // moved back into its place.
                OutputUtility.ForceDeleteFile(this.m_FilePath);
                OutputUtility.MoveBackOverwriteFile(string.Empty, this.m_FilePath);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing closes an open stream without writing anything, leaving whatever bytes the
            // file already holds.
            if (disposing && this.m_Stream != null)
            {
                this.m_Stream.Dispose();
                this.m_Stream = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 図形

        public override void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            // CanDraw is false while drawing is suspended or outside a page, which also keeps Y
            // from reading a null page.
            if (!this.CanDraw()) return;
            StringBuilder sb = this.m_CurrentPage.Content;
            this.AppendPen(sb, pen);
            // PDF path operators m (move), l (line) and S (stroke). The pen's colour, width and
            // dash pattern are set just before, because each shape sets its own.
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m {2:0.###} {3:0.###} l S\n", X(x1), Y(y1), X(x2), Y(y2));
        }

        public override void DrawRectangle(Pen pen, RectangleF rect)
        {
            if (!this.CanDraw()) return;
            StringBuilder sb = this.m_CurrentPage.Content;
            this.AppendPen(sb, pen);
            this.AppendRect(sb, rect);
            sb.Append(" S\n");
        }

        public override void FillRectangle(Color color, RectangleF rect)
        {
            // An empty or fully transparent colour draws nothing. Any other alpha is ignored,
            // since ColorText writes only the RGB components.
            if (!this.CanDraw() || color.IsEmpty || color.A == 0) return;
            StringBuilder sb = this.m_CurrentPage.Content;
            sb.Append(ColorText(color)).Append(" rg ");
            this.AppendRect(sb, rect);
            sb.Append(" f\n");
        }

        public override void FillRectangle(HatchStyle hatchStyle, Color hatchColor, Color color, RectangleF rect)
        {
            if (!this.CanDraw()) return;
            // The background is painted first and the hatch lines are drawn over it. A transparent
            // background adds nothing.
            this.FillRectangle(color, rect);
            StringBuilder sb = this.m_CurrentPage.Content;
            // Cross counts as both horizontal and vertical, and DiagonalCross counts as both
            // diagonals.
            bool horizontal = hatchStyle == HatchStyle.Horizontal || hatchStyle == HatchStyle.Cross;
            bool vertical = hatchStyle == HatchStyle.Vertical || hatchStyle == HatchStyle.Cross;
            bool forward = hatchStyle == HatchStyle.ForwardDiagonal || hatchStyle == HatchStyle.DiagonalCross;
            bool backward = hatchStyle == HatchStyle.BackwardDiagonal || hatchStyle == HatchStyle.DiagonalCross;
            if (!horizontal && !vertical && !forward && !backward)
            {
                // その他の網掛けは斜線の交差で表す
                forward = backward = true;
            }
            // These values are already in points with Y flipped, so top is greater than bottom.
            // The hatch spacing is 4 points whatever the design unit.
            float left = X(rect.Left), right = X(rect.Right), top = Y(rect.Top), bottom = Y(rect.Bottom);
            const float step = 4f;
            // q saves the graphics state, and W n makes the rectangle the clip without painting
            // it, so hatch lines drawn past the edges are cut off. The closing Q restores the
            // clip, colour, width and dash.
            sb.Append("q ");
            this.AppendRect(sb, rect);
            sb.Append(" W n ").Append(ColorText(hatchColor)).Append(" RG 0.3 w [] 0 d\n");
            // Lines start one step in from the edge and stop before the opposite edge, so no hatch
            // line lies on the border itself.
            for (float y = bottom + step; horizontal && y < top; y += step)
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m {2:0.###} {1:0.###} l S\n", N(left), N(y), N(right));
            for (float x = left + step; vertical && x < right; x += step)
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m {0:0.###} {2:0.###} l S\n", N(x), N(bottom), N(top));
            // Each diagonal rises by h over a run of h, which is 45 degrees. Starting at left - h
            // lets lines that begin left of the box still cross its lower-left part. For example,
            // a box 20 wide and 10 high gets lines starting at left-10, left-6, … up to left+18.
            float h = top - bottom;
            for (float x = left - h; (forward || backward) && x < right; x += step)
            {
                if (forward) sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m {2:0.###} {3:0.###} l S\n", N(x), N(bottom), N(x + h), N(top));
                if (backward) sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m {2:0.###} {3:0.###} l S\n", N(x), N(top), N(x + h), N(bottom));
            }
            sb.Append("Q\n");
        }

        public override void DrawArc(Pen pen, RectangleF rect, float startAngle, float sweepAngle)
        {
            // A zero sweep would give zero segments and a division by zero in delta, so it returns
            // before any pen is written.
            if (!this.CanDraw() || sweepAngle == 0) return;
            StringBuilder sb = this.m_CurrentPage.Content;
            this.AppendPen(sb, pen);
            float cx = rect.Left + rect.Width / 2, cy = rect.Top + rect.Height / 2;
            float rx = rect.Width / 2, ry = rect.Height / 2;
            // 角度は GDI と同じ（x軸から時計回り、度）。90度以下に分けてベジェ曲線で近似する
            int segments = (int)Math.Ceiling(Math.Abs(sweepAngle) / 90f);
            double a1 = startAngle * Math.PI / 180;
            double delta = sweepAngle * Math.PI / 180 / segments;
            // The start point is worked out in design units, where Y grows downward as in GDI; X
            // and Y then convert it, so the clockwise angle convention holds on the PDF page.
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m", X(cx + rx * (float)Math.Cos(a1)), Y(cy + ry * (float)Math.Sin(a1)));
            for (int i = 0; i < segments; i++)
            {
                double a2 = a1 + delta;
                // Distance from each end to its control point, as a fraction of the radius. At 90
                // degrees this is 4/3·tan(22.5°) ≈ 0.5523, the same factor AppendCorner uses.
                double k = 4.0 / 3.0 * Math.Tan(delta / 4);
                float x0 = cx + rx * (float)Math.Cos(a1), y0 = cy + ry * (float)Math.Sin(a1);
                float x3 = cx + rx * (float)Math.Cos(a2), y3 = cy + ry * (float)Math.Sin(a2);
                // Control points follow the tangent at each end, the derivative (−sin, cos) scaled
                // by each radius so an ellipse is handled as well as a circle.
                float x1 = x0 - (float)(k * rx * Math.Sin(a1)), y1 = y0 + (float)(k * ry * Math.Cos(a1));
                float x2 = x3 + (float)(k * rx * Math.Sin(a2)), y2 = y3 - (float)(k * ry * Math.Cos(a2));
                sb.AppendFormat(CultureInfo.InvariantCulture, " {0:0.###} {1:0.###} {2:0.###} {3:0.###} {4:0.###} {5:0.###} c", X(x1), Y(y1), X(x2), Y(y2), X(x3), Y(y3));
                a1 = a2;
            }
            sb.Append(" S\n");
        }

        public override void RoundRectangle(Pen pen, bool fill, RectangleF rect, float radius, RoundRectFlags roundFlags)
        {
            // A plain rounded rectangle is the extended form with all four sides drawn as single
            // lines.
            this.RoundRectangleEX(pen, fill, rect, radius, roundFlags, LineStyle.Single, LineStyle.Single, LineStyle.Single, LineStyle.Single);
        }

        internal override void RoundRectangleEX(Pen pen, bool fill, RectangleF rect, float radius, RoundRectFlags roundFlags,
            LineStyle leftLine, LineStyle topLine, LineStyle rightLine, LineStyle bottomLine)
        {
            if (!this.CanDraw()) return;
            StringBuilder sb = this.m_CurrentPage.Content;
            this.AppendPen(sb, pen);
            float l = rect.Left, t = rect.Top, r = rect.Right, b = rect.Bottom;
            // A radius applies only to the corners named in roundFlags; the other corners stay
            // square because AppendCorner draws nothing for a zero radius.
            float rTL = (roundFlags & RoundRectFlags.TopLeft) != 0 ? radius : 0;
            float rTR = (roundFlags & RoundRectFlags.TopRight) != 0 ? radius : 0;
            float rBR = (roundFlags & RoundRectFlags.BottomRight) != 0 ? radius : 0;
            float rBL = (roundFlags & RoundRectFlags.BottomLeft) != 0 ? radius : 0;
            // True when no side has LineStyle.None; only then is the outline drawn as one closed
            // path that can also be filled.
            bool all = leftLine != LineStyle.None && topLine != LineStyle.None && rightLine != LineStyle.None && bottomLine != LineStyle.None;
            if (all)
            {
                // 一周の閉じたパスとして描く
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m", X(l + rTL), Y(t));
                this.AppendSide(sb, r - rTR, t); this.AppendCorner(sb, r - rTR, t, r, t, r, t + rTR);
                this.AppendSide(sb, r, b - rBR); this.AppendCorner(sb, r, b - rBR, r, b, r - rBR, b);
                this.AppendSide(sb, l + rBL, b); this.AppendCorner(sb, l + rBL, b, l, b, l, b - rBL);
                this.AppendSide(sb, l, t + rTL); this.AppendCorner(sb, l, t + rTL, l, t, l + rTL, t);
                if (fill)
                {
                    // b closes, fills and strokes the path. The fill uses the pen colour, so a
                    // filled shape is one solid colour. s closes and only strokes.
                    sb.Append(' ').Append(ColorText(pen.Color)).Append(" rg b\n");
                }
                else
                {
                    sb.Append(" s\n");
                }
                return;
            }
            // 線種なしの辺は描かない。角は両側の辺を描くときだけ丸める
            bool drawLeft = leftLine != LineStyle.None, drawRight = rightLine != LineStyle.None;
            if (topLine != LineStyle.None)
            {
                // A corner is rounded only when the adjacent vertical side is drawn as well;
                // otherwise r1 or r2 is 0 and the top line runs straight to the corner.
                float r1 = drawLeft ? rTL : 0, r2 = drawRight ? rTR : 0;
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m", X(l), Y(t + r1));
                this.AppendCorner(sb, l, t + r1, l, t, l + r1, t);
                this.AppendSide(sb, r - r2, t);
                this.AppendCorner(sb, r - r2, t, r, t, r, t + r2);
                sb.Append(" S\n");
            }
            if (bottomLine != LineStyle.None)
            {
                float r1 = drawLeft ? rBL : 0, r2 = drawRight ? rBR : 0;
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m", X(l), Y(b - r1));
                this.AppendCorner(sb, l, b - r1, l, b, l + r1, b);
                this.AppendSide(sb, r - r2, b);
                this.AppendCorner(sb, r - r2, b, r, b, r, b - r2);
                sb.Append(" S\n");
            }
            // The vertical side is shortened by the corner radius wherever the top or bottom path
            // has already drawn that rounded corner, so the strokes meet without overlapping.
            if (drawLeft)
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m {0:0.###} {2:0.###} l S\n", X(l), Y(t + (topLine != LineStyle.None ? rTL : 0)), Y(b - (bottomLine != LineStyle.None ? rBL : 0)));
            if (drawRight)
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} m {0:0.###} {2:0.###} l S\n", X(r), Y(t + (topLine != LineStyle.None ? rTR : 0)), Y(b - (bottomLine != LineStyle.None ? rBR : 0)));
        }

        private void AppendSide(StringBuilder sb, float x, float y)
        {
            sb.AppendFormat(CultureInfo.InvariantCulture, " {0:0.###} {1:0.###} l", X(x), Y(y));
        }

        // (sx,sy) から角 (cx,cy) を回って (x,y) へ至る四分円（始点と終点が角と同じなら何もしない）
        private void AppendCorner(StringBuilder sb, float sx, float sy, float cx, float cy, float x, float y)
        {
            // A zero radius makes the start and end equal, so no curve is added.
            if (sx == x && sy == y)
            {
                return;
            }
            // Control points sit at this fraction of the way from each end toward the corner,
            // approximating a quarter ellipse.
            const float k = 0.5523f;
            sb.AppendFormat(CultureInfo.InvariantCulture, " {0:0.###} {1:0.###} {2:0.###} {3:0.###} {4:0.###} {5:0.###} c",
                X(sx + (cx - sx) * k), Y(sy + (cy - sy) * k),
                X(x + (cx - x) * k), Y(y + (cy - y) * k),
                X(x), Y(y));
        }

        #endregion

        #region 文字

        public override int CalcLimitLength(string s, Font font, float width)
        {
            // 半角1・全角2で数えた桁数のうち、幅に収まる数
            float half = font.SizeInPoints * HalfWidthRate;
            if (half <= 0)
            {
                return 0;
            }
            // The small addition keeps an exact fit that comes out as something like 3.9999 from
            // dropping to 3.
            return (int)Math.Floor(width * this.m_PointPerUnit / half + 0.001f);
        }

        public override void DrawString(string s, Font font, Color color, RectangleF layoutRectangle, TormetoStringFormat tormetoFormat)
        {
            // A missing format is replaced by a default TormetoStringFormat, so the flags below
            // always have values.
            if (!this.CanDraw() || string.IsNullOrEmpty(s)) return;
            TormetoStringFormat format = tormetoFormat ?? new TormetoStringFormat();
            // left and top are the box's upper-left corner in PDF points; width and height are
            // lengths, so they are only scaled, not flipped.
            float left = X(layoutRectangle.Left), top = Y(layoutRectangle.Top);
            float width = layoutRectangle.Width * this.m_PointPerUnit;
            float height = layoutRectangle.Height * this.m_PointPerUnit;
            float size = font.SizeInPoints;
            float interval = format.Interval * this.m_PointPerUnit;

            StringBuilder sb = this.m_CurrentPage.Content;
            // Everything between q and the closing Q (the clip, colours and bold stroke mode)
            // applies to this string only.
            sb.Append("q ");
            if (format.Clip)
            {
                // re needs the lower-left corner, which is top - height in PDF coordinates.
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} {2:0.###} {3:0.###} re W n ", N(left), N(top - height), N(width), N(height));
            }
            string fontName = this.GetFontResource(font);
            sb.Append(ColorText(color)).Append(" rg ");
            if (font.Bold)
            {
                // Bold is simulated: render mode 2 Tr fills and strokes the glyph outlines, with a
                // stroke width of 3% of the size (0.3 pt for a 10 pt font).
                sb.Append(ColorText(color)).AppendFormat(CultureInfo.InvariantCulture, " RG {0:0.###} w 2 Tr ", N(size * 0.03f));
            }

            if (format.DirectionVertical)
            {
                this.AppendVerticalText(sb, s, fontName, size, left, top, width, height, format);
                sb.Append("Q\n");
                return;
            }

            // With Multiline off, line breaks are removed and the text is handled as one line.
            List<string> lines = format.Multiline ? RenderTool.SplitLine(s) : new List<string>() { s.Replace("\r", string.Empty).Replace("\n", string.Empty) };
            if (!format.NoWrap)
            {
                // Lines are wrapped at the column count from CalcLimitLength, where half-width
                // characters count as 1 and full-width as 2.
                lines = RenderTool.WrapLine(lines, this.CalcLimitLength(s, font, layoutRectangle.Width));
            }
            if (format.LengthCut)
            {
                int limit = this.CalcLimitLength(s, font, layoutRectangle.Width);
                // LengthCut then cuts each line to the same column count.
                lines = lines.Select(line => StringConverter.GetStartSubString(line, limit)).ToList();
            }
            // 縮小：最も長い行と行数が枠に収まるよう文字を小さくする
            if (format.Reduction)
            {
                // Widths are measured in ems (size 1), so the spacing between characters is
                // divided by the size to put it in the same unit.
                float longest = lines.Count == 0 ? 0 : lines.Max(line => TextWidth(line, 1f) + interval * Math.Max(0, line.Length - 1) / size);
                float rate = 1f;
                // The smaller of the width and height ratios wins, and the size never grows. For
                // example, a longest line of 20 em at 10 pt needs 200 pt; in a 150 pt box the rate
                // is 0.75 and the size becomes 7.5.
                if (longest > 0 && longest * size > width) rate = Math.Min(rate, width / (longest * size));
                if (lines.Count * size > height && height > 0) rate = Math.Min(rate, height / (lines.Count * size));
                size *= rate;
            }
            // Lines are stacked one font size apart, with no extra leading.
            float lineHeight = size;
            float blockHeight = lineHeight * lines.Count;
            float y;
            // y becomes the top of the first line. For example, a box 40 pt high with two 10 pt
            // lines: Near puts it at top, Far at top - 20, and the default centre at top - 10.
            switch (format.LineAlignment)
            {
                case TormetoStringAlignment.Near:
                case TormetoStringAlignment.VerticalNear:
                    y = top;
                    break;
                case TormetoStringAlignment.Far:
                case TormetoStringAlignment.VerticalFar:
                    y = top - height + blockHeight;
                    break;
                default:
                    y = top - (height - blockHeight) / 2;
                    break;
            }
            foreach (string line in lines)
            {
                // The baseline sits 0.88 em below the top of the line, matching the Ascent given
                // in the font descriptors.
                float baseLine = y - size * Ascent;
                y -= lineHeight;
                // An empty line still takes up its height, so blank lines keep the spacing.
                if (string.IsNullOrEmpty(line)) continue;
                float textWidth = TextWidth(line, size);
                // Text elements are counted so that a surrogate pair or combined character is one
                // letter when spacing the line out.
                int count = RenderTool.SplitByTextElements(line).Length;
                float charSpace = interval;
                float scale = 100f;
                float x;
                float natural = textWidth + charSpace * Math.Max(0, count - 1);
                // Tz scales the glyphs horizontally by a percentage. For example, 120 pt of
                // natural width in a 100 pt box gives 83.33%.
                if (format.HorizontalReduction && natural > width && natural > 0)
                {
                    scale = 100f * width / natural;
                    natural = width;
                }
                // Even distribution puts the leftover width into the spacing between characters.
                // For example, width 100, text 40 pt and 4 characters gives 20 pt between
                // characters from the left edge. DistributeSpecial gives 15 pt with 7.5 pt left at
                // each end.
                if (format.HKinwari && count > 1)
                {
                    if (format.Alignment == TormetoStringAlignment.DistributeSpecial)
                    {
                        // 両端に文字間隔の半分を空ける
                        charSpace = Math.Max(0, (width - textWidth) / count);
                        x = left + charSpace / 2;
                    }
                    else
                    {
                        charSpace = Math.Max(0, (width - textWidth) / (count - 1));
                        x = left;
                    }
                }
                else
                {
                    switch (format.Alignment)
                    {
                        case TormetoStringAlignment.Far:
                            // Right alignment puts the end of the natural width against the right
                            // edge. If the text is wider than the box, x falls left of the box and
                            // the clip, when set, cuts it.
                            x = left + width - natural;
                            break;
                        case TormetoStringAlignment.Center:
                        case TormetoStringAlignment.Distribute:
                        case TormetoStringAlignment.DistributeSpecial:
                        case TormetoStringAlignment.DistributeCustom:
                            x = left + (width - natural) / 2;
                            break;
                        default:
                            x = left;
                            break;
                    }
                }
                // Tf selects the font resource and size, Tc sets the extra space per character, Tz
                // the horizontal scale, Td moves to the start of the baseline, and Tj shows the
                // line as hex UCS-2 codes.
                sb.AppendFormat(CultureInfo.InvariantCulture, "BT /{0:0.###} {1:0.###} Tf {2:0.###} Tc {3:0.###} Tz {4:0.###} {5:0.###} Td <{6:0.###}> Tj ET ",
                    fontName, N(size), N(charSpace), N(scale), N(x), N(baseLine), HexText(line));
            }
            sb.Append("Q\n");
        }

        // 縦書き：文字を上から下へ並べ、行は右から左へ送る
        private void AppendVerticalText(StringBuilder sb, string s, string fontName, float size, float left, float top, float width, float height, TormetoStringFormat format)
        {
            // Characters per column are taken from the box height. For example, height 100 and
            // size 10 give 10, and at least 1 is always used.
            int perLine = Math.Max(1, (int)Math.Floor(height / size));
            List<string> lines = RenderTool.WrapLineV(RenderTool.SplitLine(s), format.NoWrap ? int.MaxValue : perLine);
            // Columns are centred as a block, and the first column is the rightmost. For example,
            // 3 columns at 10 pt sit at centre + 10, centre and centre − 10.
            float x = left + width / 2 + (lines.Count - 1) * size / 2;
            foreach (string line in lines)
            {
                string[] elements = RenderTool.SplitByTextElements(line);
                float step = size;
                float y;
                if (format.VKinwari && elements.Length > 1)
                {
                    // With even spacing, the first character's top is at the box top and the last
                    // one's bottom reaches the box bottom, with the same step between all of them.
                    step = (height - size) / (elements.Length - 1);
                    y = top;
                }
                else if (format.LineAlignment == TormetoStringAlignment.VerticalFar)
                {
                    // Bottom alignment puts the end of the column against the box bottom.
                    // VerticalCenter and the default (top) are handled below.
                    y = top - height + elements.Length * size;
                }
                else if (format.LineAlignment == TormetoStringAlignment.VerticalCenter)
                {
                    y = top - (height - elements.Length * size) / 2;
                }
                else
                {
                    y = top;
                }
                foreach (string element in elements)
                {
                    // Each character is centred on the column's x by its own width, so half-width
                    // characters do not shift the column.
                    float w = TextWidth(element, size);
                    sb.AppendFormat(CultureInfo.InvariantCulture, "BT /{0:0.###} {1:0.###} Tf {2:0.###} {3:0.###} Td <{4:0.###}> Tj ET ",
                        fontName, N(size), N(x - w / 2), N(y - size * Ascent), HexText(element));
                    y -= step;
                }
                x -= size;
            }
        }

        /// <summary>
        /// Only two kinds are told apart, mincho or gothic. The first kind used becomes F1 and the
        /// other F2, and WriteDocument writes one font object per entry in the same order.
        /// </summary>
        private string GetFontResource(Font font)
        {
            // 要求されたフォント名で判定する（このマシンにないフォントは別名に置き換わるため）
            string name = font.OriginalFontName ?? font.Name ?? string.Empty;
            bool mincho = name.Contains("明朝") || name.IndexOf("Mincho", StringComparison.OrdinalIgnoreCase) >= 0;
            int index = this.m_Fonts.IndexOf(mincho);
            if (index < 0)
            {
                this.m_Fonts.Add(mincho);
                index = this.m_Fonts.Count - 1;
            }
            return "F" + (index + 1).ToString(CultureInfo.InvariantCulture);
        }

        private static bool IsHalfWidth(char c)
        {
            // Printable ASCII and the halfwidth forms U+FF61–U+FF9F count as half-width, which
            // matches the half-width widths written in the font's /W array.
            return (c >= 0x20 && c <= 0x7E) || (c >= 0xFF61 && c <= 0xFF9F);
        }

        private static float TextWidth(string s, float size)
        {
            float em = 0;
            foreach (char c in s)
            {
                // A surrogate pair is measured as one full-width character, matching the single 〓
                // that HexText writes for it.
                if (char.IsLowSurrogate(c)) continue;
                em += IsHalfWidth(c) ? HalfWidthRate : 1f;
            }
            return em * size;
        }

        /// <summary>
        /// Each character becomes four uppercase hex digits of its UTF-16 code, as UniJIS-UCS2-H
        /// expects. Outline titles reuse it after a FEFF mark.
        /// </summary>
        private static string HexText(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length * 4);
            foreach (char c in s)
            {
                // 基本多言語面の外の文字は表せないため〓に置き換える
                char ch = char.IsSurrogate(c) ? (char.IsHighSurrogate(c) ? '〓' : '\0') : c;
                if (ch == '\0') continue;
                sb.Append(((int)ch).ToString("X4"));
            }
            return sb.ToString();
        }

        #endregion

        #region 補助

        private bool CanDraw()
        {
            return !this.SuspendDraw && this.m_CurrentPage != null;
        }

        /// <summary>
        /// Used only to set m_PointPerUnit; any unit not listed is treated as 100 per inch.
        /// </summary>
        private static float UnitsPerInch(GraphicsUnit unit)
        {
            switch (unit)
            {
                case GraphicsUnit.Document: return 300f;
                case GraphicsUnit.Millimeter: return 25.4f;
                case GraphicsUnit.Point: return 72f;
                case GraphicsUnit.Inch: return 1f;
                default: return 100f;
            }
        }

        private float X(float x)
        {
            return x * this.m_PointPerUnit;
        }

        private float Y(float y)
        {
            // PDF measures Y upward from the bottom, so the design Y is subtracted from the
            // current page height. This needs a current page, which CanDraw ensures for the
            // drawing calls.
            return this.m_CurrentPage.Height - y * this.m_PointPerUnit;
        }

        private static string N(float value)
        {
            // Invariant culture keeps the decimal point as '.', as PDF requires, and rounding to
            // three decimals keeps the content short.
            return Math.Round(value, 3).ToString("0.###", CultureInfo.InvariantCulture);
        }

        private static string ColorText(Color color)
        {
            // PDF colour components run from 0 to 1; for example, RGB (255, 128, 0) becomes "1
            // 0.502 0".
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", N(color.R / 255f), N(color.G / 255f), N(color.B / 255f));
        }

        private void AppendPen(StringBuilder sb, Pen pen)
        {
            // A width below 0.1 point, including zero, is raised to 0.1 so the line is still
            // stroked visibly.
            float width = Math.Max(0.1f, pen.Width * this.m_PointPerUnit);
            string dash;
            switch (pen.DashStyle)
            {
                // Dash lengths are fixed in points and do not grow with the pen width.
                case DashStyle.Dash: dash = "[3 2]"; break;
                case DashStyle.Dot: dash = "[1 1]"; break;
                case DashStyle.DashDot: dash = "[3 1 1 1]"; break;
                case DashStyle.DashDotDot: dash = "[3 1 1 1 1 1]"; break;
                default: dash = "[]"; break;
            }
            sb.Append(ColorText(pen.Color)).AppendFormat(CultureInfo.InvariantCulture, " RG {0:0.###} w {1:0.###} 0 d ", N(width), dash);
        }

        private void AppendRect(StringBuilder sb, RectangleF rect)
        {
            OutputUtility.ReviseRectangleF(ref rect);
            // re takes the lower-left corner; after Y flips the page, that is the design
            // rectangle's Bottom.
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} {2:0.###} {3:0.###} re",
                N(X(rect.Left)), N(Y(rect.Bottom)), N(rect.Width * this.m_PointPerUnit), N(rect.Height * this.m_PointPerUnit));
        }

        #endregion

        #region ファイル書き出し

        private void WriteDocument(Stream stream)
        {
            // Object n's byte offset is stored at offsets[n - 1]. Numbers are reserved first so
            // that references such as /Pages and /Kids can be written before the objects they
            // point to exist.
            List<long> offsets = new List<long>();
            // ISO-8859-1 turns each character 0–255 into one byte. The content stays single-byte
            // because text is written as hex.
            Encoding latin = Encoding.GetEncoding("ISO-8859-1");
            Action<string> write = text => { byte[] b = latin.GetBytes(text); stream.Write(b, 0, b.Length); };
            Func<int> newObject = () => { offsets.Add(0); return offsets.Count; };
            Action<int> beginObject = number => { offsets[number - 1] = stream.Position; write(number + " 0 obj\n"); };

            // The numbering order is fixed: catalog 1, page tree 2, then fonts, pages and
            // contents. For example, 2 fonts and 3 pages give fonts 3–4, pages 5–7 and contents
            // 8–10.
            int catalog = newObject();
            int pages = newObject();
            int[] fontObjects = this.m_Fonts.Select(f => newObject()).ToArray();
            int[] pageObjects = this.m_Pages.Select(p => newObject()).ToArray();
            int[] contentObjects = this.m_Pages.Select(p => newObject()).ToArray();

            // しおり
            OutlineNode root = this.BuildOutline();
            int outlines = 0;
            // Outline objects exist only when some page has bookmarks. They are numbered depth
            // first after all other objects.
            if (root.Children.Count > 0)
            {
                outlines = newObject();
                AssignNumbers(root.Children, newObject);
            }

            write(this.m_DrawProcess == PdfDrawProcess.V15Pdf ? "%PDF-1.5\n" : "%PDF-1.3\n");
            stream.Write(new byte[] { 0x25, 0xE2, 0xE3, 0xCF, 0xD3, 0x0A }, 0, 6);

            beginObject(catalog);
            // /PageMode /UseOutlines makes a viewer open with the bookmark panel showing.
            write("<< /Type /Catalog /Pages " + pages + " 0 R" + (outlines != 0 ? " /Outlines " + outlines + " 0 R /PageMode /UseOutlines" : string.Empty) + " >>\nendobj\n");

            beginObject(pages);
            // Kids are listed in the order the pages were begun.
            write("<< /Type /Pages /Count " + this.m_Pages.Count + " /Kids [" + string.Join(" ", pageObjects.Select(n => n + " 0 R")) + "] >>\nendobj\n");

            for (int i = 0; i < fontObjects.Length; i++)
            {
                bool mincho = this.m_Fonts[i];
                // The fonts are named but not embedded, so the viewer supplies matching Japanese
                // fonts.
                string baseFont = mincho ? "HeiseiMin-W3" : "HeiseiKakuGo-W5";
                beginObject(fontObjects[i]);
                write("<< /Type /Font /Subtype /Type0 /BaseFont /" + baseFont + " /Encoding /UniJIS-UCS2-H /DescendantFonts [<< /Type /Font /Subtype /CIDFontType0 /BaseFont /" + baseFont
                    + " /CIDSystemInfo << /Registry (Adobe) /Ordering (Japan1) /Supplement 2 >> /DW 1000 /W [1 95 500 231 632 500] /FontDescriptor << /Type /FontDescriptor /FontName /" + baseFont
                    + (mincho ? " /Flags 6 /FontBBox [-123 -257 1001 910] /StemV 69" : " /Flags 4 /FontBBox [-92 -250 1010 922] /StemV 114")
                    + " /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 737 >> >>] >>\nendobj\n");
            }

            // Every page lists all font resources, whether or not it uses them.
            string fontResources = string.Join(" ", fontObjects.Select((n, i) => "/F" + (i + 1) + " " + n + " 0 R"));
            for (int i = 0; i < this.m_Pages.Count; i++)
            {
                PdfPage page = this.m_Pages[i];
                beginObject(pageObjects[i]);
                write(string.Format(CultureInfo.InvariantCulture, "<< /Type /Page /Parent {0} 0 R /MediaBox [0 0 {1} {2}] /Resources << /Font << {3} >> >> /Contents {4} 0 R >>\nendobj\n",
                    pages, N(page.Width), N(page.Height), fontResources, contentObjects[i]));

                // /Length is the size of the compressed bytes, which is what the FlateDecode
                // filter reads.
                byte[] data = Compress(latin.GetBytes(page.Content.ToString()));
                beginObject(contentObjects[i]);
                write("<< /Length " + data.Length + " /Filter /FlateDecode >>\nstream\n");
                stream.Write(data, 0, data.Length);
                write("\nendstream\nendobj\n");
            }

            if (outlines != 0)
            {
                beginObject(outlines);
                // The outline root names the first and last top-level items and counts only the
                // top level.
                write("<< /Type /Outlines /First " + root.Children.First().ObjectNumber + " 0 R /Last " + root.Children.Last().ObjectNumber + " 0 R /Count " + root.Children.Count + " >>\nendobj\n");
                this.WriteOutlineItems(root.Children, outlines, pageObjects, beginObject, write);
            }

            // Each xref entry is a 10-digit offset; entry 0 is the free-list head, so /Size is the
            // object count plus one.
            long xref = stream.Position;
            write("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
            {
                write(offset.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
            }
            // The file ID is the MD5 of the unique key, so the same key always gives the same ID.
            // Both ID elements are the same value.
            string id = HexBytes(System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(this.m_UniqueKey ?? string.Empty)));
            write("trailer\n<< /Size " + (offsets.Count + 1) + " /Root " + catalog + " 0 R /ID [<" + id + "> <" + id + ">] >>\nstartxref\n" + xref + "\n%%EOF\n");
        }

        /// <summary>
        /// Consecutive pages with the same bookmark title at the same level share one node, which
        /// points to the first of them. For example, pages [A,B], [A,B], [A,C] give A (page 0) with
        /// children B (page 0) and C (page 2).
        /// </summary>
        private OutlineNode BuildOutline()
        {
            OutlineNode root = new OutlineNode();
            for (int i = 0; i < this.m_Pages.Count; i++)
            {
                string[] marks = this.m_Pages[i].BookMarks;
                if (marks == null) continue;
                OutlineNode parent = root;
                // A null or empty title ends the path, so deeper levels after it are ignored.
                foreach (string title in marks.TakeWhile(m => !string.IsNullOrEmpty(m)))
                {
                    OutlineNode last = parent.Children.LastOrDefault();
                    // Only the last child is compared, so a title that comes back after a
                    // different one gets a new node.
                    if (last == null || last.Title != title)
                    {
                        last = new OutlineNode() { Title = title, PageIndex = i };
                        parent.Children.Add(last);
                    }
                    parent = last;
                }
            }
            return root;
        }

        private static void AssignNumbers(List<OutlineNode> nodes, Func<int> newObject)
        {
            foreach (OutlineNode node in nodes)
            {
                // Numbering is depth first, parent before children, and must happen before any
                // outline item is written, because items refer to their siblings' and children's
                // numbers.
                node.ObjectNumber = newObject();
                AssignNumbers(node.Children, newObject);
            }
        }

        private void WriteOutlineItems(List<OutlineNode> nodes, int parent, int[] pageObjects, Action<int> beginObject, Action<string> write)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                OutlineNode node = nodes[i];
                StringBuilder sb = new StringBuilder();
                // /Parent is the outline root for top-level items and the parent node's number for
                // the others.
                sb.Append("<< /Title <FEFF").Append(HexText(node.Title)).Append("> /Parent ").Append(parent).Append(" 0 R");
                if (i > 0) sb.Append(" /Prev ").Append(nodes[i - 1].ObjectNumber).Append(" 0 R");
                if (i < nodes.Count - 1) sb.Append(" /Next ").Append(nodes[i + 1].ObjectNumber).Append(" 0 R");
                if (node.Children.Count > 0)
                {
                    // A positive /Count lists this node's direct children and shows the node
                    // opened.
                    sb.Append(" /First ").Append(node.Children.First().ObjectNumber).Append(" 0 R /Last ")
                      .Append(node.Children.Last().ObjectNumber).Append(" 0 R /Count ").Append(node.Children.Count);
                }
                // XYZ with null values jumps to the node's first page and keeps the current
                // position and zoom.
                sb.Append(" /Dest [").Append(pageObjects[node.PageIndex]).Append(" 0 R /XYZ null null null] >>\nendobj\n");
                beginObject(node.ObjectNumber);
                write(sb.ToString());
                this.WriteOutlineItems(node.Children, node.ObjectNumber, pageObjects, beginObject, write);
            }
        }

        // zlib形式（ヘッダ＋Deflate＋Adler-32）で圧縮する
        private static byte[] Compress(byte[] data)
        {
            // zlib wraps raw deflate data with two header bytes before it and a checksum of the
            // uncompressed data after it.
            using (MemoryStream ms = new MemoryStream())
            {
                ms.WriteByte(0x78);
                ms.WriteByte(0x9C);
                // leaveOpen is true so the MemoryStream stays usable; disposing the DeflateStream
                // flushes its last block before the checksum is added.
                using (DeflateStream deflate = new DeflateStream(ms, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                using (Adler32 adler = new Adler32())
                {
                    // The checksum is computed over the original bytes, not the compressed ones.
                    byte[] sum = adler.ComputeHash(data);
                    ms.Write(sum, 0, sum.Length);
                }
                return ms.ToArray();
            }
        }

        private static string HexBytes(byte[] bytes)
        {
            // Two uppercase hex digits per byte, used for the trailer ID.
            return string.Concat(bytes.Select(b => b.ToString("X2")));
        }

        #endregion
    }
}
