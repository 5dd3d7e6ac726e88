/*
 * Decides which BERefEntityEx rows the reference dialog shows. AttachExtension installs
 * IsExtensionDisplayItem as the adapter's DisplayFilter once, the first time ExtensionSetting or
 * HasDisplayItems is touched. The filter reads live state set by UpdateKmk, UpdateKmkWindLock and
 * UpdateKmkFilter, so later updates still apply. Picking a different filter group refreshes the
 * list through UpdateListEntities.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 参照ダイアログの拡張（種別の異なるマスタを 1 つの一覧で選ぶ：BERefEntityEx）と、表示する項目の有無です。
    /// 拡張では、拡張設定の条件、会計区分で表示しない（風止め）科目、科目属性グループの絞り込みで一覧の項目を決めます。
    /// </summary>
    public partial class AccRefDialog<T>
    {
        /// <summary>
        /// Never null, because the setter swaps null for a new instance, so the filter can read
        /// ListViewFilter without a check.
        /// </summary>
        private ExtensionSetting m_ExtensionSetting = new ExtensionSetting();
        private bool m_ShowAllEntityCheckBoxVisible = true;
        /// <summary>
        /// Zero turns the wind-lock check off.
        /// </summary>
        private int m_WindLockMgrId;
        private Dictionary<int, BEKmk> m_ExtensionKmks = new Dictionary<int, BEKmk>();
        private List<BEKmkAttributeGroup> m_KmkFilterGroups = new List<BEKmkAttributeGroup>();
        /// <summary>
        /// Null means no group narrowing, which is the "すべて" entry.
        /// </summary>
        private BEKmkAttributeGroup m_SelectedKmkFilterGroup;

        /// <summary>拡張の一覧を使うか</summary>
        public bool EnableExtension { get; set; }

        /// <summary>拡張の一覧の表示の設定</summary>
        public ExtensionSetting ExtensionSetting
        {
            get
            {
                this.AttachExtension();
                return m_ExtensionSetting;
            }
            set
            {
                m_ExtensionSetting = value ?? new ExtensionSetting();
                this.AttachExtension();
            }
        }

        /// <summary>一覧に出す項目があるか</summary>
        public bool HasDisplayItems
        {
            get
            {
                this.AttachExtension();
                // An empty Items gives false; a row counts only if the adapter shows it and its
                // management division passes.
                return this.Items.Exists(item => this.EntityAdapter.GetDisplayMode(item) && this.IsMgrDisplayItem(item));
            }
        }

        /// <summary>「すべて表示」のチェックボックスを出すか（使える（ShowAllEntityCheckBoxEnabled）ときだけ出ます）</summary>
        public bool ShowAllEntityCheckBoxVisible
        {
            get { return m_ShowAllEntityCheckBoxVisible; }
            set
            {
                m_ShowAllEntityCheckBoxVisible = value;
                // The checkbox appears only when both flags are true; setting true while
                // ShowAllEntityCheckBoxEnabled is false keeps it hidden.
                this.CheckBoxShowAllEntity.Visible = value && this.ShowAllEntityCheckBoxEnabled;
            }
        }

        /// <summary>会計区分で表示しない（風止めした）科目とその補助・中区分・小区分を一覧に出さないようにします。</summary>
        public void UpdateKmkWindLock(int mgrId)
        {
            m_WindLockMgrId = mgrId;
        }

        /// <summary>拡張の一覧の項目が属する科目です（風止め・科目属性グループの絞り込みに使います）。</summary>
        public void UpdateKmk(IEnumerable<BEKmk> kmkList)
        {
            // Null input gives an empty map, and for a repeated Id the first subject wins.
            m_ExtensionKmks = (kmkList ?? Enumerable.Empty<BEKmk>()).GroupBy(kmk => kmk.Id).ToDictionary(group => group.Key, group => group.First());
        }

        /// <summary>科目属性グループで一覧を絞り込めるようにします（先頭は「すべて」）。</summary>
        public void UpdateKmkFilter(IEnumerable<BEKmkAttributeGroup> kmkAttributeGroupList)
        {
            m_KmkFilterGroups = kmkAttributeGroupList == null ? new List<BEKmkAttributeGroup>() : kmkAttributeGroupList.ToList();
            m_SelectedKmkFilterGroup = null;
            // "すべて" takes index 0, so each group sits at its list index plus one.
            this.FilterItems = new List<string> { "すべて" };
            this.FilterItems.AddRange(m_KmkFilterGroups.Select(group => group.Name));
            // Removing before adding keeps exactly one handler across repeated calls.
            this.FilteredItemChanged -= this.ExtensionFilteredItemChanged;
            this.FilteredItemChanged += this.ExtensionFilteredItemChanged;
        }

        private void ExtensionFilteredItemChanged(object sender, FilteredItemChangedEventArgs e)
        {
            // Example: SelectedIndex 0 gives -1 and no group; SelectedIndex 2 gives the group at
            // index 1; an out-of-range index also gives null.
            int index = e.SelectedIndex - 1;
            m_SelectedKmkFilterGroup = index >= 0 && index < m_KmkFilterGroups.Count ? m_KmkFilterGroups[index] : null;
            this.UpdateListEntities();
        }

        /// <summary>拡張の一覧のアダプターに、この設定で表示を決めさせます。</summary>
        private void AttachExtension()
        {
            RefEntityExAdapter adapter = this.EntityAdapter as RefEntityExAdapter;
            // An existing DisplayFilter is kept, and adapters of any other type are left alone.
            if (adapter != null && adapter.DisplayFilter == null)
            {
                adapter.DisplayFilter = this.IsExtensionDisplayItem;
            }
        }

        private bool IsExtensionDisplayItem(BERefEntityEx entity)
        {
            // Checks run in order: the setting's filter, then PredicateItems (only for entities
            // that are T), then the subject rules.
            if (m_ExtensionSetting.ListViewFilter != null && !m_ExtensionSetting.ListViewFilter(entity))
            {
                return false;
            }
            if (this.PredicateItems != null && entity is T && !this.PredicateItems((T)(object)entity))
            {
                return false;
            }
            BEKmk kmk = this.GetExtensionKmk(entity);
            if (kmk == null)
            {
                // Rows with no related subject, such as divisions or departments, pass.
                return true;
            }
            if (m_WindLockMgrId != 0 && kmk.WindLockList.Exists(windLock => windLock.MgrId == m_WindLockMgrId))
            {
                return false;
            }
            // With a group chosen, a subject must be of its GroupType.
            return m_SelectedKmkFilterGroup == null || kmk.IsGroupType(m_SelectedKmkFilterGroup.GroupType);
        }

        /// <summary>項目が属する科目（科目ならその科目）です。科目でない種別（会計区分・部門）は null です。</summary>
        private BEKmk GetExtensionKmk(BERefEntityEx entity)
        {
            BEKmk kmk;
            switch (entity.EntityType)
            {
                case EntityType.Kmk:
                    // Target comes first; otherwise the subject is looked up by the entity's own
                    // Id.
                    return entity.Target as BEKmk ?? (m_ExtensionKmks.TryGetValue(entity.Id, out kmk) ? kmk : null);
                case EntityType.Hojo:
                case EntityType.Cyu:
                case EntityType.Sho:
                    BEHojoSimple hojo = entity.Target as BEHojoSimple;
                    // If the target is not a BEHojoSimple or its KmkId is unknown, the result is
                    // null and the row is shown.
                    return hojo != null && m_ExtensionKmks.TryGetValue(hojo.KmkId, out kmk) ? kmk : null;
                default:
                    return null;
            }
        }
    }
}
