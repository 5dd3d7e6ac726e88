/*
 * Shows the selected area's menu and company state in the launcher, and exposes the logon state
 * that clients read. The manager evaluates the menu items, and each list row keeps its node in
 * Tag, which launching reads back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// ランチャーのデータ領域のメニューと、クライアントに伝えるログオンの状態。
    /// </summary>
    public partial class LauncherHost
    {
        public string LogOnUserId
        {
            // Null until a system logon has succeeded.
            get { return this.Manager.LogOnUser?.UserId; }
        }

        string IClientCallReceiver.LogOnDataArea
        {
            get { return this.Manager.LogOnDataArea?.Name; }
        }

        public DatabaseCollationType Collation
        {
            get { return this.Manager.LogOnDataArea.Collation; }
        }

        /// <summary>
        /// データ領域のメニューと会社の状態を表示し、データ領域の準備完了を通知します。
        /// </summary>
        internal void ShowDataAreaMenu(BECommonDataArea logOnDataArea)
        {
            // The list is rebuilt from scratch on every area selection, so items hidden by the new
            // permissions disappear.
            this.MenuNodes = this.Manager.EvaluateMenu().ToArray();
            m_MenuList.BeginUpdate();
            m_MenuList.Items.Clear();
            foreach (IMenuNode node in this.MenuNodes)
            {
                m_MenuList.Items.Add(new ListViewItem(new[] { this.Manager.GetProgramName(node), node.ProgramId }) { Tag = node });
            }
            m_MenuList.EndUpdate();

            this.CompanyState = this.Manager.CreateCompanyState(logOnDataArea);
            m_CompanyStateLabel.Visible = this.CompanyState.Visible;
            // The label text is the area name, then two spaces, then the state text.
            m_CompanyStateLabel.Text = logOnDataArea.Name + "  " + this.CompanyState.Text;
            m_CompanyStateLabel.ForeColor = this.CompanyState.LabelStyle == CompanyStateLabelStyle.OutOfPeriod ? Color.Red : SystemColors.ControlText;

            // Raised last, after the menu and the label show the new area.
            this.Manager.RaiseDataAreaReady(EventArgs.Empty);
        }


        partial void LaunchSelectedMenuItem()
        {
            if (m_MenuList.SelectedItems.Count == 0)
            {
                return;
            }
            var node = (IMenuNode)m_MenuList.SelectedItems[0].Tag;
            // The caller ID includes the node's program ID; with no selection, nothing is
            // launched.
            this.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = this.Manager.CreateClientCallerId(node.ProgramId) });
        }
    }
}
