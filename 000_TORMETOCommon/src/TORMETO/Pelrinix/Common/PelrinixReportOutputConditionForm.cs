/*
 * Builds a report's condition window in code: an output-target header, six "output details" check
 * boxes, the output range, buttons, and an F9/F10/F12 function bar. On load it asks
 * ReportController to load the print condition, lets subclasses add controls, and then copies the
 * condition into the controls. Execute or Preview validates the values, copies the controls back
 * into the condition and calls ShowOutputConditionDialog with the chosen target. When the window
 * closes, the controller's Closing decides whether it may close. Subclasses customise the window
 * through the virtual hooks and visibility properties, and the loaded condition can only narrow
 * what they set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 照会画面を持たない帳票のメイン画面（条件指示画面）の基本クラスです。ランチャーから起動され、
    /// 印刷条件と出力先を指示させて、「実行」で帳票を出力します。閉じるときに印刷条件を保存します。
    /// </summary>
    public partial class PelrinixReportOutputConditionForm : Form, IClientProcess
    {
        #region 画面部品

        /// <summary>出力先</summary>
        protected OutputMethodHeader OutputHeader;

        /// <summary>出力する項目</summary>
        protected TormetoMultiCheckBox CheckOutputDetails;

        /// <summary>出力範囲</summary>
        protected PelrinixMultiOutputRange BaseMultiOutputRange;

        /// <summary>実行ボタン</summary>
        protected TormetoButton ButtonOK;

        /// <summary>閉じるボタン</summary>
        protected TormetoButton ButtonCancel;

        /// <summary>ヘルプボタン</summary>
        protected TormetoButton ButtonHelp;

        /// <summary>印刷設定ボタン</summary>
        protected TormetoButton ButtonPrintSettings;

        /// <summary>色設定ボタン</summary>
        protected TormetoButton ButtonColorSetting;

        /// <summary>ファンクションバー</summary>
        protected TormetoFunctionBar FunctionBar;

        /// <summary>コマンド（実行・プレビュー・閉じる）</summary>
        protected TormetoCommandManager CommandManager;

        /// <summary>出力先：印刷</summary>
        protected OutputMethod OutputMethodPrinter;

        /// <summary>出力先：プレビュー</summary>
        protected OutputMethod OutputMethodPreviewDialog;

        /// <summary>出力先：PDF ファイル</summary>
        protected OutputMethod OutputMethodPdfFile;

        /// <summary>出力先：テキストファイル</summary>
        protected OutputMethod OutputMethodTextFile;

        /// <summary>出力先：Excel ファイル</summary>
        protected OutputMethod OutputMethodExcelFile;

        /// <summary>
        /// The Execute item is shared by the OK button and F9, and the Preview item is used by F10;
        /// CommandManager_Command tells them apart by CommandName.
        /// </summary>
        private readonly TormetoCommandItem m_CommandExecute = new TormetoCommandItem() { CommandName = "Execute" };
        private readonly TormetoCommandItem m_CommandPreview = new TormetoCommandItem() { CommandName = "Preview" };
        /// <summary>
        /// The status bar holds a single label; Spring makes the label take the bar's free width,
        /// and StatusMessage reads and writes its text.
        /// </summary>
        private readonly StatusStrip m_StatusBar = new StatusStrip();
        private readonly ToolStripStatusLabel m_StatusLabel = new ToolStripStatusLabel() { Spring = true, TextAlign = ContentAlignment.MiddleLeft };

        /// <summary>出力する項目の値（OtherOutputCondition の項目）</summary>
        private const string DetailTabular = "IsTabular";
        /// <summary>
        /// These strings are the Value of each check box item; IndexOfDetail searches for them, so
        /// the properties below do not depend on the order of the items.
        /// </summary>
        private const string DetailPageNum = "IsPageNum";
        private const string DetailOutputDate = "IsOutputDate";
        private const string DetailOutputUser = "IsOutputUser";
        private const string DetailKomokuName = "IsKomokuName";
        private const string DetailOutputTotalRow = "IsOutputTotalRow";

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public PelrinixReportOutputConditionForm()
        {
            // Each target has its own OutputMethod field, so the visibility properties and
            // InitializeFormItemValues can show or hide each target on its own.
            this.OutputMethodPrinter = new OutputMethod() { Type = OutputMethodType.Printer };
            this.OutputMethodPreviewDialog = new OutputMethod() { Type = OutputMethodType.PreviewDialog };
            this.OutputMethodPdfFile = new OutputMethod() { Type = OutputMethodType.PdfFile };
            this.OutputMethodTextFile = new OutputMethod() { Type = OutputMethodType.TextFile };
            this.OutputMethodExcelFile = new OutputMethod() { Type = OutputMethodType.ExcelFile };
            this.OutputHeader = new OutputMethodHeader() { Name = "OutputHeader", Location = new Point(12, 12) };
            // The header lists the targets in this order: printer, preview, PDF, text, Excel.
            this.OutputHeader.OutputMethods.AddRange(new[] { this.OutputMethodPrinter, this.OutputMethodPreviewDialog, this.OutputMethodPdfFile, this.OutputMethodTextFile, this.OutputMethodExcelFile });
            // Changing the target calls the overridable OnOutputMethodChanged, which updates the
            // print settings button.
            this.OutputHeader.OutputMethodChanged += (sender, e) => this.OnOutputMethodChanged(e);

            // The six items are added in this order, so with the current list DetailTabular sits
            // at index 0 and DetailOutputTotalRow at index 5.
            this.CheckOutputDetails = new TormetoMultiCheckBox() { Name = "CheckOutputDetails", Text = "出力する項目", LabeledLineVisible = true, FixColumnCount = 4 };
            this.CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item(DetailTabular, "表形式"));
            this.CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item(DetailPageNum, "頁"));
            this.CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item(DetailOutputDate, "出力日"));
            this.CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item(DetailOutputUser, "出力者"));
            this.CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item(DetailKomokuName, "明細名"));
            this.CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item(DetailOutputTotalRow, "出力件数合計行"));

            this.BaseMultiOutputRange = new PelrinixMultiOutputRange() { Name = "BaseMultiOutputRange" };
            this.ButtonOK = new TormetoButton() { Name = "ButtonOK", Text = "実行(&X)", Size = new Size(96, 27) };
            this.ButtonCancel = new TormetoButton() { Name = "ButtonCancel", Text = "閉じる", Size = new Size(96, 27) };
            // The help button is created hidden and gets no Click handler here.
            this.ButtonHelp = new TormetoButton() { Name = "ButtonHelp", Text = "ヘルプ(&H)", Size = new Size(96, 27), Visible = false };
            this.ButtonPrintSettings = new TormetoButton() { Name = "ButtonPrintSettings", Text = "印刷設定(&S)...", Size = new Size(120, 27) };
            this.ButtonColorSetting = new TormetoButton() { Name = "ButtonColorSetting", Text = "色設定(&C)...", Size = new Size(120, 27) };
            // Closing through this button or through F12 goes through OnFormClosing, so the
            // controller still gets its Closing call.
            this.ButtonCancel.Click += (sender, e) => this.Close();
            this.ButtonColorSetting.Click += (sender, e) => this.OnClickButtonColorSetting();
            this.ButtonPrintSettings.Click += (sender, e) => this.OnClickButtonPrintSettings();

            this.FunctionBar = new TormetoFunctionBar() { Name = "FunctionBar", Dock = DockStyle.Bottom };
            TormetoFunctionCommand f9 = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F9, Text = "実行" };
            TormetoFunctionCommand f10 = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F10, Text = "プレビュー" };
            TormetoFunctionCommand f12 = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F12, Text = "閉じる" };
            // F12 is wired straight to Close, while F9 and F10 have no Click handler and act only
            // through the command items assigned below.
            f12.Click += (sender, e) => this.Close();
            this.FunctionBar.Commands.AddRange(new[] { f9, f10, f12 });

            this.CommandManager = new TormetoCommandManager();
            this.CommandManager.Command += this.CommandManager_Command;
            // ButtonOK and F9 share one command item, so both run the same Execute path; hiding
            // ButtonOK with ButtonOKVisible leaves F9 working.
            this.CommandManager.SetCommandItem(this.ButtonOK, this.m_CommandExecute);
            this.CommandManager.SetCommandItem(f9, this.m_CommandExecute);
            this.CommandManager.SetCommandItem(f10, this.m_CommandPreview);

            this.m_StatusBar.Items.Add(this.m_StatusLabel);
            // Layout is suspended while the controls are added and is resumed without forcing an
            // immediate layout pass.
            this.SuspendLayout();
            this.Controls.Add(this.OutputHeader);
            this.Controls.Add(this.CheckOutputDetails);
            this.Controls.Add(this.BaseMultiOutputRange);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonHelp);
            this.Controls.Add(this.ButtonPrintSettings);
            this.Controls.Add(this.ButtonColorSetting);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.m_StatusBar);
            // KeyPreview makes the form receive key events before the focused control does.
            this.KeyPreview = true;
            this.ResumeLayout(false);
        }

        #endregion

        #region IClientProcess

        /// <summary>起動のGUID</summary>
        public Guid ClientGuid { get; set; }

        /// <summary>プログラムID</summary>
        public string ProgramId { get; set; }

        /// <summary>呼び出しの受け手（ランチャー）</summary>
        public IClientCallReceiver CallReceiver { get; set; }

        /// <summary>呼出元ID</summary>
        public string CallerId { get; set; }

        #endregion

        #region プロパティ

        /// <summary>帳票のコントローラー</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPelrinixReportController ReportController { get; set; }

        /// <summary>帳票のコントローラーの出力条件</summary>
        private OutputConditionEx OutputCondition
        {
            get
            {
                // The as cast gives null when ReportController is null or does not implement
                // IPelrinixOutputConditionController; every caller in this class treats that null
                // as "no output condition" and skips its work.
                IPelrinixOutputConditionController controller = this.ReportController as IPelrinixOutputConditionController;
                return controller != null ? controller.OutputCondition : null;
            }
        }

        /// <summary>状態バーのメッセージ</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string StatusMessage
        {
            get { return this.m_StatusLabel.Text; }
            set { this.m_StatusLabel.Text = value; }
        }

        /// <summary>テキストファイルへの出力を選べるなら true</summary>
        public bool TextFileVisible
        {
            get { return this.OutputMethodTextFile.Visible; }
            set { this.OutputMethodTextFile.Visible = value; }
        }

        /// <summary>Excel ファイルへの出力を選べるなら true</summary>
        public bool ExcelVisible
        {
            get { return this.OutputMethodExcelFile.Visible; }
            set { this.OutputMethodExcelFile.Visible = value; }
        }

        /// <summary>プレビューを選べるなら true</summary>
        public bool PreviewVisible
        {
            get { return this.OutputMethodPreviewDialog.Visible; }
            // Hiding preview also sets Visible on the Preview command item, which is the item F10
            // is bound to.
            set { this.OutputMethodPreviewDialog.Visible = value; this.m_CommandPreview.Visible = value; }
        }

        /// <summary>参照（F4）を使う画面なら true</summary>
        public bool ReferVisible { get; set; }

        /// <summary>実行ボタンを表示するなら true（ファンクションバーの実行は残ります）</summary>
        public bool ButtonOKVisible
        {
            get { return this.ButtonOK.Visible; }
            set { this.ButtonOK.Visible = value; }
        }

        /// <summary>印刷設定ボタンを表示するなら true</summary>
        public bool ButtonPrintSettingsVisible
        {
            get { return this.ButtonPrintSettings.Visible; }
            set { this.ButtonPrintSettings.Visible = value; }
        }

        /// <summary>色設定ボタンを表示するなら true</summary>
        public bool ButtonColorSettingVisible
        {
            get { return this.ButtonColorSetting.Visible; }
            set { this.ButtonColorSetting.Visible = value; }
        }

        /// <summary>出力範囲を表示するなら true</summary>
        public bool OutputRangeVisible
        {
            get { return this.BaseMultiOutputRange.Visible; }
            set { this.BaseMultiOutputRange.Visible = value; }
        }

        /// <summary>「表形式」を表示するなら true</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TabularVisible
        {
            // The index comes from IndexOfDetail, which matches the item's value rather than a
            // fixed position.
            get { return this.CheckOutputDetails.CheckBoxes[this.IndexOfDetail(DetailTabular)].Visible; }
            set { this.CheckOutputDetails.CheckBoxes[this.IndexOfDetail(DetailTabular)].Visible = value; }
        }

        /// <summary>「表形式」を選べるなら true</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TabularEnabled
        {
            get { return this.CheckOutputDetails.CheckBoxes[this.IndexOfDetail(DetailTabular)].Enabled; }
            set { this.CheckOutputDetails.CheckBoxes[this.IndexOfDetail(DetailTabular)].Enabled = value; }
        }

        /// <summary>「表形式」が選ばれていれば true</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TabularChecked
        {
            get { return this.CheckOutputDetails.GetSelected(this.IndexOfDetail(DetailTabular)); }
            set { this.CheckOutputDetails.SetSelected(this.IndexOfDetail(DetailTabular), value); }
        }

        /// <summary>「明細名」を表示するなら true</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool KomokuNameVisible
        {
            get { return this.CheckOutputDetails.CheckBoxes[this.IndexOfDetail(DetailKomokuName)].Visible; }
            set { this.CheckOutputDetails.CheckBoxes[this.IndexOfDetail(DetailKomokuName)].Visible = value; }
        }

        /// <summary>「出力件数合計行」を表示するなら true</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OutputTotalRowVisible
        {
            get { return this.CheckOutputDetails.CheckBoxes[this.IndexOfDetail(DetailOutputTotalRow)].Visible; }
            set { this.CheckOutputDetails.CheckBoxes[this.IndexOfDetail(DetailOutputTotalRow)].Visible = value; }
        }

        private int IndexOfDetail(string name)
        {
            // Linear search that compares each item's Value with the name through object.Equals;
            // the first match wins, and -1 means no item has that value.
            for (int i = 0; i < this.CheckOutputDetails.ItemList.Count; i++)
            {
                if (Equals(this.CheckOutputDetails.ItemList[i].Value, name))
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region 起動と終了

        /// <summary>
        /// 印刷条件を読み込み、条件欄を用意して印刷条件を入れます。読み込めなければ画面を閉じます。見出しはランチャーのメニューの名前です。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.CallReceiver != null)
            {
                // If the launcher returns null for this GUID, the existing caption is kept.
                this.Text = this.CallReceiver.GetCaption(this.ClientGuid) ?? this.Text;
            }
            // In the designer, or when there is no controller, the form stays as built and nothing
            // is loaded.
            if (this.DesignMode || this.ReportController == null)
            {
                return;
            }
            // The command manager is parented to the form only after the design-mode check, so
            // this happens only at run time with a controller present.
            this.CommandManager.Parent = this;
            if (!this.ReportController.Load())
            {
                // When Load returns false, Close is posted through BeginInvoke rather than called
                // directly, so the close runs after OnLoad has returned, and InitializeControls
                // and InitializeFormItemValues are skipped.
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }
            // Subclass controls are created first, so that InitializeFormItemValues, which
            // subclasses may override, can fill them.
            this.InitializeControls();
            this.InitializeFormItemValues();
        }

        /// <summary>閉じる前に印刷条件を保存します。</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The controller is asked only when an output condition exists; if Closing returns
            // false, the close is cancelled and the window stays open.
            if (this.ReportController != null && this.OutputCondition != null)
            {
                if (!this.ReportController.Closing())
                {
                    e.Cancel = true;
                }
            }
            base.OnFormClosing(e);
        }

        /// <summary>ファンクションキーをファンクションバーに渡します。</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The function bar gets each key first; when it reports the key as handled, normal
            // command key processing is skipped.
            if (this.FunctionBar.ProcessFunctionKey(keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region 条件欄

        /// <summary>条件欄を用意します（帳票ごとに項目を足します）。</summary>
        protected virtual void InitializeControls()
        {
        }

        /// <summary>出力条件を「出力する項目」に入れます。</summary>
        protected virtual void InitializeFormItemValues()
        {
            // The output range is filled before the null check, so it is set up even when the
            // controller has no output condition.
            this.InitializeOutputRange();
            OutputConditionEx condition = this.OutputCondition;
            if (condition == null)
            {
                return;
            }
            OtherOutputCondition other = condition.OtherOutputCondition;
            // Each box is found by its value and set from the matching OtherOutputCondition flag.
            this.CheckOutputDetails.SetSelected(this.IndexOfDetail(DetailTabular), other.IsTabular);
            this.CheckOutputDetails.SetSelected(this.IndexOfDetail(DetailPageNum), other.IsPageNum);
            this.CheckOutputDetails.SetSelected(this.IndexOfDetail(DetailOutputDate), other.IsOutputDate);
            this.CheckOutputDetails.SetSelected(this.IndexOfDetail(DetailOutputUser), other.IsOutputUser);
            this.CheckOutputDetails.SetSelected(this.IndexOfDetail(DetailKomokuName), other.IsKomokuName);
            this.CheckOutputDetails.SetSelected(this.IndexOfDetail(DetailOutputTotalRow), other.IsOutputTotalRow);
            // Tabular goes through the TabularEnabled property, which sets Enabled on its check
            // box, while date and user use SetEnabled on CheckOutputDetails.
            this.TabularEnabled = condition.TabularEnabled;
            this.CheckOutputDetails.SetEnabled(this.IndexOfDetail(DetailOutputDate), condition.OutputDateEnabled);
            this.CheckOutputDetails.SetEnabled(this.IndexOfDetail(DetailOutputUser), condition.OutputUserEnabled);
            // Text file, Excel, preview and print settings are ANDed with their current value, so
            // the condition can only hide them: true and false gives false, and a target that is
            // already hidden stays hidden even when the condition allows it.
            this.TextFileVisible = this.TextFileVisible && condition.TextFileVisible;
            this.ExcelVisible = this.ExcelVisible && condition.ExcelVisible;
            this.PreviewVisible = this.PreviewVisible && condition.PreviewVisible;
            // PDF and printer are assigned directly, so the condition alone decides them and any
            // earlier setting is overwritten.
            this.OutputMethodPdfFile.Visible = condition.PdfVisible;
            this.OutputMethodPrinter.Visible = condition.PrintVisible;
            this.ButtonPrintSettingsVisible = this.ButtonPrintSettingsVisible && condition.ButtonPrintSettingsVisible;
        }

        /// <summary>「出力する項目」を出力条件に入れます。</summary>
        protected virtual void RetrieveFormItemValues()
        {
            // Range values are written back to the condition entity first, even when no output
            // condition exists.
            this.RetrieveOutputRangeValues();
            OutputConditionEx condition = this.OutputCondition;
            if (condition == null)
            {
                return;
            }
            OtherOutputCondition other = condition.OtherOutputCondition;
            // Each flag is read back from the box with the same value, mirroring
            // InitializeFormItemValues.
            other.IsTabular = this.CheckOutputDetails.GetSelected(this.IndexOfDetail(DetailTabular));
            other.IsPageNum = this.CheckOutputDetails.GetSelected(this.IndexOfDetail(DetailPageNum));
            other.IsOutputDate = this.CheckOutputDetails.GetSelected(this.IndexOfDetail(DetailOutputDate));
            other.IsOutputUser = this.CheckOutputDetails.GetSelected(this.IndexOfDetail(DetailOutputUser));
            other.IsKomokuName = this.CheckOutputDetails.GetSelected(this.IndexOfDetail(DetailKomokuName));
            other.IsOutputTotalRow = this.CheckOutputDetails.GetSelected(this.IndexOfDetail(DetailOutputTotalRow));
        }

        /// <summary>条件欄の値を確かめます。</summary>
        /// <returns>正しければ true</returns>
        protected virtual bool ValidateFormItemValues()
        {
            // The base class accepts every value; a false from an override stops the command
            // before any value is copied back.
            return true;
        }

        /// <summary>出力先が変わったら、印刷設定は印刷・プレビューのときだけ押せるようにします。</summary>
        protected virtual void OnOutputMethodChanged(EventArgs e)
        {
            OutputMethodType type = this.OutputHeader.SelectedOutputMethodType;
            // Print settings are enabled only for Printer and PreviewDialog; choosing PDF, text or
            // Excel disables the button.
            this.ButtonPrintSettings.Enabled = type == OutputMethodType.Printer || type == OutputMethodType.PreviewDialog;
        }

        /// <summary>色設定：罫線の色を選ばせて、出力条件の色（先頭）に入れます。</summary>
        protected virtual void OnClickButtonColorSetting()
        {
            OutputConditionEx condition = this.OutputCondition;
            if (condition == null)
            {
                return;
            }
            // The dialog starts from the first entry of ColorSetting, and that entry is replaced
            // only when the user confirms with OK; cancelling leaves it unchanged.
            using (ColorDialog dialog = new ColorDialog() { Color = condition.ColorSetting[0] })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    condition.ColorSetting[0] = dialog.Color;
                }
            }
        }

        /// <summary>印刷設定：プリンターを選ばせます。</summary>
        protected virtual void OnClickButtonPrintSettings()
        {
            // UseEXDialog selects the newer style of the Windows print dialog.
            using (PrintDialog dialog = new PrintDialog() { UseEXDialog = true })
            {
                dialog.ShowDialog(this);
            }
        }

        #endregion

        #region コマンド

        /// <summary>
        /// 「実行」「プレビュー」：条件欄の値を確かめて印刷条件に入れ、選んだ出力先（プレビューはプレビュー）に出力します。
        /// </summary>
        protected virtual void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Any other command returns without setting Handled, which leaves it to other
            // handlers.
            if (e.CommandItem.CommandName != "Execute" && e.CommandItem.CommandName != "Preview")
            {
                return;
            }
            // Handled is set before validation, so a failed validation or a missing controller
            // still counts as handled and nothing is output.
            e.Handled = true;
            if (this.ReportController == null || !this.ValidateFormItemValues())
            {
                return;
            }
            this.RetrieveFormItemValues();
            // Preview always uses PreviewDialog, whatever target is selected; Execute uses the
            // header's selection, for example PdfFile when PDF is chosen.
            OutputMethodType type = e.CommandItem.CommandName == "Preview" ? OutputMethodType.PreviewDialog : this.OutputHeader.SelectedOutputMethodType;
            this.ReportController.ShowOutputConditionDialog(this, type);
        }

        #endregion
    }
}
