/*
 * Adds to the condition dialog a flag for closing with OK and a switch that shows or hides the
 * output-type choice.
 */
namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>「OK」で閉じたなら true（画面が設定します）</summary>
        protected bool m_IsOkButtonClicked;

        /// <summary>出力先の選択を表示するなら true</summary>
        public bool OutputTypeVisible
        {
            // In Windows Forms, Visible reads false while the dialog itself is hidden, even after
            // being set to true.
            get { return this.RadioOutputType.Visible; }
            set { this.RadioOutputType.Visible = value; }
        }
    }
}
