/*
 * List window titled "予約伝票の登録", built on EntityListForm, whose behavior is delegated to a
 * ListController created in the constructor. The IClientProcess properties only store the values
 * assigned to them. The code search box is limited to short input with the IME off and advanced
 * search hidden. When the window is activated after a client launch, focus is handed to the
 * controller's input form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A1D0
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public class MainForm : EntityListForm, IClientProcess
    {
        /// <summary>プロセスGUID</summary>
        private Guid m_Guid = Guid.Empty;
        /// <summary>プログラムID</summary>
        private string m_ProgramId = string.Empty;
        /// <summary>プロセス実行者ID</summary>
        private string m_CallerId = string.Empty;

        private IClientCallReceiver m_CallReceiver = null;

        private System.ComponentModel.IContainer components;

        public IClientCallReceiver CallReceiver
        {
            get
            {
                return m_CallReceiver;
            }
            set
            {
                m_CallReceiver = value;
            }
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

        public MainForm()
        {
            // Designer layout runs first, so settings such as CodeSearchSupport are already
            // applied before the controller and the search box are configured.
            InitializeComponent();

            Controller = new ListController(this);

            // IME
            InitializeControls();
        }

        /// <summary>コントローラ</summary>
        public ListController Controller
        {
            // The cast requires base.Controller to hold a ListController, and any other controller
            // type makes this getter throw InvalidCastException.
            get { return (ListController)base.Controller; }
            set { base.Controller = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeControls()
        {
            TormetoSearchBox searchBox = this.ToolItemCodeSearch.SearchBox;
            if (searchBox != null)
            {
                // Input is restricted to the NumLatinPeriod flag, at most four characters, IME off
                // and no spaces, and the null check skips all of this when there is no search box.
                searchBox.AllowTextFlags = AllowTextFlags.NumLatinPeriod;
                searchBox.LimitLength = 4;
                searchBox.ImeMode = ImeMode.Off;
                searchBox.DenyChars = new char[] { ' ' };
            }
            //高度検索は利用不可
            this.ToolItemCodeSearch.AdvancedButtonVisible = false;
        }

        protected override bool DetailState
        {
            get
            {
                // Detail actions are enabled only for exactly one selected row, while zero or
                // several selected rows disable them.
                return this.SelectedListEntitiesCount == 1;
            }
        }

        private void MainForm_Activated(object sender, System.EventArgs e) {
            if (this.Controller.ClientInfo == null) {
                return;
            }

            // The input form is activated only when its handle exists, it is not disposed and the
            // controller reports a client launch; otherwise focus stays on this window.
            if (Controller.InputController.InputForm.IsHandleCreated && 
                !Controller.InputController.InputForm.IsDisposed &&
                Controller.IsLaunchedByClient == true) {
                Controller.InputController.InputForm.Activate();
            }
        }

        #region IDisposable メンバ
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelDisplay.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 461);
            this.FunctionBar.Size = new System.Drawing.Size(829, 24);
            // 
            // PanelDisplay
            // 
            this.PanelDisplay.Size = new System.Drawing.Size(829, 0);
            // 
            // LabelDisplay
            // 
            this.LabelDisplay.Size = new System.Drawing.Size(829, 0);
            // 
            // SplitContainer
            // 
            this.SplitContainer.Location = new System.Drawing.Point(0, 71);
            this.SplitContainer.Panel1Collapsed = true;
            this.SplitContainer.Size = new System.Drawing.Size(829, 390);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 512);
            this.CodeSearchSupport = true;
            this.ListItemSettingsSupport = false;
            this.MinimumSize = new System.Drawing.Size(600, 550);
            this.Name = "MainForm";
            this.SearchCode = "";
            this.Text = "予約伝票の登録";
            this.ViewPatternsSupport = false;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.PanelDisplay, 0);
            this.Controls.SetChildIndex(this.SplitContainer, 0);
            this.PanelDisplay.ResumeLayout(false);
            this.SplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
