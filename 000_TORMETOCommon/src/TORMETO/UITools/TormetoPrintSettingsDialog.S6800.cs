/*
 * Turns the print condition's font-size gradation on or off through one inverted flag, and does
 * nothing while no condition is set.
 */
namespace TORMETO.UITools
{
    public partial class TormetoPrintSettingsDialog
    {
        /// <summary>
        /// 文字の大きさの段階を使わせないなら true。true にすると、今の印刷条件の文字の大きさの段階を使わず標準（0）にします。
        /// </summary>
        public bool FontGradationDisable
        {
            get { return this.PrintCondition != null && !this.PrintCondition.UseFontGradation; }
            set
            {
                if (this.PrintCondition != null)
                {
                    this.PrintCondition.UseFontGradation = !value;
                    // Disabling also resets the level to 0. Setting the flag back to false turns
                    // gradation on again but leaves the level at 0.
                    if (value)
                    {
                        this.PrintCondition.PrintFontGradations = 0;
                    }
                }
            }
        }
    }
}
