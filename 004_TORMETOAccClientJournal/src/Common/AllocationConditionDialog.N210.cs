/*
 * Gives the dialog's controller field a second, read-only name used by the allocation code.
 */
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.Common
{
    public partial class AllocationConditionDialog<T>
    {
        /// <summary>
        /// ダイアログを開いた配賦プログラムのコントローラーです（会社・マスタ・入力初期部門・参照と入力の設定）。
        /// </summary>
        private JournalControllerBase<T> AllocationController
        {
            // May return null; other members check the controller field for null.
            get { return m_Controller; }
        }
    }
}
