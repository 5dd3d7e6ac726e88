/*
 * Forwards lookups to the masters of the previous period; each lookup returns null when
 * PreviousMasters is not set, so callers need no separate null check.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public partial class JournalMasters
    {
        /// <summary>前期（前年データ領域）のマスタ（連携していなければ null）</summary>
        public JournalMasters PreviousMasters { get; set; }

        /// <summary>前期の科目</summary>
        public BEKmk GetPreviousKmk(int id)
        {
            // This one-argument lookup includes locked accounts, like GetKmk(int).
            return this.PreviousMasters == null ? null : this.PreviousMasters.GetKmk(id);
        }

        /// <summary>前期の科目</summary>
        public BEKmk GetPreviousKmk(int id, bool isGetLockedItem, bool isGetBudgetKmk)
        {
            // Keeps the budget-account fallback and the lock filter of the previous masters' own
            // GetKmk.
            return this.PreviousMasters == null ? null : this.PreviousMasters.GetKmk(id, isGetLockedItem, isGetBudgetKmk);
        }

        /// <summary>前期の補助</summary>
        public BEHojo GetPreviousHojo(int id)
        {
            return this.PreviousMasters == null ? null : this.PreviousMasters.GetHojo(id);
        }

        /// <summary>前期の部門</summary>
        public BEBu GetPreviousBu(int id)
        {
            // Also includes locked departments, like GetBu(int).
            return this.PreviousMasters == null ? null : this.PreviousMasters.GetBu(id);
        }

        /// <summary>前期の部門</summary>
        public BEBu GetPreviousBu(int id, bool isGetLockedItem)
        {
            return this.PreviousMasters == null ? null : this.PreviousMasters.GetBu(id, isGetLockedItem);
        }
    }
}
