/*
 * Shows a list dialog, built in code, of the owner's business groups with the current group
 * preselected. On OK it hands the owner's UpdateBuGroup a log-on user carrying the chosen group
 * ID. The owner supplies the caption, the list, the current group and the log-on user.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計部門グループ（事業グループ）の選択画面です。選んだグループをログオンユーザの所属にして、
    /// 画面のコントローラ（<see cref="IBuGroupOwner"/>）に知らせます。
    /// </summary>
    public class AccBuGroupController
    {
        private readonly IBuGroupOwner m_Owner;

        public AccBuGroupController(IBuGroupOwner owner)
        {
            this.m_Owner = owner;
        }

        /// <summary>選択画面を開き、OK ならログオンユーザの会計部門グループを入れ替えます。</summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (TormetoDialog dialog = new TormetoDialog())
            using (ListBox list = new ListBox())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                dialog.Text = this.m_Owner.ClientInfo.Caption;
                dialog.ClientSize = new Size(320, 240);
                list.SetBounds(8, 8, 304, 192);
                list.DisplayMember = "Text";
                foreach (BEBuGroup buGroup in this.m_Owner.BuGroupList)
                {
                    list.Items.Add(new ListItem(buGroup));
                    // A group is preselected only when its Id matches the owner's current group.
                    // With no current group, nothing is selected at first.
                    if (this.m_Owner.BuGroup != null && buGroup.Id == this.m_Owner.BuGroup.Id)
                    {
                        list.SelectedIndex = list.Items.Count - 1;
                    }
                }
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(156, 208, 75, 24);
                cancel.Text = "キャンセル";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(237, 208, 75, 24);
                // The list spans the client width less 8-pixel margins (8 + 304 = 312 of 320), and
                // both buttons end at that same right edge of 312.
                dialog.Controls.AddRange(new Control[] { list, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;

                DialogResult result = dialog.ShowDialog(owner);
                ListItem selected = list.SelectedItem as ListItem;
                if (result == DialogResult.OK && selected != null)
                {
                    // The group ID is set on the object returned by Clone, not on LogOnUser, and
                    // only that object is passed on. Cancel or an empty selection skips the update
                    // but still returns the dialog result.
                    BEAreaUser logOnUser = this.m_Owner.LogOnUser.Clone();
                    logOnUser.BuGroupId = selected.BuGroup.Id;
                    this.m_Owner.UpdateBuGroup(logOnUser);
                }
                return result;
            }
        }

        private class ListItem
        {
            public ListItem(BEBuGroup buGroup)
            {
                this.BuGroup = buGroup;
            }

            public BEBuGroup BuGroup { get; private set; }

            /// <summary>
            /// The list shows items through DisplayMember "Text", so renaming this property would
            /// make the list fall back to the item's default text.
            /// </summary>
            public string Text
            {
                get { return this.BuGroup.Code + " " + this.BuGroup.Name; }
            }
        }
    }
}
