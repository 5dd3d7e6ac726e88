/*
 * Shows a starting-up state through the form's cursor, so the getter reports true only while the
 * cursor is AppStarting.
 */
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    public partial class ClientBase
    {
        /// <summary>起動中の表示をするか（起動中はカーソルを起動中の形にします）</summary>
        protected bool UseStartupStatus
        {
            get { return this.Cursor == Cursors.AppStarting; }
            set { this.Cursor = value ? Cursors.AppStarting : Cursors.Default; }
        }
    }
}
