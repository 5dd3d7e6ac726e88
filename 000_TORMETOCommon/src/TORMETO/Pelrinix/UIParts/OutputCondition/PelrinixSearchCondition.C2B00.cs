/*
 * Exposes the single-text input box, as a control, to the rest of this assembly.
 */
using System.Windows.Forms;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    public partial class PelrinixSearchCondition
    {
        /// <summary>文字列の入力欄</summary>
        internal Control TextBoxControl
        {
            get { return this.m_TextBox; }
        }
    }
}
