/*
 * Gives derived screens empty hooks for table clicks and key presses, a header menu built on first
 * use that restores column widths, switches for the recalculate key, the recalculate button and
 * the condition key, status-bar hints, and removal of the footer gradient. The visibility
 * properties only pass through to controls and function commands created in the constructor, so
 * they hold no state of their own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 条件画面を持たず、画面の上の欄で条件を受ける照会（製品別資材の在庫照会など）が使う、表のクリック・キー、状態バーの案内、
    /// 見出しの右クリックメニュー、再計算・条件の表示の切り替えです。
    /// </summary>
    public partial class PelrinixReportViewFormBase
    {
        private ContextMenuStrip m_ContextMenuStripHeader;

        /// <summary>表のセルをクリックしたとき（既定は何もしません）</summary>
        protected virtual void ViewMainClickCell(object sender, CellEventArgs args)
        {
        }

        /// <summary>表でキーを押したとき（e は KeyEventArgs。既定は何もしません）</summary>
        protected virtual void ViewMainKeyDown(object sender, EventArgs e)
        {
        }

        /// <summary>見出しの右クリックメニュー（「列幅を元に戻す」）</summary>
        protected ContextMenuStrip ContextMenuStripHeader
        {
            get
            {
                // Built once on first read; it is returned but not attached to any control here.
                if (this.m_ContextMenuStripHeader == null)
                {
                    this.m_ContextMenuStripHeader = new ContextMenuStrip();
                    this.m_ContextMenuStripHeader.Items.Add("列幅を元に戻す(&R)", null, (sender, e) => this.OnRestoreWidth());
                }
                return this.m_ContextMenuStripHeader;
            }
        }

        /// <summary>「再計算」のファンクションキー（F5）を表示するなら true</summary>
        [DefaultValue(true)]
        public bool RecalcVisible
        {
            // Finds the F5 command added in the constructor.
            get { return this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F5).Visible; }
            set { this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F5).Visible = value; }
        }

        /// <summary>再計算ボタンを表示するなら true</summary>
        [DefaultValue(true)]
        public bool ButtonCalcVisible
        {
            get { return this.ButtonCalc.Visible; }
            set { this.ButtonCalc.Visible = value; }
        }

        /// <summary>「条件」のファンクションキー（F2）を表示するなら true（条件画面を持たない照会は false）</summary>
        [DefaultValue(true)]
        public bool ShowCoditionVisible
        {
            // FunctionCondition looks up the F2 command, so this hides or shows that key.
            get { return this.FunctionCondition.Visible; }
            set { this.FunctionCondition.Visible = value; }
        }

        /// <summary>
        /// 入力欄や表に入ったとき、また表の選ぶ範囲が変わったときに、状態バーに案内を出します。
        /// </summary>
        /// <param name="control">入力欄・表</param>
        /// <param name="message">そのときの案内を返す処理</param>
        protected void InitializeStatusMessage(Control control, Func<string> message)
        {
            // The message delegate runs each time the event fires, so the hint reflects the
            // current state rather than the state at registration.
            control.Enter += (sender, e) => this.StatusMessage.Text = message();
            // Only a TormetoView also refreshes the hint when its selection moves.
            TormetoView view = control as TormetoView;
            if (view != null)
            {
                view.SelectedAreaChanged += (sender, e) => this.StatusMessage.Text = message();
            }
        }

        /// <summary>合計の行の見出しのグラデーションをやめます。</summary>
        protected void CancelFootGradient()
        {
            foreach (TormetoColumn column in this.PelrinixInquiryTable.ViewMain.FootColumns)
            {
                // The column and each of its cells are turned off, so no cell keeps its own
                // gradient.
                column.Gradient = GradientEnabled.Off;
                foreach (TormetoCell cell in column.Cells)
                {
                    cell.Gradient = GradientEnabled.Off;
                }
            }
        }
    }
}
