namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 条件欄の値が正しいか（OK を押すたびに true から始まり、帳票が ClickOkButton で false にすると閉じません）。
        /// </summary>
        protected bool CheckValue { get; set; } = true;

        /// <summary>「印字桁数」ボタンを出すなら true</summary>
        public bool OutputDigitButtonVisible
        {
            get { return this.m_ButtonOutputDigit.Visible; }
            set { this.m_ButtonOutputDigit.Visible = value; }
        }
    }
}
