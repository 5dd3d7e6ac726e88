/*
 * Dialog for choosing which extras (按分方法, 明細, 備考) get copied along with budget amounts. The
 * constructor picks the title from the copy type and lays out one label above three checkboxes.
 * Each property reads and writes its checkbox directly. Setting a property before the dialog is
 * shown gives the initial tick, and reading it afterwards gives the user's choice.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 当初予算比・最終予算比の複写で、予算額のほかに何を複写するか（按分方法・明細・備考）を選ぶダイアログです。
    /// </summary>
    internal class CopyBudgetDialog : TormetoDialog
    {
        /// <summary>
        /// Each checkbox is the only storage behind its property, so there is no separate flag to
        /// keep in sync.
        /// </summary>
        private readonly CheckBox m_CheckDistribution = new CheckBox { Text = "按分方法" };
        private readonly CheckBox m_CheckItemize = new CheckBox { Text = "明細" };
        private readonly CheckBox m_CheckNotes = new CheckBox { Text = "備考" };

        /// <param name="firstCopy">当初予算比の複写なら true、最終予算比なら false</param>
        public CopyBudgetDialog(bool firstCopy)
        {
            this.Text = firstCopy ? "当初予算比複写" : "最終予算比複写";
            this.ClientSize = new Size(300, 150);
            var label = new Label { Text = "予算額と一緒に複写する項目を選んでください。" };
            label.SetBounds(12, 12, 276, 20);
            // The boxes are stacked 24 px apart (y = 40, 64, 88), so the last one ends at 108,
            // inside the 150-high client area.
            m_CheckDistribution.SetBounds(24, 40, 200, 20);
            m_CheckItemize.SetBounds(24, 64, 200, 20);
            m_CheckNotes.SetBounds(24, 88, 200, 20);
            // The label and boxes are positioned above but only become visible once added here.
            this.Controls.AddRange(new Control[] { label, m_CheckDistribution, m_CheckItemize, m_CheckNotes });
        }

        /// <summary>按分方法を複写するか</summary>
        public bool Distribution
        {
            get { return m_CheckDistribution.Checked; }
            set { m_CheckDistribution.Checked = value; }
        }

        /// <summary>明細を複写するか</summary>
        public bool Itemize
        {
            get { return m_CheckItemize.Checked; }
            set { m_CheckItemize.Checked = value; }
        }

        /// <summary>備考を複写するか</summary>
        public bool Notes
        {
            get { return m_CheckNotes.Checked; }
            set { m_CheckNotes.Checked = value; }
        }
    }
}
