using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// フローレイアウトパネル。EdgeOverSize だけ自動サイズを大きく取る。
    /// </summary>
    public class TormetoFlowLayoutPanel : FlowLayoutPanel
    {
        public TormetoFlowLayoutPanel()
        {
            // 自動サイズは中身に合わせて縮みもする（見えている欄だけの高さになる）
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // 余白なしで並ぶ（デザイナはフローの中に余白なしで置いている）
            Margin = new Padding(0);
        }

        /// <summary>自動サイズに足す余白</summary>
        public Size EdgeOverSize { get; set; }

        /// <summary>コントロールの上に空白行を lines 行分あける</summary>
        public void SetTopBlank(Control control, int lines)
        {
            Padding margin = control.Margin;
            control.Margin = new Padding(margin.Left, TextSizing.LineHeight(control.Font) * lines / 2, margin.Right, margin.Bottom);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.DockChanged += UndockFill;
            UndockFill(e.Control, System.EventArgs.Empty);
        }

        /// <summary>
        /// フローの中の Fill はドッキングなしで自身の高さに置く（.NET は Fill のコントロール自身の高さも行の高さに数えるが、
        /// Mono は数えず、Fill だけの行は高さ 0 に、ほかと並ぶ行ではその高さに縮めて中のボタンを隠す）
        /// </summary>
        private void UndockFill(object sender, System.EventArgs e)
        {
            Control control = (Control)sender;
            if (control.Dock == DockStyle.Fill && control.Parent == this)
            {
                control.Dock = DockStyle.None;
                m_Fills.Add(control);
            }
        }

        /// <summary>Fill だったコントロール</summary>
        private readonly System.Collections.Generic.List<Control> m_Fills = new System.Collections.Generic.List<Control>();

        /// <summary>
        /// Fill だった空のパネルは行を埋めるだけで、行の高さは保ち幅と左右の余白は取らない（前の欄が行の幅まで広がっても、パネルが次の行へ
        /// 折り返したり、パネルの分だけ行を広く測らせたりしない）
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (Control fill in m_Fills.FindAll(control => control.Parent == this && control.Controls.Count == 0))
            {
                fill.Margin = new Padding(0, fill.Margin.Top, 0, fill.Margin.Bottom);
                fill.Width = 0;
            }
        }

        /// <summary>
        /// 幅 0 は制限なしとして、ほかは配置と同じくちょうど収まる行を折り返さずに測る（.NET は 0 を制限なしと読むが、Mono は行の先頭の
        /// 自動サイズの子に幅 1 として渡して中のフローを一つずつ折り返させ、幅ちょうどの行も折り返して測る）
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(new Size(proposedSize.Width > 0 && proposedSize.Width < int.MaxValue ? proposedSize.Width + 1 : int.MaxValue, proposedSize.Height));
            return new Size(size.Width + EdgeOverSize.Width, size.Height + EdgeOverSize.Height);
        }
    }
}
