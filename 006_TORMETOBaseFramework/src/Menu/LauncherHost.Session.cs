/*
 * Builds the launcher's logon strip and drives the logon sequence: user and password first, then
 * choosing or creating a data area. The controls after the logon fields start disabled and are
 * enabled as each step succeeds. The Enter key moves from the logon button to the select button
 * once areas exist. Each action calls the manager, shows a TormetoException or a business error in
 * a message box, and reports that failure through its return value.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// ランチャーのログオン欄（ユーザー、パスワード、データ領域）。
    /// </summary>
    public partial class LauncherHost
    {
        private readonly TextBox m_UserIdBox = new TextBox { Width = 100 };
        private readonly TextBox m_PasswordBox = new TextBox { Width = 100, UseSystemPasswordChar = true };
        private readonly Button m_LogOnButton = new Button { Text = "ログオン", AutoSize = true };
        /// <summary>
        /// The area controls stay disabled until a logon has filled the list.
        /// </summary>
        private readonly ComboBox m_DataAreaBox = new ComboBox { Width = 160, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
        private readonly Button m_SelectButton = new Button { Text = "選択", AutoSize = true, Enabled = false };
        private readonly TextBox m_CompanyNameBox = new TextBox { Width = 160, Enabled = false };
        private readonly Button m_CreateButton = new Button { Text = "作成", AutoSize = true, Enabled = false };

        partial void InitializeLogOnPanel()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true };
            panel.Controls.Add(new Label { Text = "ユーザー", AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(m_UserIdBox);
            panel.Controls.Add(new Label { Text = "パスワード", AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(m_PasswordBox);
            panel.Controls.Add(m_LogOnButton);
            panel.Controls.Add(new Label { Text = "データ領域", AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(m_DataAreaBox);
            panel.Controls.Add(m_SelectButton);
            panel.Controls.Add(new Label { Text = "会社名", AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(m_CompanyNameBox);
            panel.Controls.Add(m_CreateButton);
            this.Controls.Add(panel);
            // Enter starts the logon until FillDataAreaBox moves it to the select button.
            this.AcceptButton = m_LogOnButton;

            // The handlers pass the current texts, and m_DataAreaBox.Text is the selected area
            // name.
            m_LogOnButton.Click += (sender, e) => this.LogOn(m_UserIdBox.Text, m_PasswordBox.Text);
            m_SelectButton.Click += (sender, e) => this.SelectDataArea(m_DataAreaBox.Text);
            m_CreateButton.Click += (sender, e) => this.CreateDataArea(m_CompanyNameBox.Text);
        }

        /// <summary>ユーザーをシステム領域にログオンさせ、選択できるデータ領域を表示します。</summary>
        public bool LogOn(string userId, string password)
        {
            BusinessResult result;
            try
            {
                result = this.Manager.LogOnSystem(userId, password);
            }
            catch (TormetoException ex)
            {
                this.ShowFrameworkException(ex);
                return false;
            }
            if (result.Status != BusinessStatus.Success)
            {
                this.ShowBusinessError(result);
                return false;
            }
            // Index 0 selects the first area when the list is not empty.
            this.FillDataAreaBox(0);
            // After logon the logon fields are locked and creating a company becomes possible;
            // nothing in this class enables the logon fields again.
            m_UserIdBox.Enabled = m_PasswordBox.Enabled = m_LogOnButton.Enabled = false;
            m_CompanyNameBox.Enabled = m_CreateButton.Enabled = true;
            return true;
        }

        /// <summary>選択できるデータ領域を表示し、index のものを選びます。</summary>
        private void FillDataAreaBox(int index)
        {
            m_DataAreaBox.Items.Clear();
            foreach (BECommonDataArea area in this.Manager.AvailableDataAreas)
            {
                m_DataAreaBox.Items.Add(area.Name);
            }
            // With no areas, the box and the select button stay disabled and nothing is selected.
            m_DataAreaBox.Enabled = m_SelectButton.Enabled = m_DataAreaBox.Items.Count > 0;
            if (m_DataAreaBox.Items.Count > 0)
            {
                m_DataAreaBox.SelectedIndex = index;
                this.AcceptButton = m_SelectButton;
            }
        }

        /// <summary>会社名のデータ領域を作成し、選択できるデータ領域に加えて選びます。作成したデータ領域名を返します（失敗したときは null）。</summary>
        public string CreateDataArea(string companyName)
        {
            BusinessEntityResult<BECommonDataArea> result;
            try
            {
                result = this.Manager.CreateDataArea(companyName);
            }
            catch (TormetoException ex)
            {
                this.ShowFrameworkException(ex);
                return null;
            }
            if (result.Status != BusinessStatus.Success)
            {
                this.ShowBusinessError(result);
                return null;
            }
            // The manager appended the new area, so the last index selects it.
            this.FillDataAreaBox(this.Manager.AvailableDataAreas.Count - 1);
            m_CompanyNameBox.Clear();
            // Returns the Name of the completed area, not the company name that was entered.
            return result.Target.Name;
        }

        /// <summary>データ領域を選択して、そのメニューを表示します。</summary>
        public bool SelectDataArea(string dataArea)
        {
            try
            {
                // dialogRefresh is true when an area was already selected, which means the user is
                // switching areas.
                return this.Manager.SelectDataArea(dataArea, this.Manager.LogOnDataArea != null);
            }
            catch (TormetoException ex)
            {
                this.ShowFrameworkException(ex);
                return false;
            }
        }

        /// <summary>フレームワークの例外のメッセージ（内側の例外のものも）を表示します。ランチャーは開いたままです。</summary>
        private void ShowFrameworkException(TormetoException ex)
        {
            string message = ex.Message;
            // The messages of all nested inner exceptions are appended, one per line.
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                message += Environment.NewLine + inner.Message;
            }
            MessageBox.Show(this, message, this.Manager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
