namespace TORMETO.Acc.Client.Journal.Common {
	partial class AllocationBatchSettingDialog {
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.FlowLayoutPanelMain = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.CheckBoxDate = new TORMETO.Controls.TormetoCheckBox();
			this.LabeledDate = new TORMETO.Acc.UIParts.Date.AccLabeledDate();
			this.CheckBoxAllocationBasis = new TORMETO.Controls.TormetoCheckBox();
			this.CodeSetAllocationBasis = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.MultiRadioButtonAllocationBasis = new TORMETO.Controls.TormetoMultiRadioButton();
			this.AllocationResultSetting = new AllocationResultSetting();
			this.CheckBoxAllocationRem = new TORMETO.Controls.TormetoCheckBox();
			this.CodeSetAllocationRem = new TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet();
			this.CheckBoxBuSource = new TORMETO.Controls.TormetoCheckBox();
			this.LabeledCodeSettingAllocationSourceBu = new TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting();
			this.CheckBoxBuDestination = new TORMETO.Controls.TormetoCheckBox();
			this.FlowLayoutPanelBatchCopy = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.LabeledLineCopyFrom = new TORMETO.Controls.TormetoLabeledLine();
			this.LabeledLabelMgr = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.LabeledLabelBu = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
			this.LabeledLineCopyTo = new TORMETO.Controls.TormetoLabeledLine();
			this.Table = new TORMETO.Controls.TormetoTable();
			this.PanelMain = new TORMETO.Controls.TormetoPanel();
			this.CheckBoxBuGroup = new TORMETO.Controls.TormetoCheckBox();
			this.FlowLayoutPanelMain.SuspendLayout();
			this.FlowLayoutPanelBatchCopy.SuspendLayout();
			this.PanelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(362, 724);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(440, 724);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(440, 724);
			// 
			// FlowLayoutPanelMain
			// 
			this.FlowLayoutPanelMain.AutoSize = true;
			this.FlowLayoutPanelMain.Controls.Add(this.CheckBoxDate);
			this.FlowLayoutPanelMain.Controls.Add(this.LabeledDate);
			this.FlowLayoutPanelMain.Controls.Add(this.CheckBoxAllocationBasis);
			this.FlowLayoutPanelMain.Controls.Add(this.CodeSetAllocationBasis);
			this.FlowLayoutPanelMain.Controls.Add(this.MultiRadioButtonAllocationBasis);
			this.FlowLayoutPanelMain.Controls.Add(this.AllocationResultSetting);
			this.FlowLayoutPanelMain.Controls.Add(this.CheckBoxAllocationRem);
			this.FlowLayoutPanelMain.Controls.Add(this.CodeSetAllocationRem);
			this.FlowLayoutPanelMain.Controls.Add(this.CheckBoxBuSource);
			this.FlowLayoutPanelMain.Controls.Add(this.LabeledCodeSettingAllocationSourceBu);
			this.FlowLayoutPanelMain.Controls.Add(this.CheckBoxBuDestination);
			this.FlowLayoutPanelMain.Location = new System.Drawing.Point(12, 12);
			this.FlowLayoutPanelMain.Name = "FlowLayoutPanelMain";
			this.FlowLayoutPanelMain.Size = new System.Drawing.Size(500, 310);
			this.FlowLayoutPanelMain.TabIndex = 0;
			// 
			// CheckBoxDate
			// 
			this.FlowLayoutPanelMain.SetFlowBreak(this.CheckBoxDate, true);
			this.CheckBoxDate.Location = new System.Drawing.Point(0, 0);
			this.CheckBoxDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.CheckBoxDate.MaxTextLength = 30;
			this.CheckBoxDate.Name = "CheckBoxDate";
			this.CheckBoxDate.Size = new System.Drawing.Size(180, 20);
			this.CheckBoxDate.TabIndex = 0;
			this.CheckBoxDate.Text = "伝票日付を一括設定する";
			this.CheckBoxDate.UseVisualStyleBackColor = true;
			this.CheckBoxDate.CheckedChanged += new System.EventHandler(this.CheckBoxDate_CheckedChanged);
			// 
			// LabeledDate
			// 
			this.LabeledDate.AccTermFrom = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.LabeledDate.AccTermTo = new System.DateTime(2050, 1, 1, 0, 0, 0, 0);
			this.LabeledDate.ClientProcess = null;
			this.LabeledDate.FirstFocusItem = TORMETO.Controls.DateItemType.Day;
			this.FlowLayoutPanelMain.SetFlowBreak(this.LabeledDate, true);
			this.LabeledDate.GengoEnabled = false;
			this.LabeledDate.Holidays = null;
			this.LabeledDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledDate.LabelText = "伝票日付(&D)";
			this.LabeledDate.Location = new System.Drawing.Point(0, 20);
			this.LabeledDate.MaxLabelLength = 22;
			this.LabeledDate.MessageCaption = "";
			this.LabeledDate.Name = "LabeledDate";
			this.LabeledDate.ProgramName = "";
			this.LabeledDate.Size = new System.Drawing.Size(250, 20);
			this.LabeledDate.TabIndex = 1;
			// 
			// CheckBoxAllocationBasis
			// 
			this.FlowLayoutPanelMain.SetFlowBreak(this.CheckBoxAllocationBasis, true);
			this.CheckBoxAllocationBasis.Location = new System.Drawing.Point(0, 58);
			this.CheckBoxAllocationBasis.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.CheckBoxAllocationBasis.MaxTextLength = 30;
			this.CheckBoxAllocationBasis.Name = "CheckBoxAllocationBasis";
			this.CheckBoxAllocationBasis.Size = new System.Drawing.Size(180, 20);
			this.CheckBoxAllocationBasis.TabIndex = 2;
			this.CheckBoxAllocationBasis.Text = "配賦基準を一括設定する";
			this.FlowLayoutPanelMain.SetTopBlank(this.CheckBoxAllocationBasis, 1);
			this.CheckBoxAllocationBasis.UseVisualStyleBackColor = true;
			this.CheckBoxAllocationBasis.CheckedChanged += new System.EventHandler(this.CheckBoxAllocationBasis_CheckedChanged);
			// 
			// CodeSetAllocationBasis
			// 
			this.CodeSetAllocationBasis.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Code;
			this.CodeSetAllocationBasis.AutoSelectData = true;
			this.CodeSetAllocationBasis.AutoTopMargin = false;
			this.CodeSetAllocationBasis.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.AllocationBasis;
			this.CodeSetAllocationBasis.DenyCodeChars = new char[] { ' ' };
			this.CodeSetAllocationBasis.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Code;
			this.FlowLayoutPanelMain.SetFlowBreak(this.CodeSetAllocationBasis, true);
			this.CodeSetAllocationBasis.GroupBoxVisible = false;
			this.CodeSetAllocationBasis.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.CodeSetAllocationBasis.LimitLength = 4;
			this.CodeSetAllocationBasis.LimitUnicodeLength = 32767;
			this.CodeSetAllocationBasis.Location = new System.Drawing.Point(0, 78);
			this.CodeSetAllocationBasis.MaxCodeLength = 8;
			this.CodeSetAllocationBasis.MaxLabelLength = 22;
			this.CodeSetAllocationBasis.MaxNameLength = 43;
			this.CodeSetAllocationBasis.MessageCaption = "";
			this.CodeSetAllocationBasis.Name = "CodeSetAllocationBasis";
			this.CodeSetAllocationBasis.NameTextBackColor = System.Drawing.Color.Transparent;
			this.CodeSetAllocationBasis.ProgramName = "";
			this.CodeSetAllocationBasis.Shrink1Pixel = true;
			this.CodeSetAllocationBasis.Size = new System.Drawing.Size(456, 20);
			this.CodeSetAllocationBasis.TabIndex = 3;
			this.CodeSetAllocationBasis.Text = "配賦基準(&A)";
			this.CodeSetAllocationBasis.TextBackColor = System.Drawing.Color.Transparent;
			this.CodeSetAllocationBasis.SelectedDataChanged += new System.EventHandler(this.CodeSetAllocationBasis_SelectedDataChanged);
			// 
			// MultiRadioButtonAllocationBasis
			// 
			this.MultiRadioButtonAllocationBasis.AutoTopMargin = false;
			this.MultiRadioButtonAllocationBasis.BackColor = System.Drawing.Color.Transparent;
			this.MultiRadioButtonAllocationBasis.BindingEntity = null;
			this.MultiRadioButtonAllocationBasis.ClientProcess = null;
			this.FlowLayoutPanelMain.SetFlowBreak(this.MultiRadioButtonAllocationBasis, true);
			this.MultiRadioButtonAllocationBasis.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonAllocationBasis.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "配賦率入力", 15, ""));
			this.MultiRadioButtonAllocationBasis.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "実績基準", 0, ""));
			this.MultiRadioButtonAllocationBasis.Location = new System.Drawing.Point(0, 97);
			this.MultiRadioButtonAllocationBasis.MaxLabelLength = 22;
			this.MultiRadioButtonAllocationBasis.Name = "MultiRadioButtonAllocationBasis";
			this.MultiRadioButtonAllocationBasis.Size = new System.Drawing.Size(307, 20);
			this.MultiRadioButtonAllocationBasis.TabIndex = 4;
			this.MultiRadioButtonAllocationBasis.TargetProperty = null;
			this.MultiRadioButtonAllocationBasis.Text = "配賦区分(&G)";
			this.MultiRadioButtonAllocationBasis.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonAllocationBasis_SelectedValueChanged);
			// 
			// AllocationResultSetting
			// 
			this.AllocationResultSetting.ButtonTextLength = 11;
			this.AllocationResultSetting.ClientProcess = null;
			this.FlowLayoutPanelMain.SetFlowBreak(this.AllocationResultSetting, true);
			this.AllocationResultSetting.LabelText = "実績科目(&L)";
			this.AllocationResultSetting.LabelTextLength = 22;
			this.AllocationResultSetting.Location = new System.Drawing.Point(0, 116);
			this.AllocationResultSetting.Name = "AllocationResultSetting";
			this.AllocationResultSetting.NameTextLength = 43;
			this.AllocationResultSetting.Size = new System.Drawing.Size(444, 20);
			this.AllocationResultSetting.TabIndex = 5;
			this.AllocationResultSetting.ClickRefButton += new System.EventHandler(this.AllocationResultSetting_ClickRefButton);
			// 
			// CheckBoxAllocationRem
			// 
			this.FlowLayoutPanelMain.SetFlowBreak(this.CheckBoxAllocationRem, true);
			this.CheckBoxAllocationRem.Location = new System.Drawing.Point(0, 154);
			this.CheckBoxAllocationRem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.CheckBoxAllocationRem.MaxTextLength = 30;
			this.CheckBoxAllocationRem.Name = "CheckBoxAllocationRem";
			this.CheckBoxAllocationRem.Size = new System.Drawing.Size(180, 20);
			this.CheckBoxAllocationRem.TabIndex = 6;
			this.CheckBoxAllocationRem.Text = "配賦摘要を一括設定する";
			this.FlowLayoutPanelMain.SetTopBlank(this.CheckBoxAllocationRem, 1);
			this.CheckBoxAllocationRem.UseVisualStyleBackColor = true;
			this.CheckBoxAllocationRem.CheckedChanged += new System.EventHandler(this.CheckBoxAllocationRem_CheckedChanged);
			// 
			// CodeSetAllocationRem
			// 
			this.CodeSetAllocationRem.ClientProcess = null;
			this.CodeSetAllocationRem.CodeMaxTextLength = 7;
			this.CodeSetAllocationRem.CodeText = "";
			this.CodeSetAllocationRem.EditMaxTextLength = 90;
			this.CodeSetAllocationRem.EditText = "";
			this.CodeSetAllocationRem.EditTextLimitLength = 256;
			this.FlowLayoutPanelMain.SetFlowBreak(this.CodeSetAllocationRem, true);
			this.CodeSetAllocationRem.LabelMaxTextLength = 22;
			this.CodeSetAllocationRem.LabelText = "配賦摘要(&R)";
			this.CodeSetAllocationRem.Location = new System.Drawing.Point(0, 174);
			this.CodeSetAllocationRem.MessageCaption = "";
			this.CodeSetAllocationRem.Name = "CodeSetAllocationRem";
			this.CodeSetAllocationRem.ProgramName = "";
			this.CodeSetAllocationRem.ResizeEditText = true;
			this.CodeSetAllocationRem.SelfCheckItemFunc = null;
			this.CodeSetAllocationRem.SelfShowRefDialog = true;
			this.CodeSetAllocationRem.Size = new System.Drawing.Size(500, 20);
			this.CodeSetAllocationRem.TabIndex = 7;
			this.CodeSetAllocationRem.TrimEndRemEdit = false;
			this.CodeSetAllocationRem.ClickReferButton += new System.ComponentModel.CancelEventHandler(this.CodeSetRem_ClickReferButton);
			// 
			// CheckBoxBuSource
			// 
			this.FlowLayoutPanelMain.SetFlowBreak(this.CheckBoxBuSource, true);
			this.CheckBoxBuSource.Location = new System.Drawing.Point(0, 212);
			this.CheckBoxBuSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.CheckBoxBuSource.MaxTextLength = 37;
			this.CheckBoxBuSource.Name = "CheckBoxBuSource";
			this.CheckBoxBuSource.Size = new System.Drawing.Size(222, 20);
			this.CheckBoxBuSource.TabIndex = 8;
			this.CheckBoxBuSource.Text = "配賦元事業を一括設定する";
			this.FlowLayoutPanelMain.SetTopBlank(this.CheckBoxBuSource, 1);
			this.CheckBoxBuSource.UseVisualStyleBackColor = true;
			this.CheckBoxBuSource.CheckedChanged += new System.EventHandler(this.CheckBoxBuSource_CheckedChanged);
			// 
			// LabeledCodeSettingAllocationSourceBu
			// 
			this.LabeledCodeSettingAllocationSourceBu.AutoSelectBu = true;
			this.LabeledCodeSettingAllocationSourceBu.AutoSize = true;
			this.LabeledCodeSettingAllocationSourceBu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.LabeledCodeSettingAllocationSourceBu.CanMoveFocus = false;
			this.LabeledCodeSettingAllocationSourceBu.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.OnlyMgrBu;
			this.FlowLayoutPanelMain.SetFlowBreak(this.LabeledCodeSettingAllocationSourceBu, true);
			this.LabeledCodeSettingAllocationSourceBu.IsValidateAlways = false;
			this.LabeledCodeSettingAllocationSourceBu.LabelText = "配賦元事業(&S)";
			this.LabeledCodeSettingAllocationSourceBu.LabelTextLength = 22;
			this.LabeledCodeSettingAllocationSourceBu.Location = new System.Drawing.Point(0, 232);
			this.LabeledCodeSettingAllocationSourceBu.Name = "LabeledCodeSettingAllocationSourceBu";
			this.LabeledCodeSettingAllocationSourceBu.Size = new System.Drawing.Size(432, 39);
			this.LabeledCodeSettingAllocationSourceBu.TabIndex = 9;
			// 
			// CheckBoxBuDestination
			// 
			this.FlowLayoutPanelMain.SetFlowBreak(this.CheckBoxBuDestination, true);
			this.CheckBoxBuDestination.Location = new System.Drawing.Point(0, 289);
			this.CheckBoxBuDestination.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.CheckBoxBuDestination.MaxTextLength = 37;
			this.CheckBoxBuDestination.Name = "CheckBoxBuDestination";
			this.CheckBoxBuDestination.Size = new System.Drawing.Size(222, 20);
			this.CheckBoxBuDestination.TabIndex = 10;
			this.CheckBoxBuDestination.Text = "配賦先事業を一括設定する";
			this.FlowLayoutPanelMain.SetTopBlank(this.CheckBoxBuDestination, 1);
			this.CheckBoxBuDestination.UseVisualStyleBackColor = true;
			this.CheckBoxBuDestination.CheckedChanged += new System.EventHandler(this.CheckBoxBuDestination_CheckedChanged);
			// 
			// FlowLayoutPanelBatchCopy
			// 
			this.FlowLayoutPanelBatchCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.FlowLayoutPanelBatchCopy.Controls.Add(this.LabeledLineCopyFrom);
			this.FlowLayoutPanelBatchCopy.Controls.Add(this.LabeledLabelMgr);
			this.FlowLayoutPanelBatchCopy.Controls.Add(this.LabeledLabelBu);
			this.FlowLayoutPanelBatchCopy.Controls.Add(this.LabeledLineCopyTo);
			this.FlowLayoutPanelBatchCopy.Enabled = false;
			this.FlowLayoutPanelBatchCopy.Location = new System.Drawing.Point(12, 321);
			this.FlowLayoutPanelBatchCopy.Name = "FlowLayoutPanelBatchCopy";
			this.FlowLayoutPanelBatchCopy.Size = new System.Drawing.Size(500, 97);
			this.FlowLayoutPanelBatchCopy.TabIndex = 1;
			this.FlowLayoutPanelBatchCopy.Visible = false;
			// 
			// LabeledLineCopyFrom
			// 
			this.FlowLayoutPanelBatchCopy.SetFlowBreak(this.LabeledLineCopyFrom, true);
			this.LabeledLineCopyFrom.ForeColor = System.Drawing.Color.Blue;
			this.LabeledLineCopyFrom.Location = new System.Drawing.Point(0, 0);
			this.LabeledLineCopyFrom.Name = "LabeledLineCopyFrom";
			this.LabeledLineCopyFrom.Size = new System.Drawing.Size(384, 20);
			this.LabeledLineCopyFrom.TabIndex = 0;
			this.LabeledLineCopyFrom.Text = "複写元";
			this.LabeledLineCopyFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabeledLabelMgr
			// 
			this.FlowLayoutPanelBatchCopy.SetFlowBreak(this.LabeledLabelMgr, true);
			this.LabeledLabelMgr.LabelText = "会計区分";
			this.LabeledLabelMgr.LabelTextLength = 18;
			this.LabeledLabelMgr.Location = new System.Drawing.Point(0, 20);
			this.LabeledLabelMgr.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.LabeledLabelMgr.Name = "LabeledLabelMgr";
			this.LabeledLabelMgr.NameTextForeColor = System.Drawing.SystemColors.ControlText;
			this.LabeledLabelMgr.NameTextLength = 46;
			this.LabeledLabelMgr.Size = new System.Drawing.Size(384, 20);
			this.LabeledLabelMgr.TabIndex = 1;
			this.LabeledLabelMgr.TabStop = false;
			// 
			// LabeledLabelBu
			// 
			this.FlowLayoutPanelBatchCopy.SetFlowBreak(this.LabeledLabelBu, true);
			this.LabeledLabelBu.LabelText = "事業";
			this.LabeledLabelBu.LabelTextLength = 18;
			this.LabeledLabelBu.Location = new System.Drawing.Point(0, 39);
			this.LabeledLabelBu.Name = "LabeledLabelBu";
			this.LabeledLabelBu.NameTextForeColor = System.Drawing.SystemColors.ControlText;
			this.LabeledLabelBu.NameTextLength = 46;
			this.LabeledLabelBu.Size = new System.Drawing.Size(384, 20);
			this.LabeledLabelBu.TabIndex = 2;
			this.LabeledLabelBu.TabStop = false;
			// 
			// LabeledLineCopyTo
			// 
			this.LabeledLineCopyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.FlowLayoutPanelBatchCopy.SetFlowBreak(this.LabeledLineCopyTo, true);
			this.LabeledLineCopyTo.ForeColor = System.Drawing.Color.Blue;
			this.LabeledLineCopyTo.Location = new System.Drawing.Point(0, 77);
			this.LabeledLineCopyTo.Name = "LabeledLineCopyTo";
			this.LabeledLineCopyTo.Size = new System.Drawing.Size(500, 20);
			this.LabeledLineCopyTo.TabIndex = 3;
			this.LabeledLineCopyTo.Text = "複写先";
			this.LabeledLineCopyTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.FlowLayoutPanelBatchCopy.SetTopBlank(this.LabeledLineCopyTo, 1);
			// 
			// Table
			// 
			this.Table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.Table.AutoInputMode = true;
			this.Table.ContextMenu = null;
			this.Table.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Default;
			this.Table.FootTextHeight = 1F;
			this.Table.HeadContextMenu = null;
			this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Table.InputFrameMode = true;
			this.Table.Location = new System.Drawing.Point(12, 418);
			this.Table.Margin = new System.Windows.Forms.Padding(0);
			this.Table.Name = "Table";
			this.Table.SelectColumnsMode = true;
			this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
			this.Table.Size = new System.Drawing.Size(500, 298);
			this.Table.TabIndex = 0;
			this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
			this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_GotCellFocus);
			this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
			this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
			this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.Table_CellValueChanged);
			this.Table.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
			this.Table.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
			// 
			// PanelMain
			// 
			this.PanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.PanelMain.Controls.Add(this.FlowLayoutPanelBatchCopy);
			this.PanelMain.Controls.Add(this.FlowLayoutPanelMain);
			this.PanelMain.Controls.Add(this.Table);
			this.PanelMain.Location = new System.Drawing.Point(0, 0);
			this.PanelMain.Name = "PanelMain";
			this.PanelMain.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
			this.PanelMain.Size = new System.Drawing.Size(524, 716);
			this.PanelMain.TabIndex = 0;
			// 
			// CheckBoxBuGroup
			// 
			this.CheckBoxBuGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.CheckBoxBuGroup.Enabled = false;
			this.CheckBoxBuGroup.Location = new System.Drawing.Point(12, 724);
			this.CheckBoxBuGroup.Margin = new System.Windows.Forms.Padding(12, 12, 0, 12);
			this.CheckBoxBuGroup.MaxTextLength = 30;
			this.CheckBoxBuGroup.Name = "CheckBoxBuGroup";
			this.CheckBoxBuGroup.Size = new System.Drawing.Size(180, 20);
			this.CheckBoxBuGroup.TabIndex = 1;
			this.CheckBoxBuGroup.Text = "拠点順に表示する";
			this.CheckBoxBuGroup.UseVisualStyleBackColor = true;
			this.CheckBoxBuGroup.Visible = false;
			this.CheckBoxBuGroup.CheckedChanged += new System.EventHandler(this.CheckBoxBuGroup_CheckedChanged);
			// 
			// AllocationBatchSettingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(524, 758);
			this.Controls.Add(this.PanelMain);
			this.Controls.Add(this.CheckBoxBuGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.HelpVisible = false;
			this.MinimumSize = new System.Drawing.Size(540, 380);
			this.Name = "AllocationBatchSettingDialog";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StatusBarVisible = false;
			this.Text = AllocationBatchSettingTitle;
			this.Controls.SetChildIndex(this.CheckBoxBuGroup, 0);
			this.Controls.SetChildIndex(this.PanelMain, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.FlowLayoutPanelMain.ResumeLayout(false);
			this.FlowLayoutPanelMain.PerformLayout();
			this.FlowLayoutPanelBatchCopy.ResumeLayout(false);
			this.PanelMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelMain;
		private TORMETO.Acc.UIParts.Date.AccLabeledDate LabeledDate;
		private TORMETO.Controls.TormetoCheckBox CheckBoxAllocationBasis;
		private AllocationResultSetting AllocationResultSetting;
		private TORMETO.Controls.TormetoCheckBox CheckBoxBuSource;
		private TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting LabeledCodeSettingAllocationSourceBu;
		private TORMETO.Controls.TormetoCheckBox CheckBoxBuDestination;
		private TORMETO.Controls.TormetoTable Table;
		private TORMETO.Controls.TormetoPanel PanelMain;
		private TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet CodeSetAllocationRem;
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelBatchCopy;
		private TORMETO.Controls.TormetoLabeledLine LabeledLineCopyFrom;
		private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelMgr;
		private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelBu;
		private TORMETO.Controls.TormetoLabeledLine LabeledLineCopyTo;
		private TORMETO.Controls.TormetoCheckBox CheckBoxBuGroup;
		private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetAllocationBasis;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonAllocationBasis;
		private TORMETO.Controls.TormetoCheckBox CheckBoxDate;
		private TORMETO.Controls.TormetoCheckBox CheckBoxAllocationRem;
	}
}
