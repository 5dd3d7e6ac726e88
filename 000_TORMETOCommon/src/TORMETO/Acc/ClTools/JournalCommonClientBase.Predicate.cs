/*
 * Filters for the code-selection lists. A management class or department passes only while its
 * lock type is MasterLockType.None.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class JournalCommonClientBase
    {
        /// <summary>コード選択に出す管理（ロックしていないもの）</summary>
        protected bool PredicateMgr(BEMgr mgr)
        {
            return mgr.MgrLockType == MasterLockType.None;
        }

        /// <summary>コード選択に出す部門（ロックしていないもの）</summary>
        protected bool PredicateBu(BEBu bu)
        {
            return bu.BuLockType == MasterLockType.None;
        }
    }
}
