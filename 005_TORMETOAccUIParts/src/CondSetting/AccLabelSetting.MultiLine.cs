/*
 * Switches whether the text box wraps under the tag combo box, keeping the setting in the flow
 * panel's flow break and changing the text box margin to match.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.CondSetting
{
    public partial class AccLabelSetting
    {
        /// <summary>
        /// フセンの選択と文字列を２行に分けて並べるか（true で文字列を次の行に置きます）。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(false)]
        public bool MultiLineMode
        {
            // The value is read back from the flow panel rather than a field, so it always matches
            // the current layout.
            get { return this.FlowLayoutPanel.GetFlowBreak(this.LabeledFusenComboBox); }
            set
            {
                this.FlowLayoutPanel.SetFlowBreak(this.LabeledFusenComboBox, value);
                // On its own row the text box drops the 12-pixel left gap and gets a 1-pixel top
                // gap instead.
                this.LabeledTextBox.Margin = value ? new Padding(0, 1, 0, 0) : new Padding(12, 0, 0, 0);
            }
        }
    }
}
