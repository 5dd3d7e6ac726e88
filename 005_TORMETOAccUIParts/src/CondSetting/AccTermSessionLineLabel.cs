/*
 * A text-less label that draws connector lines across its client area on every paint, with the
 * shape chosen by LineType. OnPaint draws the lines first and then lets the base label paint. Text
 * always reads as empty, so no caption is drawn over the lines.
 */
using System.Windows.Forms;
using System.Drawing;
using TORMETO.Controls;
using System.ComponentModel;

namespace TORMETO.Acc.UIParts.CondSetting
{
    [System.Drawing.ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public class AccTermSessionLineLabel : TormetoLabel
    {
        private IContainer components;

        /// <summary>
        /// Read on every paint. The setter does not invalidate the control, so a new shape appears
        /// at the next repaint.
        /// </summary>
        [Category("ACC")]
        [Description("線のタイプを設定します。")]
        [DefaultValue(typeof(LineTypeEnum), "Side")]
        public LineTypeEnum LineType { get; set; }

        [Browsable(false)]
        public override string Text
        {
            // Any assigned text is discarded and the base label always receives an empty string.
            get
            {
                return string.Empty;
            }
            set
            {
                base.Text = string.Empty;
            }
        }

        public AccTermSessionLineLabel()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// AccTermSessionLineLabel クラスの新しいインスタンスを初期化し、指定したコンテナに追加します。
        /// </summary>
        /// <param name="container"></param>
        public AccTermSessionLineLabel(IContainer container)
        {
            // The label is registered with the given container before its own components container
            // is created.
            container.Add(this);
            InitializeComponent();
        }

        #region 再描画処理

        /// <summary>
        /// ラベルを再描画します。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //線の描画
            this.DrawLine(e.Graphics);

            base.OnPaint(e);
        }

        /// <summary>
        /// 線を描画します。
        /// </summary>
        private void DrawLine(Graphics graphics)
        {
            // A 1.8-wide pen in the system control-text colour, disposed after all segments are
            // drawn.
            using (Pen pen = new Pen(SystemColors.ControlText, 1.8F))
            {

            PointF pline1 = new PointF();
            PointF pline2 = new PointF();
            PointF pline3 = new PointF();
            PointF pline4 = new PointF();
            PointF pline5 = new PointF();
            PointF pline6 = new PointF();

            // LineTypeで描画処理を分岐
            switch (this.LineType)
            {

                // Side draws a mid-height horizontal line inset 12 from both edges, with a leg
                // down at the left and a leg up at the right. Height / 2 is integer division: with
                // Width 100 and Height 21 the middle is 10, giving (12,10)-(88,10),
                // (12,10)-(12,Bottom) and (88,0)-(88,10).
                case LineTypeEnum.Side:
                    pline1.X = 12;
                    pline1.Y = (float)(base.Height / 2);
                    pline2.X = (float)(base.Width - 12);
                    pline2.Y = (float)(base.Height / 2);

                    pline3.X = 12;
                    pline3.Y = (float)(base.Height / 2);
                    pline4.X = 12;
                    // Bottom is Top + Height in parent coordinates, so for a non-negative Top the
                    // leg reaches the lower edge or beyond, where drawing is clipped.
                    pline4.Y = (float)(base.Bottom);

                    pline5.X = (float)(base.Width - 12);
                    pline5.Y = 0;
                    pline6.X = (float)(base.Width - 12);
                    pline6.Y = (float)(base.Height/2);
                    break;

                // UpperRightCorner runs from the left edge to 12 short of the right edge, then
                // down from that end.
                case LineTypeEnum.UpperRightCorner:
                    pline1.X = 0;
                    pline1.Y = (float)(base.Height / 2);
                    pline2.X = (float)(base.Width - 12);
                    pline2.Y = (float)(base.Height / 2);

                    pline3.X = (float)(base.Width - 12);
                    pline3.Y = (float)(base.Height / 2);
                    pline4.X = (float)(base.Width - 12);
                    pline4.Y = (float)(base.Bottom);
                    break;

                // LowerLeftCorner runs from mid-height to the right edge, starting at x = 12, with
                // a vertical from the top down to the corner at x = 12.
                case LineTypeEnum.LowerLeftCorner:
                    pline1.X = 12;
                    pline1.Y = (float)(base.Height / 2);
                    pline2.X = (float)base.Width;
                    pline2.Y = (float)(base.Height / 2);

                    pline3.X = 12;
                    pline3.Y = 0;
                    pline4.X = 12;
                    pline4.Y = (float)(base.Height / 2);
                    break;
            }

            // For any other LineType every point stays at (0,0), so only zero-length lines are
            // drawn.
            graphics.DrawLine(pen, pline1, pline2);
            // Only Side draws the third segment, pline5 to pline6.
            switch (this.LineType)
            {
                case LineTypeEnum.Side:
                    graphics.DrawLine(pen, pline3, pline4);
                    graphics.DrawLine(pen, pline5, pline6);
                    break;

                default:
                    graphics.DrawLine(pen, pline3, pline4);
                    break;
            }
            }

            return;
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent before the base label cleans
            // up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
