/*
 * Shows the journals stored by an allocation run as a read-only list, with one group per
 * allocation source headed by that source's Kmk code and name. The constructor checks its
 * arguments, decides once whether a Bu column is shown, and places a label, the list and a check
 * box. OnLoad restores the check box from JournalProfile and then builds the columns and fills the
 * rows, so the list is empty until the dialog loads. OnClosed writes the check box back only when
 * the dialog closed with OK, and callers read Checked and ResultRows afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦伝票を登録・更新した結果（配賦元ごとに、作った伝票の会計区分・事業と伝票番号）を示すダイアログです。
    /// 「登録した伝票を確認する」にチェックして OK なら、呼び出し側が伝票の一覧を開きます。チェックの状態は次の表示に引き継ぎます。
    /// </summary>
    public class AllocationResultDialog : TormetoDialog
    {
        private readonly ListView m_ListView = new ListView();
        private readonly CheckBox m_CheckBoxConfirmationResult = new CheckBox();
        private readonly Label m_GuideLabel = new Label();
        private readonly List<BEInputAllocation> m_Allocations;
        private readonly JournalMasters m_Masters;
        private readonly IClientProcess m_ClientInfo;
        /// <summary>
        /// Fixed at construction and true only when the company's BuManageMode is not NotManage and
        /// at least one allocation splits by Bu. If every allocation splits another way, it is
        /// false, so no Bu column appears and Bu ids are ignored when duplicate rows are merged.
        /// </summary>
        private readonly bool m_UseBu;

        /// <param name="allocations">登録・更新した配賦伝票</param>
        /// <param name="masters">会計区分・事業・科目の名前を引くマスタ</param>
        /// <param name="comp">会社（事業を管理するか）</param>
        /// <param name="clientInfo">処理の情報（チェックの状態の保存先）</param>
        public AllocationResultDialog(List<BEInputAllocation> allocations, JournalMasters masters, BEComp comp, IClientProcess clientInfo)
        {
            if (allocations == null || masters == null || comp == null || clientInfo == null)
            {
                // Names the first null argument in parameter order, so with both masters and comp
                // null the exception reports masters.
                throw new ArgumentNullException(allocations == null ? "allocations" : masters == null ? "masters" : comp == null ? "comp" : "clientInfo");
            }
            m_Allocations = allocations;
            m_Masters = masters;
            m_ClientInfo = clientInfo;
            m_UseBu = comp.BuManageMode != BuManageMode.NotManage && allocations.Any(item => item.AllocationSplitMode == AllocationSplitMode.Bu);

            this.Text = "配賦伝票の登録結果";
            this.ClientSize = new Size(480, 320);
            this.CancelVisible = false;
            m_GuideLabel.Text = "次の伝票を登録しました。";
            m_GuideLabel.AutoSize = true;
            m_GuideLabel.Location = new Point(12, 12);
            m_ListView.View = View.Details;
            m_ListView.FullRowSelect = true;
            m_ListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_ListView.Location = new Point(12, 34);
            m_ListView.Size = new Size(456, 200);
            // Anchoring all four sides lets the list grow with the dialog, while the bottom-left
            // anchored check box stays below it.
            m_ListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_ListView.Name = "ListViewResult";
            m_CheckBoxConfirmationResult.Text = "登録した伝票を確認する(&C)";
            m_CheckBoxConfirmationResult.AutoSize = true;
            m_CheckBoxConfirmationResult.Location = new Point(12, 242);
            m_CheckBoxConfirmationResult.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_CheckBoxConfirmationResult.Name = "CheckBoxConfirmationResult";
            this.Controls.AddRange(new Control[] { m_GuideLabel, m_ListView, m_CheckBoxConfirmationResult });
        }

        /// <summary>「登録した伝票を確認する」にチェックしたか</summary>
        public bool Checked
        {
            get { return m_CheckBoxConfirmationResult.Checked; }
        }

        /// <summary>一覧に出した行（会計区分、事業（管理するとき）、伝票番号の文字）</summary>
        public IEnumerable<string[]> ResultRows
        {
            // Reads the current rows back in display order, one string per column: two strings
            // each without Bu, three with Bu. The query is lazy and yields nothing before OnLoad
            // has filled the list.
            get { return m_ListView.Items.Cast<ListViewItem>().Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray()); }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The saved choice is loaded on every load, so any state set on the check box before
            // showing is replaced.
            m_CheckBoxConfirmationResult.Checked = JournalProfile.GetCheckInputSlip(m_ClientInfo);
            base.OnLoad(e);
            // The column order must match the arrays built in CreateItem, which are Mgr then
            // journal number, with Bu between them only when m_UseBu is true.
            m_ListView.Columns.Add(TermTool.会計区分, 160);
            if (m_UseBu)
            {
                m_ListView.Columns.Add(TermTool.事業, 160);
            }
            m_ListView.Columns.Add("伝票番号", 80, HorizontalAlignment.Right);
            foreach (BEInputAllocation allocation in m_Allocations)
            {
                var group = new ListViewGroup(this.CreateSourceText(allocation));
                m_ListView.Groups.Add(group);
                // Keys are reset for each allocation, so the same Mgr/Bu pair can appear under
                // different groups but only once in a group, keeping the journal number of its
                // first data row.
                var keys = new HashSet<Tuple<int, int>>();
                foreach (BEInputSlipAllocationData data in allocation.DataList ?? new List<BEInputSlipAllocationData>())
                {
                    // With Bu in use, data rows (Mgr 1, Bu 5) and (Mgr 1, Bu 6) give two rows;
                    // without Bu, both map to key (1, 0) and only the first is listed.
                    if (keys.Add(Tuple.Create(data.MgrId, m_UseBu ? data.BuId : 0)))
                    {
                        m_ListView.Items.Add(this.CreateItem(data.MgrId, data.BuId, data.JournalNumber, group));
                    }
                }
            }
            // Focus goes to the check box so it can be toggled from the keyboard right away.
            m_CheckBoxConfirmationResult.Select();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Any result other than OK leaves the saved choice unchanged.
            if (this.DialogResult == DialogResult.OK)
            {
                JournalProfile.SetCheckInputSlip(m_ClientInfo, m_CheckBoxConfirmationResult.Checked);
            }
            base.OnClosed(e);
        }

        /// <summary>配賦元の科目（コードと名前）の見出しです。</summary>
        private string CreateSourceText(BEInputAllocation allocation)
        {
            BEKmk kmk = m_Masters.GetKmk(allocation.KmkId, true);
            // A Kmk missing from the masters gives a heading with only the prefix.
            return "配賦元科目：" + (kmk == null ? string.Empty : kmk.Code + " " + kmk.Name);
        }

        /// <summary>
        /// Builds one row from master lookups; a Mgr or Bu missing from the masters shows as empty
        /// text, and the journal number is formatted with plain ToString.
        /// </summary>
        private ListViewItem CreateItem(int mgrId, int buId, int journalNumber, ListViewGroup group)
        {
            BEMgr mgr = m_Masters.GetMgr(mgrId);
            string mgrText = mgr == null ? string.Empty : mgr.Code + " " + mgr.Name;
            if (!m_UseBu)
            {
                return new ListViewItem(new[] { mgrText, journalNumber.ToString() }, group);
            }
            BEBu bu = m_Masters.GetBu(buId, true);
            string buText = bu == null ? string.Empty : bu.Code + " " + bu.Name;
            return new ListViewItem(new[] { mgrText, buText, journalNumber.ToString() }, group);
        }
    }
}
