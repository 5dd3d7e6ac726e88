using System.Drawing;

namespace TORMETO.Controls
{
    public partial class TormetoCell
    {
        /// <summary>背景のグラデーションを描く辺（見出しのセル）</summary>
        public GradientEnabled Gradient { get; set; }

        /// <summary>背景のグラデーションの色合い</summary>
        public LabelGradientMode GradientMode { get; set; }
    }
}
