/*
 * Shows business groups as one list, each labeled with its accounting division's name, and returns
 * the group the user confirms. Rows are added in the same order as the buGroups list, so a row
 * index is also an index into m_BuGroups, and SelectedBuGroup relies on this in both directions.
 * OK and a double-click both go through Accept, which keeps the dialog open until a row is chosen.
 * Cancel closes the dialog through the form's CancelButton.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 利用者が使う事業グループを選ぶダイアログです。事業グループを「会計区分 事業グループ」の一覧で示し、
    /// OK で選んだ事業グループ（SelectedBuGroup）を返します。
    /// </summary>
    public class AccBuGroupSettingDialog : Form
    {
        private readonly List<BEMgr> m_Mgrs;
        private readonly List<BEBuGroup> m_BuGroups;
        private readonly ListBox m_ListBox;

        /// <summary>作成します。</summary>
        /// <param name="clientInfo">呼び出した画面</param>
        /// <param name="comp">法人</param>
        /// <param name="areaUser">利用者</param>
        /// <param name="mgrs">会計区分</param>
        /// <param name="buGroups">事業グループ</param>
        public AccBuGroupSettingDialog(IClientProcess clientInfo, BEComp comp, BEAreaUser areaUser, List<BEMgr> mgrs, List<BEBuGroup> buGroups)
        {
            // Null inputs become empty lists, so the list box and the lookups below work with no
            // rows instead of throwing.
            m_Mgrs = mgrs ?? new List<BEMgr>();
            m_BuGroups = buGroups ?? new List<BEBuGroup>();
            this.Text = "使用する事業グループの設定";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 300);
            m_ListBox = new ListBox { Location = new Point(12, 12), Size = new Size(336, 240), IntegralHeight = false };
            m_ListBox.Items.AddRange(m_BuGroups.Select(this.GetDisplayText).ToArray<object>());
            m_ListBox.DoubleClick += (sender, e) => this.Accept();
            var ok = new Button { Text = "OK", Location = new Point(192, 262), Size = new Size(75, 26) };
            ok.Click += (sender, e) => this.Accept();
            var cancel = new Button { Text = "キャンセル", Location = new Point(273, 262), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { m_ListBox, ok, cancel });
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        /// <summary>選んだ事業グループ（開く前に設定すると初めに選ばれます）</summary>
        public BEBuGroup SelectedBuGroup
        {
            get
            {
                int index = m_ListBox.SelectedIndex;
                // Index -1 means nothing is selected and maps to null. Any other index reads the
                // group at the same position.
                return index < 0 ? null : m_BuGroups[index];
            }
            set
            {
                // This matches by Id, not by reference. If no group has that Id, FindIndex returns
                // -1 and the selection is cleared.
                m_ListBox.SelectedIndex = value == null ? -1 : m_BuGroups.FindIndex(buGroup => buGroup.Id == value.Id);
            }
        }

        private string GetDisplayText(BEBuGroup buGroup)
        {
            BEMgr mgr = m_Mgrs.FirstOrDefault(item => item.Id == buGroup.MgrId);
            // Example: a division named A and a group named B give "A B". A group whose MgrId
            // matches no division shows just "B".
            return (mgr == null ? string.Empty : mgr.Name + " ") + buGroup.Name;
        }

        private void Accept()
        {
            if (this.SelectedBuGroup == null)
            {
                MessageBox.Show(this, "事業グループを選んでください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Setting DialogResult closes a modal dialog. Without a selection the dialog stays
            // open and shows a warning.
            this.DialogResult = DialogResult.OK;
        }
    }
}
