/*
 * Extends the report main form with a status bar created on first use, an optional cursor-mode
 * manager, and a condition dialog that shows the conditions and runs the total when accepted. It
 * also provides a full clear that refreshes cell values in every TormetoView nested anywhere in
 * the form.
 */
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class ReportOutputMainFormBase
    {
        private StatusStrip m_StatusBar;

        /// <summary>マウス カーソルのモードの管理（カーソルのモードを持つ画面が作ります。なければ null）</summary>
        protected CursorManager CursorManager { get; set; }

        /// <summary>画面の下のステータス バー（初めて引いたときに作って画面に置きます）</summary>
        protected StatusStrip StatusBar
        {
            get
            {
                if (m_StatusBar == null)
                {
                    m_StatusBar = new StatusStrip { Name = "StatusBar", Dock = DockStyle.Bottom };
                    // The bar is added only on first access, so a form that never reads StatusBar
                    // gets no bar.
                    this.Controls.Add(m_StatusBar);
                }
                return m_StatusBar;
            }
        }

        /// <summary>集計条件の画面を出し、OK なら条件を画面に出して集計します。</summary>
        protected virtual void OnEditCondition()
        {
            if (this.Controller.ShowConditionDialog(this))
            {
                this.ShowCondition();
                this.OnEditTotal();
            }
        }

        /// <summary>表示している集計結果と表示ドキュメントをすべて消します（表に入れた値も。転送済みの行に前のチェックを残さない）。</summary>
        protected void ClearAllData()
        {
            this.ClearView(true);
            RefreshCellValues(this);
        }

        private static void RefreshCellValues(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                (control as TORMETO.Controls.TormetoView)?.RefreshCellValues();
                // Recurses into every child, so views inside panels or tabs are reached as well.
                RefreshCellValues(control);
            }
        }
    }
}
