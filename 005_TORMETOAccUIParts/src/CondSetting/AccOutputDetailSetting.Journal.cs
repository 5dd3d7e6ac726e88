/*
 * Builds the journal output-detail check boxes on demand, one per entry of the name-to-caption
 * table, and exposes their visibility and enabled state as designer properties. Through
 * JournalItem, any of these getters or setters creates its box on first touch and appends it to
 * the flow layout panel, so panel order follows first access, not table order. Visibility changes
 * go through SetJournalItemVisible, which also calls UpdateLayout. BindJournalItems copies checked
 * states either way between the created boxes and the matching Is-prefixed boolean properties of
 * an OtherOutputCondition.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 伝票の出力条件（仕訳伝票・振替伝票）が使う出力詳細の項目です。各項目はチェックボックス 1 つで、
    /// 出力条件（OtherOutputCondition）の同じ名前の項目（Is + 名前）と結び付きます。初めて使われたときに作られ、既定では出しません。
    /// </summary>
    public partial class AccOutputDetailSetting
    {
        /// <summary>項目の名前と見出し</summary>
        private static readonly Dictionary<string, string> JournalItemTexts = new Dictionary<string, string>
        {
            { "ChangingPageBySlip", "伝票ごとに改ページする" },
            { "TwoLine", "2行で表示する" },
            { "Mgr", "管理区分を出力する" },
            { "InTran", "取引区分を出力する" },
            { "KmkFormalName", "科目の正式名称を出力する" },
            { "Remark", "備考を出力する" },
            { "DelLine", "削除した行を出力する" },
            { "After2Page", "2ページ目以降も見出しを出力する" },
            { "BSCrosswise", "貸借対照表を横に並べる" },
            { "BudgetDate", "予算の日付を出力する" },
            { "Bu", "部門を出力する" },
            { "OmitBuGroup", "部門グループを省略する" },
            { "OnlyBottomKmk", "最下位の科目だけ出力する" },
            { "OtherOutputFileCollect", "他の出力ファイルをまとめる" },
        };

        /// <summary>
        /// Boxes created so far, keyed by item name; BindJournalItems visits only these, so an item
        /// never touched through a property is neither read from nor written to the condition.
        /// </summary>
        private readonly Dictionary<string, TormetoCheckBox> m_JournalItems = new Dictionary<string, TormetoCheckBox>();

        /// <summary>
        /// Returns the box for an item name, creating it on the first call; the name must be a key
        /// of JournalItemTexts, or the caption lookup throws KeyNotFoundException.
        /// </summary>
        private TormetoCheckBox JournalItem(string name)
        {
            TormetoCheckBox box;
            if (!m_JournalItems.TryGetValue(name, out box))
            {
                // New boxes start hidden at 228 by 20 and are named CheckBox plus the item name,
                // e.g. Remark gives CheckBoxRemark.
                box = new TormetoCheckBox { Name = "CheckBox" + name, Text = JournalItemTexts[name], Size = new System.Drawing.Size(228, 20), Visible = false };
                m_JournalItems.Add(name, box);
                // The box goes to the end of the panel, after every box created before it.
                this.FlowLayoutPanel.Controls.Add(box);
            }
            return box;
        }

        private void SetJournalItemVisible(string name, bool visible)
        {
            this.JournalItem(name).Visible = visible;
            // Visibility changes the layout, so UpdateLayout runs after each change; the Enabled
            // setters below skip this step.
            this.UpdateLayout();
        }

        /// <summary>伝票の出力詳細の項目を出力条件と結び付けます（出している項目だけ読み書きします）。</summary>
        private void BindJournalItems(OtherOutputCondition condition, bool entityToControl)
        {
            foreach (KeyValuePair<string, TormetoCheckBox> item in m_JournalItems)
            {
                // The key with the Is prefix must name a property of OtherOutputCondition, e.g.
                // Mgr maps to IsMgr; a key with no such property is skipped.
                PropertyInfo property = typeof(OtherOutputCondition).GetProperty("Is" + item.Key);
                if (property == null)
                {
                    continue;
                }
                if (entityToControl)
                {
                    // A hidden box is forced unchecked, and by the short-circuit the property is
                    // not read; a visible box takes the property's value, which the cast requires
                    // to be a bool.
                    item.Value.Checked = item.Value.Visible && (bool)property.GetValue(condition, null);
                }
                else
                {
                    // A hidden box writes false even if left checked, e.g. Remark hidden but
                    // checked still sets IsRemark to false.
                    property.SetValue(condition, item.Value.Visible && item.Value.Checked, null);
                }
            }
        }

        /// <summary>
        /// These two forward to the IsJournalCount properties, so both names share one state.
        /// </summary>
        [Category("ACC"), DefaultValue(false)]
        public bool IsJournalCntVisible { get { return this.IsJournalCountVisible; } set { this.IsJournalCountVisible = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsJournalCntEnable { get { return this.IsJournalCountEnable; } set { this.IsJournalCountEnable = value; } }

        /// <summary>
        /// Each Visible and Enable pair below maps to one item name; even reading a getter creates
        /// the box, and only the Visible setters trigger a relayout.
        /// </summary>
        [Category("ACC"), DefaultValue(false)]
        public bool IsChangingPageBySlipVisible { get { return JournalItem("ChangingPageBySlip").Visible; } set { SetJournalItemVisible("ChangingPageBySlip", value); } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsChangingPageBySlipEnable { get { return JournalItem("ChangingPageBySlip").Enabled; } set { JournalItem("ChangingPageBySlip").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsTwoLineVisible { get { return JournalItem("TwoLine").Visible; } set { SetJournalItemVisible("TwoLine", value); } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsTwoLineEnable { get { return JournalItem("TwoLine").Enabled; } set { JournalItem("TwoLine").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsMgrVisible { get { return JournalItem("Mgr").Visible; } set { SetJournalItemVisible("Mgr", value); } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsMgrEnable { get { return JournalItem("Mgr").Enabled; } set { JournalItem("Mgr").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsInTranVisible { get { return JournalItem("InTran").Visible; } set { SetJournalItemVisible("InTran", value); } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsInTranEnable { get { return JournalItem("InTran").Enabled; } set { JournalItem("InTran").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsKmkFormalNameVisible { get { return JournalItem("KmkFormalName").Visible; } set { SetJournalItemVisible("KmkFormalName", value); } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsKmkFormalNameEnable { get { return JournalItem("KmkFormalName").Enabled; } set { JournalItem("KmkFormalName").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsRemarkVisible { get { return JournalItem("Remark").Visible; } set { SetJournalItemVisible("Remark", value); } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsRemarkEnable { get { return JournalItem("Remark").Enabled; } set { JournalItem("Remark").Enabled = value; } }
        /// <summary>
        /// From DelLine on, only the Enabled state is exposed here, so these boxes are created
        /// hidden and these properties do not show them.
        /// </summary>
        [Category("ACC"), DefaultValue(false)]
        public bool IsDelLineEnable { get { return JournalItem("DelLine").Enabled; } set { JournalItem("DelLine").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsAfter2PageEnable { get { return JournalItem("After2Page").Enabled; } set { JournalItem("After2Page").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsBSCrosswiseEnable { get { return JournalItem("BSCrosswise").Enabled; } set { JournalItem("BSCrosswise").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsBudgetDateEnable { get { return JournalItem("BudgetDate").Enabled; } set { JournalItem("BudgetDate").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsBuEnable { get { return JournalItem("Bu").Enabled; } set { JournalItem("Bu").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsOmitBuGroupEnable { get { return JournalItem("OmitBuGroup").Enabled; } set { JournalItem("OmitBuGroup").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsOnlyBottomKmkEnable { get { return JournalItem("OnlyBottomKmk").Enabled; } set { JournalItem("OnlyBottomKmk").Enabled = value; } }
        [Category("ACC"), DefaultValue(false)]
        public bool IsOtherOutputFileCollectEnable { get { return JournalItem("OtherOutputFileCollect").Enabled; } set { JournalItem("OtherOutputFileCollect").Enabled = value; } }
    }
}
