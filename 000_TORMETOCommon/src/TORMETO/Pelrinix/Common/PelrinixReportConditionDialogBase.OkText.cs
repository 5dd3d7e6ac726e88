/*
 * Lets each report rename the OK button by reading and writing ButtonOK.Text directly.
 */
namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>OK ボタンの文字（「印刷指示」など、帳票ごとの呼び名）</summary>
        public string OkText
        {
            get { return this.ButtonOK.Text; }
            set { this.ButtonOK.Text = value; }
        }
    }
}
