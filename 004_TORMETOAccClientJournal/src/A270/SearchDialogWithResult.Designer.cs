namespace TORMETO.Acc.Client.Journal.A270
{
    partial class SearchDialogWithResult
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.RangeDateSettingJournalDate = new TORMETO.Acc.UIParts.CondSetting.AccRangeDateSetting();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSettingMgr = new TORMETO.Acc.UIParts.CondSetting.AccCodeSetting();
            this.RangeTextBoxNumber = new TORMETO.Acc.UIParts.CondSetting.AccRangeJournalNumberSetting();
            this.LabelBlank = new TORMETO.Controls.TormetoLabel();
            this.ButtonBeginSearch = new TORMETO.Controls.TormetoButton();
            this.LabeledLineResult = new TORMETO.Controls.TormetoLabeledLine();
            this.ListViewResult = new TORMETO.Controls.TormetoListView();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(313, 386);
            this.ButtonOK.Text = "詳細(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(391, 387);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(392, 387);
            this.ButtonHelp.TabIndex = 4;
            // 
            // RangeDateSettingJournalDate
            // 
            this.RangeDateSettingJournalDate.ControlText = "伝票日付(&D)";
            this.FlowLayoutPanel.SetFlowBreak(this.RangeDateSettingJournalDate, true);
            this.RangeDateSettingJournalDate.Location = new System.Drawing.Point(0, 39);
            this.RangeDateSettingJournalDate.MessageCaption = "";
            this.RangeDateSettingJournalDate.Name = "RangeDateSettingJournalDate";
            this.RangeDateSettingJournalDate.ProgramName = "";
            this.RangeDateSettingJournalDate.RangeDirectInput = TORMETO.Controls.RangeInputTarget.None;
            this.RangeDateSettingJournalDate.RangeEnabled = TORMETO.Controls.RangeInputTarget.None;
            this.RangeDateSettingJournalDate.Size = new System.Drawing.Size(448, 49);
            this.RangeDateSettingJournalDate.TabIndex = 0;
            this.RangeDateSettingJournalDate.YearEnabled = false;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.CodeSettingMgr);
            this.FlowLayoutPanel.Controls.Add(this.RangeDateSettingJournalDate);
            this.FlowLayoutPanel.Controls.Add(this.RangeTextBoxNumber);
            this.FlowLayoutPanel.Controls.Add(this.LabelBlank);
            this.FlowLayoutPanel.Controls.Add(this.ButtonBeginSearch);
            this.FlowLayoutPanel.Controls.Add(this.LabeledLineResult);
            this.FlowLayoutPanel.Controls.Add(this.ListViewResult);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(451, 355);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // CodeSettingMgr
            // 
            this.CodeSettingMgr.AllowMgrNoSpecify = true;
            this.CodeSettingMgr.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CodeSettingMgr.CodeSetFlag = TORMETO.Acc.UIParts.CondSetting.CodeSetFlags.Mgr;
            this.CodeSettingMgr.ControlText = "会計区分(&M)";
            this.FlowLayoutPanel.SetFlowBreak(this.CodeSettingMgr, true);
            this.CodeSettingMgr.Location = new System.Drawing.Point(0, 0);
            this.CodeSettingMgr.Name = "CodeSettingMgr";
            this.CodeSettingMgr.SituationType = TORMETO.Acc.ClCommon.SituationType.Find;
            this.CodeSettingMgr.Size = new System.Drawing.Size(448, 40);
            this.CodeSettingMgr.TabIndex = 7;
            this.CodeSettingMgr.TaxFilterMode = false;
            // 
            // RangeTextBoxNumber
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.RangeTextBoxNumber, true);
            this.RangeTextBoxNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeTextBoxNumber.Location = new System.Drawing.Point(0, 87);
            this.RangeTextBoxNumber.MessageCaption = "";
            this.RangeTextBoxNumber.Name = "RangeTextBoxNumber";
            this.RangeTextBoxNumber.ProgramName = "";
            this.RangeTextBoxNumber.Size = new System.Drawing.Size(448, 49);
            this.RangeTextBoxNumber.TabIndex = 1;
            // 
            // LabelBlank
            // 
            this.LabelBlank.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelBlank.AutoTextSize = false;
            this.LabelBlank.Location = new System.Drawing.Point(0, 135);
            this.LabelBlank.MaxTextLength = 90;
            this.LabelBlank.Name = "LabelBlank";
            this.LabelBlank.Size = new System.Drawing.Size(367, 20);
            this.LabelBlank.TabIndex = 3;
            // 
            // ButtonBeginSearch
            // 
            this.ButtonBeginSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanel.SetFlowBreak(this.ButtonBeginSearch, true);
            this.ButtonBeginSearch.Location = new System.Drawing.Point(366, 135);
            this.ButtonBeginSearch.MaxTextLength = 14;
            this.ButtonBeginSearch.Name = "ButtonBeginSearch";
            this.ButtonBeginSearch.Size = new System.Drawing.Size(84, 22);
            this.ButtonBeginSearch.TabIndex = 4;
            this.ButtonBeginSearch.Text = "検索実行(&F)";
            this.ButtonBeginSearch.UseVisualStyleBackColor = true;
            this.ButtonBeginSearch.Click += new System.EventHandler(this.ButtonBeginSearch_Click);
            // 
            // LabeledLineResult
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledLineResult, true);
            this.LabeledLineResult.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineResult.Location = new System.Drawing.Point(0, 159);
            this.LabeledLineResult.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.LabeledLineResult.Name = "LabeledLineResult";
            this.LabeledLineResult.Size = new System.Drawing.Size(448, 20);
            this.LabeledLineResult.TabIndex = 5;
            this.LabeledLineResult.Text = "検索結果";
            this.LabeledLineResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ListViewResult
            // 
            this.ListViewResult.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListViewResult.FullRowSelect = true;
            this.ListViewResult.HideSelection = false;
            this.ListViewResult.Location = new System.Drawing.Point(0, 180);
            this.ListViewResult.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.ListViewResult.MultiSelect = false;
            this.ListViewResult.Name = "ListViewResult";
            this.ListViewResult.Size = new System.Drawing.Size(448, 175);
            this.ListViewResult.SortMarkEnabled = true;
            this.ListViewResult.TabIndex = 6;
            this.ListViewResult.UseCompatibleStateImageBehavior = false;
            this.ListViewResult.View = System.Windows.Forms.View.Details;
            this.ListViewResult.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListViewResult_ColumnClick);
            this.ListViewResult.SelectedIndexChanged += new System.EventHandler(this.ListViewResult_SelectedIndexChanged);
            this.ListViewResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListViewResult_MouseDoubleClick);
            // 
            // SearchDialogWithResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 443);
            this.Controls.Add(this.FlowLayoutPanel);
            this.HelpVisible = false;
            this.Name = "SearchDialogWithResult";
            this.OkText = "詳細";
            this.Text = "伝票検索";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Acc.UIParts.CondSetting.AccRangeDateSetting RangeDateSettingJournalDate;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Acc.UIParts.CondSetting.AccRangeJournalNumberSetting RangeTextBoxNumber;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineResult;
        private TORMETO.Controls.TormetoListView ListViewResult;
        private TORMETO.Controls.TormetoButton ButtonBeginSearch;
        private TORMETO.Controls.TormetoLabel LabelBlank;
        private TORMETO.Acc.UIParts.CondSetting.AccCodeSetting CodeSettingMgr;
    }
}
