using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>状態バー（画面の高さを合わせるときに読みます）</summary>
        protected StatusStrip StatusBar
        {
            get { return this.m_StatusBar; }
        }
    }
}
