using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>OK を押したとき、基本の ClickOkButton が呼ばれたなら true</summary>
        private bool m_BaseClickOkButtonCalled;

        /// <summary>画面の下の状態バー（画面の高さを決めるときに使います）</summary>
        protected StatusStrip StatusBar
        {
            get { return this.m_StatusBar; }
        }

        /// <summary>
        /// OK が押されたら ClickOkButton を呼びます。基本の ClickOkButton を呼ばずに自分で確かめる帳票（誤りなら CheckValue を
        /// false にする帳票：得意先元帳など）は、CheckValue が true のまま戻れば OK で閉じます。前に開いたときの結果（Mono は開き直しても
        /// 戻しません）は消してから確かめます。
        /// </summary>
        private void PressButtonOK()
        {
            this.DialogResult = DialogResult.None;
            this.CheckValue = true;
            this.m_BaseClickOkButtonCalled = false;
            this.ClickOkButton();
            if (!this.m_BaseClickOkButtonCalled && this.CheckValue && this.DialogResult == DialogResult.None)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
