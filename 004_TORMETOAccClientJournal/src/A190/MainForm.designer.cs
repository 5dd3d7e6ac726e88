using System;
using System.Windows.Forms;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A190
{
    #region クラス:メインフォーム
    /// <summary>
    /// 自動仕訳マスタメインフォーム
    /// </summary>
    public class MainForm : EntityListForm, TORMETO.BaseFramework.IClientProcess
    {
        #region メンバ変数
        /// <summary>
        /// 起動側通信用コールバック
        /// </summary>
        private TORMETO.BaseFramework.IClientCallReceiver m_CallReceiver = null;

        /// <summary>
        /// ガイドGUID
        /// </summary>
        private System.Guid m_Guid = Guid.Empty;

        /// <summary>
        /// プログラムID
        /// </summary>
        private string m_ProgramId = string.Empty;

        /// <summary>
        /// 呼出元ID
        /// </summary>
        private string m_CallerId = string.Empty;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
            : base()
        {
            InitializeComponent();

            Controller = new ListController(this);

            this.InitializeControls();
        }

        #endregion

        #region プロパティ

        public TORMETO.BaseFramework.IClientCallReceiver CallReceiver
        {
            get { return this.m_CallReceiver; }
            set { this.m_CallReceiver = value; }
        }

        public string CallerId
        {
            get { return m_CallerId; }
            set { m_CallerId = value; }
        }

        public Guid ClientGuid
        {
            get { return this.m_Guid; }
            set { this.m_Guid = value; }
        }

        public string ProgramId
        {
            get { return m_ProgramId; }
            set { m_ProgramId = value; }
        }

        /// <summary>
        /// 制御部
        /// </summary>
        public new ListController Controller
        {
            get { return (ListController)base.Controller; }
            set { base.Controller = value; }
        }

        /// <summary>
        /// 詳細表示状態
        /// </summary>
        protected override bool DetailState { get { return this.SelectedListEntitiesCount == 1; } }

        #endregion

        /// <summary>
        /// 検索ボックスの初期化
        /// </summary>
        private void InitializeControls()
        {
            TORMETO.Controls.TormetoSearchBox searchBox = this.ToolItemCodeSearch.SearchBox;

            if (searchBox != null)
            {
                searchBox.AllowTextFlags = TORMETO.Controls.AllowTextFlags.HalfNumber;
                searchBox.LimitLength = 4;
                searchBox.ImeMode = ImeMode.Off;
                searchBox.DenyChars = new char[] { ' ' };
            }

            this.ToolItemCodeSearch.AdvancedButtonVisible = false;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナサポートに必要なメソッドです。ここの内容を、コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelDisplay.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.SuspendLayout();

            this.FunctionBar.Location = new System.Drawing.Point(0, 461);
            this.FunctionBar.Size = new System.Drawing.Size(784, 24);
            this.PanelDisplay.Size = new System.Drawing.Size(784, 0);
            this.LabelDisplay.Size = new System.Drawing.Size(784, 0);
            this.SplitContainer.Location = new System.Drawing.Point(0, 71);
            this.SplitContainer.Panel1Collapsed = true;
            this.SplitContainer.Size = new System.Drawing.Size(784, 390);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.CodeSearchSupport = true;
            this.ListItemSettingsSupport = false;
            this.MinimumSize = new System.Drawing.Size(600, 550);
            this.Name = "MainForm";
            this.SearchCode = "";
            this.Text = "自動仕訳の登録";
            this.ViewPatternsSupport = false;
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
    #endregion
}
