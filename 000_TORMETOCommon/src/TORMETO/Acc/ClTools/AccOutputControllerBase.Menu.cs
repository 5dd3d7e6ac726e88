/*
 * Exposes company and log-on facts to output screens, namely whether departments are managed and
 * the data area's collation, and brings the launcher menu forward.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class AccOutputControllerBase
    {
        /// <summary>会社が部門を管理するか</summary>
        public bool UseBu
        {
            // Any BuManageMode other than NotManage counts as using departments.
            get { return this.XComp.Comp.BuManageMode != BuManageMode.NotManage; }
        }

        /// <summary>ログオン中のデータ領域の照合順序</summary>
        public DatabaseCollationType DatabaseCollationType
        {
            get { return this.ClientInfo.CallReceiver.Collation; }
        }

        /// <summary>ランチャーのメニューを前に出します。</summary>
        public void ActivateMenu()
        {
            this.ClientInfo.CallReceiver.ActivateLauncherMenu();
        }
    }
}
