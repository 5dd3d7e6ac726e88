/*
 * Lets callers show or hide the 「印字桁数」 button, overriding the default the constructor picks from
 * whether OnClickButtonOutputDigit is overridden.
 */
namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 印刷条件画面のボタンの表示です。
    /// </summary>
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>「印字桁数」ボタンを表示するなら true</summary>
        public bool OutputDigitButtonVisible
        {
            get { return this.m_ButtonOutputDigit.Visible; }
            set { this.m_ButtonOutputDigit.Visible = value; }
        }
    }
}
