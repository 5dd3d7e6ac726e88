using System.Drawing;

namespace TORMETO.Controls
{
    public partial class TormetoCell
    {
        /// <summary>背景のグラデーションを描く辺（見出しのセル）</summary>
        public GradientEnabled Gradient { get; set; }

        /// <summary>背景のグラデーションの色合い</summary>
        public LabelGradientMode GradientMode { get; set; }

        /// <summary>入力欄の位置と大きさ（セル内、文字単位。空はセル全体）</summary>
        public RectangleF InputTextBounds { get; set; }
    }
}
