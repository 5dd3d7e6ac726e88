using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>画面の下の状態バー（画面の高さを決めるときに使います）</summary>
        protected StatusStrip StatusBar
        {
            get { return this.m_StatusBar; }
        }
    }
}
