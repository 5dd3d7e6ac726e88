using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public partial class JournalMasters
    {
        /// <summary>税区分を ID で引く表です。</summary>
        protected Dictionary<int, BETaxClass> TaxClassDictionary_Id
        {
            get { return m_TaxClassDict; }
        }

        /// <summary>
        /// 科目属性グループ (貸借対照表など) に属する科目 (<paramref name="isGroupType"/> が false なら属さない科目) を返します。
        /// ロック中の科目は <paramref name="isGetLockedItem"/> が true のときだけ含めます。参照を禁止された科目は含めません。
        /// </summary>
        public List<BEKmk> GetFilteredKmkList(NpcKmkAttributeGroupType groupType, bool isGetLockedItem, bool isGroupType = true)
        {
            return this.GetFilteredKmkList()
                .Where(kmk => Unlocked(kmk, isGetLockedItem) != null && kmk.IsGroupType(groupType) == isGroupType)
                .ToList();
        }
    }
}
