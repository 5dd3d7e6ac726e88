/*
 * Adds convenience overloads: an initializer that leaves budget accounts and initial departments
 * untouched, an account lookup that falls back to budget accounts, and a tax class lookup by code.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public partial class JournalMasters
    {
        /// <summary>
        /// マスタを読み込みます（予算科目・初期設定事業なし）。null を渡したマスタは前の内容のままです。
        /// </summary>
        public void Initialize(List<BEKmk> kmkList, List<BEHojo> hojoList, List<BEBu> buList, List<BETaxClass> taxClassList, List<BERem> remList, List<BEMgr> mgrList)
        {
            // Passes null for budget accounts, initial departments and department groups, so those
            // keep their earlier contents.
            this.Initialize(kmkList, null, hojoList, buList, taxClassList, remList, mgrList, null);
        }

        /// <summary>
        /// 科目を返します。<paramref name="isGetBudgetKmk"/> なら、科目のマスタにないときに予算の科目からも探します。
        /// </summary>
        public BEKmk GetKmk(int id, bool isGetLockedItem, bool isGetBudgetKmk)
        {
            BEKmk kmk = this.GetKmk(id, isGetLockedItem);
            // The budget list is searched only when the regular master has no match, and the same
            // lock filter is applied to what it finds.
            if (kmk == null && isGetBudgetKmk && this.BudgetKmkList != null)
            {
                kmk = Unlocked(this.BudgetKmkList.FirstOrDefault(target => target.Id == id), isGetLockedItem);
            }
            return kmk;
        }

        /// <summary>コードの消費税区分を返します（なければ null）。</summary>
        public BETaxClass GetTaxClass(string code)
        {
            return this.FindByCode(m_TaxClassDict.Values, taxClass => taxClass.Code, code);
        }
    }
}
