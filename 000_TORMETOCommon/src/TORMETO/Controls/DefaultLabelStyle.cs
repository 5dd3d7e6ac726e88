using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ラベル・表の既定の色
    /// </summary>
    public static class DefaultLabelStyle
    {
        public static readonly Color ForeColor = SystemColors.ControlText;
        public static readonly Color BackColor = Color.FromArgb(214, 227, 243);
        public static readonly BorderStyle BorderStyle = BorderStyle.FixedSingle;
        public static readonly LabelGradientMode GradientMode = LabelGradientMode.None;
        public static readonly Color TableTitleForeColor = Color.White;
        public static readonly Color TableTitleBackColor = Color.FromArgb(80, 112, 160);
        public static readonly Color TableTitleSelectionForeColor = Color.White;
        public static readonly Color TableTitleSelectionBackColor = Color.FromArgb(40, 72, 130);
        public static readonly Color TableRowForeColor = SystemColors.WindowText;
        public static readonly Color TableRowBackColor = SystemColors.Window;
        public static readonly Color TableRowAltForeColor = SystemColors.WindowText;
        public static readonly Color TableRowAltBackColor = Color.FromArgb(238, 244, 252);
        public static readonly Color TableRowForeColorDisabled = SystemColors.GrayText;
        public static readonly Color ReportTitleForeColor = SystemColors.ControlText;
        public static readonly Color ReportTitleBackColor = Color.FromArgb(214, 227, 243);
        public static readonly Color ReportRowForeColor = SystemColors.WindowText;
        public static readonly Color ReportRowBackColor = SystemColors.Window;
        public static readonly Color ReportRowAltForeColor = SystemColors.WindowText;
        public static readonly Color ReportRowAltBackColor = Color.FromArgb(244, 244, 244);
        public static readonly Color TitleAltBackColor1 = Color.FromArgb(190, 208, 232);
        public static readonly Color TitleAltBackColor2 = Color.FromArgb(160, 184, 218);
        public static readonly Color TitleRowBackColor2 = Color.FromArgb(226, 234, 246);
        public static readonly Color TotalRowForeColor1 = Color.DarkBlue;
        public static readonly Color TotalRowForeColor3 = Color.DarkRed;
        public static readonly Color TotalRowAltBackColor1 = Color.FromArgb(255, 250, 225);
        public static readonly Color TotalRowAltBackColor2 = Color.FromArgb(255, 240, 205);

        /// <summary>グラデーションのブラシ</summary>
        public static Brush CreateGradientBrush(LabelGradientMode mode, Rectangle rect, Color color)
        {
            if (mode == LabelGradientMode.None || rect.Width <= 0 || rect.Height <= 0)
            {
                return new SolidBrush(color);
            }
            LinearGradientMode linear = mode == LabelGradientMode.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
            return new LinearGradientBrush(rect, ControlPaint.LightLight(color), color, linear);
        }
    }
}
