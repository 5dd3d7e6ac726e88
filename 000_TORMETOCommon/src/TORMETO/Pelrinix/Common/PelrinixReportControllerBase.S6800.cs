/*
 * Shows the output condition dialog and, on OK, passes the chosen method to the two-argument
 * overload, which handles Excel, text and the other outputs.
 */
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>出力条件の画面を出し、OK なら選んだ出力方法で出力します。</summary>
        /// <param name="parent">親の画面</param>
        public virtual void ShowOutputConditionDialog(Form parent)
        {
            if (this.OutputConditionDialog.ShowDialog(parent) == DialogResult.OK)
            {
                this.ShowOutputConditionDialog(parent, this.OutputConditionDialog.SelectedOutputMethodType);
            }
        }
    }
}
