/*
 * Collects a salary-data folder path and a split-by-group flag, and hands the real work to the
 * Controller created in the constructor. On load it copies the host-set identity values into
 * Controller.ClientInfo, then runs three Controller bootup steps in order, closing the form at the
 * first failure. Only after all three pass is the saved path restored and m_ProfileLoaded set,
 * which OnClosed checks before saving the path back. Menu, toolbar and function-bar commands all
 * arrive through CommandManager_Command.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.AF80
{
    public partial class MainForm : ClientBase, IClientProcess
    {
        /// <summary>
        /// Set by the host through the public properties below; they reach the controller only when
        /// OnLoad calls SetClientInfo, so values assigned after load are not copied.
        /// </summary>
        string m_CallerId = string.Empty;
        Guid m_Guid = Guid.Empty;
        string m_ProgramId = string.Empty;
        /// <summary>
        /// Stays false if a bootup step closes the form, so OnClosed then skips SaveProfile and
        /// does not overwrite the stored path with one that was never loaded.
        /// </summary>
        bool m_ProfileLoaded = false;

        private IClientCallReceiver m_CallReceiver = null;
        public IClientCallReceiver CallReceiver
        {
            get { return m_CallReceiver; }
            set { m_CallReceiver = value; }
        }
        public string CallerId
        {
            get
            {
                return m_CallerId;
            }
            set
            {
                m_CallerId = value;
            }
        }
        public Guid ClientGuid
        {
            get
            {
                return m_Guid;
            }
            set
            {
                m_Guid = value;
            }
        }
        public string ProgramId
        {
            get
            {
                return m_ProgramId;
            }
            set
            {
                m_ProgramId = value;
            }
        }

        internal Controller Controller { get; private set; }
        internal string SpecifyFolderPath { get { return this.PathSet.PathText; } }
        internal bool IsSplitByGroup { get { return this.CheckBox.Checked; } }

        public MainForm()
        {
            InitializeComponent();
            Controller = new Controller(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad( e );

            SetClientInfo();

            // Each step runs only if the previous one returned true; a failure closes the form and
            // returns before the profile is loaded.
            if (!Controller.SyncCacheBootUpMasters()) { Close(); return; }
            if (!Controller.LoadBootupMaster()) { Close(); return; }
            if (!Controller.ConfirmBootup()) { Close(); return; }

            PathSet.PathText = Controller.LoadProfile();
            m_ProfileLoaded = true;
            PathSet.FolderBrowserDialogDescription = "フォルダを指定してください。";

            // Outside IsSsc mode the group display and the only Setting menu entry are hidden, so
            // the BuGroupChange command cannot be reached from the menu.
            if (Controller.IsSsc)
            {
                this.UpdateBuGroup();
            }
            else
            {
                CalculateInfo.Visible = false;
                SettingMenu.Visible = false;
                SettingItemBuGroupChange.Visible = false;
            }
        }
        private void SetClientInfo()
        {
            Controller.ClientInfo.CallerId = this.m_CallerId;
            Controller.ClientInfo.CallReceiver = this.m_CallReceiver;
            Controller.ClientInfo.ClientGuid = this.m_Guid;
            Controller.ClientInfo.ProgramId = this.m_ProgramId;
        }

        protected override void OnClosed(EventArgs e)
        {
            if (m_ProfileLoaded)
            {
                Controller.SaveProfile(SpecifyFolderPath);
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// Returns true when PathSet.CheckPath reports Ok; otherwise it moves focus to the path box
        /// and shows the check's error message, captioned with the client caption.
        /// </summary>
        internal bool ValidateFilePath()
        {
            BaseFramework.BusinessResult result = PathSet.CheckPath();
            if (result.Status == BaseFramework.BusinessStatus.Ok)
            {
                return true;
            }
            PathSet.Focus();
            UITools.TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, this.Controller.ClientInfo.Caption);
            return false;
        }
        /// <summary>
        /// Execute is wired to four items (command item, File menu, toolbar button, function key),
        /// so all four are switched together to keep them in step.
        /// </summary>
        internal void SwitchExecuteButtonEnabled(bool enabled)
        {
            this.CommandItemExecute.Enabled = enabled;
            this.FileItemRun.Enabled = enabled;
            this.ToolItemRun.Enabled = enabled;
            this.FunctionCommandExecute.Enabled = enabled;
        }

        /// <summary>
        /// Looks up the logged-on user's entry in MgrList by MgrId and writes the resulting group
        /// text into slot 0 of CalculateInfo.
        /// </summary>
        public void UpdateBuGroup()
        {
            var login_mgr = this.Controller.MgrList.Find(mgr => mgr.Id == this.Controller.LogOnUser.MgrId);
            this.CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(login_mgr, this.Controller.BuGroup));
        }

        /// <summary>
        /// Command names not matched here do nothing; BuGroupChange is matched by item reference
        /// rather than by its name.
        /// </summary>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            if (e.CommandItem.CommandName == "Execute")
            {
                Controller.OnExecute();
            }
            else if (e.CommandItem.CommandName == "Close")
            {
                Close();
            }
            else if (e.CommandItem.CommandName == "Reference")
            {
                PathSet.PerformClick();
            }
            else if (e.CommandItem.CommandName == "Menu")
            {
                this.Controller.ClientInfo.ActivateLauncherMenu();
            }
            else if (e.CommandItem == this.CommandItemBuGroupChange)
            {
                this.Controller.ShowBuGroupSettingDialog();
            }
        }
    }
}
