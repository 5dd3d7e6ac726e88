/*
 * Exposes the captions of the two number boxes as designer properties in the ACC category; each
 * one reads and writes the LabelText of its labeled text box directly and keeps no copy of its
 * own.
 */
using System.ComponentModel;

namespace TORMETO.Acc.UIParts.CondSetting
{
    public partial class AccNumberSetting
    {
        /// <summary>数字１の見出し</summary>
        [Category("ACC")]
        [DefaultValue("数字１")]
        public string Num1Text
        {
            get { return this.LabeledTextBoxNum1.LabelText; }
            set { this.LabeledTextBoxNum1.LabelText = value; }
        }

        /// <summary>数字２の見出し</summary>
        [Category("ACC")]
        [DefaultValue("数字２")]
        public string Num2Text
        {
            get { return this.LabeledTextBoxNum2.LabelText; }
            set { this.LabeledTextBoxNum2.LabelText = value; }
        }
    }
}
