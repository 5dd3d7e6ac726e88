/*
 * Builds the list of copy targets from either accounting divisions or businesses, depending on the
 * company's business management mode. The user then takes all of them or checks individual ones.
 * The constructor only gathers candidates, and the visible list is rebuilt in OnLoad, so
 * CopyFromMgrBu and NoSelectMgrBuList must be filled before the dialog is shown. Each row wraps a
 * MgrBuCondition, and SelectedCopyMgrBuList reads back either every row or only the checked ones.
 * OK is refused while that result is empty.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 複写先の会計区分／事業を選ぶダイアログです。複写元と選べないもの（NoSelectMgrBuList）を除いた会計区分／事業
    /// （部門を管理するなら事業、しなければ会計区分）を並べ、すべてか個別に選びます。
    /// </summary>
    public class AccCopyTargetSelectDialog : TormetoDialog
    {
        private readonly MgrBuTexts m_Texts;
        private readonly List<MgrBuCondition> m_Candidates = new List<MgrBuCondition>();
        private readonly System.Windows.Forms.Label m_LabelInfo = new System.Windows.Forms.Label();
        private readonly RadioButton m_RadioAll = new RadioButton { Text = "すべて" };
        private readonly RadioButton m_RadioIndividual = new RadioButton { Text = "個別に選ぶ" };
        private readonly CheckedListBox m_List = new CheckedListBox { CheckOnClick = true };

        public AccCopyTargetSelectDialog(IClientProcess clientProcess, BEComp comp, IEnumerable<BEMgr> mgrList, IEnumerable<BEMgrGroup> mgrGroupList, IEnumerable<BEBuGroup> buGroupList, IEnumerable<BEBu> buList)
        {
            this.ClientProcess = clientProcess;
            this.Text = "複写先の選択";
            m_Texts = new MgrBuTexts(mgrList, mgrGroupList, buGroupList, buList);
            // Only the NotManage mode lists divisions; every other mode lists businesses. A null
            // source list gives no candidates.
            if (comp.BuManageMode == BuManageMode.NotManage)
            {
                m_Candidates.AddRange((mgrList ?? Enumerable.Empty<BEMgr>()).Select(mgr => new MgrBuCondition { Type = MgrBuConditionType.Mgr, Id = mgr.Id }));
            }
            else
            {
                m_Candidates.AddRange((buList ?? Enumerable.Empty<BEBu>()).Select(bu => new MgrBuCondition { Type = MgrBuConditionType.Bu, Id = bu.Id }));
            }
            // This starts empty, so OnLoad can call Any on it without a null check. Since the
            // setter is private, callers add to this list rather than replace it.
            this.NoSelectMgrBuList = new List<MgrBuCondition>();
            this.ClientSize = new Size(420, 340);
            m_LabelInfo.SetBounds(12, 12, 396, 20);
            m_RadioAll.SetBounds(12, 36, 120, 20);
            m_RadioIndividual.SetBounds(140, 36, 160, 20);
            m_List.SetBounds(12, 60, 396, 230);
            // This keeps the check list usable only in individual mode. OnLoad applies the same
            // rule once for the starting state, because this handler runs only on a change.
            m_RadioIndividual.CheckedChanged += (s, e) => m_List.Enabled = m_RadioIndividual.Checked;
            this.Controls.AddRange(new Control[] { m_LabelInfo, m_RadioAll, m_RadioIndividual, m_List });
        }

        /// <summary>選び方</summary>
        public CopyTargetType SelectType
        {
            get { return m_RadioIndividual.Checked ? CopyTargetType.Individual : CopyTargetType.All; }
            set
            {
                m_RadioIndividual.Checked = value == CopyTargetType.Individual;
                // Unchecking one radio button does not check the other, so both are set to keep
                // exactly one of them checked.
                m_RadioAll.Checked = !m_RadioIndividual.Checked;
            }
        }

        /// <summary>複写元の会計区分／事業（複写先には出しません）</summary>
        public MgrBuCondition CopyFromMgrBu { get; set; }

        /// <summary>複写する予算の説明（見出しに出します）</summary>
        public string TargetBudgetInfo { get; set; }

        /// <summary>選べない会計区分／事業（承認済みなど）</summary>
        public List<MgrBuCondition> NoSelectMgrBuList { get; private set; }

        /// <summary>選んだ複写先</summary>
        public List<MgrBuCondition> SelectedCopyMgrBuList
        {
            get
            {
                // In All mode every listed row is returned, checked or not. Rows filtered out in
                // OnLoad are never included.
                return this.SelectType == CopyTargetType.All
                    ? m_List.Items.Cast<Item>().Select(item => item.MgrBu).ToList()
                    : m_List.CheckedItems.Cast<Item>().Select(item => item.MgrBu).ToList();
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            m_LabelInfo.Text = (this.TargetBudgetInfo ?? string.Empty) + "  複写元：" + m_Texts.GetText(this.CopyFromMgrBu);
            m_List.Items.Clear();
            foreach (MgrBuCondition candidate in m_Candidates)
            {
                // This skips the copy source itself and every blocked entry. A null copy source
                // matches nothing, so no row is skipped for it.
                if (IsSame(candidate, this.CopyFromMgrBu) || this.NoSelectMgrBuList.Any(x => IsSame(x, candidate)))
                {
                    continue;
                }
                m_List.Items.Add(new Item(candidate, m_Texts.GetText(candidate)));
            }
            m_List.Enabled = this.SelectType == CopyTargetType.Individual;
            base.OnLoad(e);
        }

        protected override void ClickOkButton()
        {
            if (this.SelectedCopyMgrBuList.Count == 0)
            {
                TormetoMessageBox.ShowExclamation(this, "複写先を選んでください。", this.Text);
                // Resetting DialogResult to None keeps the dialog open after the warning.
                this.DialogResult = DialogResult.None;
                return;
            }
            base.ClickOkButton();
        }

        private static bool IsSame(MgrBuCondition x, MgrBuCondition y)
        {
            // Comparing Type as well as Id keeps a division from matching a business with the same
            // Id. A null on either side never matches.
            return x != null && y != null && x.Type == y.Type && x.Id == y.Id;
        }

        private sealed class Item
        {
            public Item(MgrBuCondition mgrBu, string text)
            {
                this.MgrBu = mgrBu;
                this.Text = text;
            }

            public MgrBuCondition MgrBu { get; private set; }

            public string Text { get; private set; }

            /// <summary>
            /// CheckedListBox shows each row through ToString, so this text is what the user sees.
            /// </summary>
            public override string ToString()
            {
                return this.Text;
            }
        }
    }
}
