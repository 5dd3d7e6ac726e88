using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// コントロールのフォントから求めた、レイアウト用の大きさの単位（半角 1 文字の幅と高さ）です。
    /// </summary>
    public class ControlSizeUnit
    {
        /// <summary>1 行入力コントロールの枠と余白の高さ</summary>
        private const int ControlMarginHeight = 7;

        /// <summary>入力コントロールの枠と余白の幅</summary>
        private const int ControlMarginWidth = 6;

        /// <remarks>
        /// Before the control's handle exists its font is not settled yet (the parent cannot be
        /// reached), so both base sizes are zero then and the callers skip their layout.
        /// </remarks>
        public ControlSizeUnit(Control control)
        {
            Size size = control.IsHandleCreated ? CalculateSize(control) : Size.Empty;
            this.BaseWidth = size.Width;
            this.BaseHeight = size.Height;
        }

        /// <summary>半角 1 文字の幅</summary>
        public int BaseWidth { get; private set; }

        /// <summary>1 行の文字の高さ</summary>
        public int BaseHeight { get; private set; }

        /// <summary>1 行入力コントロールの高さ</summary>
        public int ControlHeight
        {
            get { return this.BaseHeight + ControlMarginHeight; }
        }

        /// <summary>表のセルの参照ボタンの幅（1 行入力の高さとスクロール バーの幅の小さい方、TormetoView と同じ）</summary>
        public int RefButtonWidth
        {
            get { return System.Math.Min(this.ControlHeight, SystemInformation.VerticalScrollBarWidth); }
        }

        /// <summary>半角 textLength 文字を表示する入力コントロールの幅を返します。</summary>
        public int GetControlWidth(int textLength)
        {
            return this.BaseWidth * textLength + ControlMarginWidth;
        }

        /// <summary>コントロールのフォントで半角 1 文字の幅と 1 行の高さを求めます。</summary>
        public static Size CalculateSize(Control control)
        {
            Font font = control.Font;
            // 10 文字を測って平均をとり、丸めの誤差を小さくする
            Size text = TextRenderer.MeasureText("0000000000", font, Size.Empty, TextFormatFlags.NoPadding);
            return new Size((text.Width + 5) / 10, font.Height);
        }
    }
}
