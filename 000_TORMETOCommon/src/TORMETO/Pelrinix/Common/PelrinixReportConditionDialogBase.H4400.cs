using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>この OK で基底の ClickOkButton が呼ばれたなら true</summary>
        private bool m_BaseOkHandled;

        /// <summary>
        /// OK ボタン。帳票の ClickOkButton を呼びます。帳票が基底の ClickOkButton を呼ばずに済ませたとき（確かめを自分でする帳票）は、
        /// OK のボタンの働きのとおり、CheckValue が true のままなら OK で閉じます（誤りなら帳票が CheckValue を false にしています）。
        /// </summary>
        private void OnButtonOKClick()
        {
            this.CheckValue = true;
            m_BaseOkHandled = false;
            this.ClickOkButton();
            if (!m_BaseOkHandled && this.CheckValue && this.DialogResult != DialogResult.OK)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
