/*
 * Provides the Execute command, the Shift+F7 zoom key, switches for zoom and output-settings
 * visibility, the condition-panel title and the screen key. The zoom command and the title label
 * are built on first use and then reused, so their fields stay null until a getter or setter
 * touches them. The visibility properties act on commands in FunctionBar, so they rely on the
 * constructor having registered those keys.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 照会画面のコマンド（拡大、出力設定の表示）、画面に出すタイトル、帳票の画面の固有キーです。
    /// </summary>
    public partial class PelrinixReportViewFormBase
    {
        private TormetoCommandItem m_CommandExecute;
        private TormetoFunctionCommand m_FunctionZoom;
        private System.Windows.Forms.Label m_TitleLabel;

        /// <summary>「実行」のコマンド（使わない画面が隠します）</summary>
        protected TormetoCommandItem CommandExecute
        {
            // Created on first read and cached; it is not placed on any bar here.
            get { return this.m_CommandExecute ?? (this.m_CommandExecute = new TormetoCommandItem() { CommandName = "Execute" }); }
        }

        /// <summary>「拡大」のファンクションキー（選んだ行の元の伝票などを開きます）</summary>
        protected TormetoFunctionCommand FunctionZoom
        {
            get
            {
                if (this.m_FunctionZoom == null)
                {
                    // Starts hidden so screens without zoom show nothing until ZoomVisible is set;
                    // even reading ZoomVisible creates and registers it.
                    this.m_FunctionZoom = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F7, ModifierKeys = FunctionModifierKeys.Shift, Text = "拡大", Visible = false };
                    this.m_FunctionZoom.Click += (sender, e) =>
                    {
                        // Clicking uses the same GetZoomEnabled check as a double-click and passes
                        // the selected row index (SelectedArea.Y).
                        if (this.GetZoomEnabled())
                        {
                            this.ExecuteZoom(this.PelrinixInquiryTable.ViewMain.SelectedArea.Y);
                        }
                    };
                    this.FunctionBar.Commands.Add(this.m_FunctionZoom);
                }
                return this.m_FunctionZoom;
            }
        }

        /// <summary>「拡大」を使う画面なら true</summary>
        [DefaultValue(false)]
        public bool ZoomVisible
        {
            get { return this.FunctionZoom.Visible; }
            set { this.FunctionZoom.Visible = value; }
        }

        /// <summary>「出力設定」を表示するなら true（出力項目の選択画面がある帳票の画面が表示します）</summary>
        [DefaultValue(false)]
        public bool OutputSettingsVisible
        {
            // Looks up the F6 command, which the constructor adds before it first sets this
            // property to false.
            get { return this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F6).Visible; }
            set { this.FunctionBar.Commands.Find(command => command.FunctionKey == FunctionKey.F6).Visible = value; }
        }

        /// <summary>条件欄に出すタイトル（印刷条件の名前）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TitleString
        {
            // Empty until the first set, because the label only exists after that.
            get { return this.m_TitleLabel != null ? this.m_TitleLabel.Text : string.Empty; }
            set
            {
                if (this.m_TitleLabel == null)
                {
                    // Any set, even null, creates the bold label at (8, 4) in panel2 once; later
                    // sets only change its text, and null becomes an empty string.
                    this.m_TitleLabel = new System.Windows.Forms.Label() { AutoSize = true, Location = new Point(8, 4), Font = new Font(this.Font, FontStyle.Bold) };
                    this.panel2.Controls.Add(this.m_TitleLabel);
                }
                this.m_TitleLabel.Text = value ?? string.Empty;
            }
        }

        /// <summary>選んだ行だけで計算し直す画面なら true</summary>
        [DefaultValue(false)]
        public bool IsCalcWithSelected { get; set; }

        /// <summary>画面の固有キー（入力支援・フォームなどの場所を覚える名前。プログラムID）</summary>
        protected string Key
        {
            get { return this.ProgramId; }
        }
    }
}
