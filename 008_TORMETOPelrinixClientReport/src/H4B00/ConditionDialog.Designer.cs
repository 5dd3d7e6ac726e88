namespace TORMETO.Pelrinix.Client.Report.H4B00
{
	/// <remarks>H4B00 : 得意先別売上集計表(明細)</remarks>
	partial class ConditionDialog
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指し、破棄しない場合は false を指します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && ( components != null ))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LineAggregate = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineDenku = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxDenku = new TORMETO.Controls.TormetoComboBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.MultiRadioButtonTms = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoPanel2 = new TORMETO.Controls.TormetoPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.MultiCheckBoxTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 349);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(642, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(642, 39);
            this.RadioOutputType.TabIndex = 1;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(408, 450);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(504, 450);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(582, 450);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiCheckBoxTarget);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(12, 61);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(647, 274);
            this.tormetoFlowLayoutPanel2.TabIndex = 2;
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 16;
            this.PelrinixLabeledListBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 196;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(2, 2);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(2, 2, 5, 2);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 216);
            this.PelrinixLabeledListBox.TabIndex = 3;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = false;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LineAggregate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonTms);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoPanel2);
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoFlowLayoutPanel1, true);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(198, 0);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(449, 226);
            this.tormetoFlowLayoutPanel1.TabIndex = 4;
            // 
            // LineAggregate
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LineAggregate, true);
            this.LineAggregate.ForeColor = System.Drawing.Color.Blue;
            this.LineAggregate.Location = new System.Drawing.Point(0, 0);
            this.LineAggregate.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.LineAggregate.Name = "LineAggregate";
            this.LineAggregate.Size = new System.Drawing.Size(444, 20);
            this.LineAggregate.TabIndex = 5;
            this.LineAggregate.Text = "集計条件(&A)";
            this.LineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Nengappi;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 6;
            this.RangeDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.IgnoreBankSymbol;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 45);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 7;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextChanged += new System.EventHandler(this.CodeSetBumonGroup_CodeTextChanged);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            this.CodeSetBumonGroup.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxBumonGroup
            // 
            this.LabeledComboBoxBumonGroup.ClientProcess = null;
            this.LabeledComboBoxBumonGroup.DropDownWidth = 138;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledComboBoxBumonGroup, true);
            this.LabeledComboBoxBumonGroup.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxBumonGroup.Items.AddRange(new object[] {
            "主担当部門",
            "担当部門"});
            this.LabeledComboBoxBumonGroup.LabelText = "部門グループの集計";
            this.LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(90, 70);
            this.LabeledComboBoxBumonGroup.Margin = new System.Windows.Forms.Padding(90, 6, 0, 0);
            this.LabeledComboBoxBumonGroup.MaxTextLength = 23;
            this.LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            this.LabeledComboBoxBumonGroup.SelectedIndex = -1;
            this.LabeledComboBoxBumonGroup.SelectedItem = null;
            this.LabeledComboBoxBumonGroup.SelectedText = "";
            this.LabeledComboBoxBumonGroup.SelectedValue = null;
            this.LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            this.LabeledComboBoxBumonGroup.TabIndex = 8;
            this.LabeledComboBoxBumonGroup.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.Controls.Add(this.LabeledLineDenku);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.ComboBoxDenku);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(0, 98);
            this.tormetoFlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(162, 67);
            this.tormetoFlowLayoutPanel3.TabIndex = 9;
            // 
            // LabeledLineDenku
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.LabeledLineDenku, true);
            this.LabeledLineDenku.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineDenku.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineDenku.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.LabeledLineDenku.Name = "LabeledLineDenku";
            this.LabeledLineDenku.Size = new System.Drawing.Size(158, 20);
            this.LabeledLineDenku.TabIndex = 10;
            this.LabeledLineDenku.Text = "伝区集計(&C)";
            this.LabeledLineDenku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxDenku
            // 
            this.ComboBoxDenku.AutoTextSize = false;
            this.ComboBoxDenku.DropDownWidth = 106;
            this.ComboBoxDenku.FormattingEnabled = true;
            this.ComboBoxDenku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxDenku.Location = new System.Drawing.Point(6, 20);
            this.ComboBoxDenku.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ComboBoxDenku.Name = "ComboBoxDenku";
            this.ComboBoxDenku.Size = new System.Drawing.Size(106, 20);
            this.ComboBoxDenku.TabIndex = 11;
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別集計";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = ((short)(3));
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(161, 98);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(283, 67);
            this.PelrinixBunruiItems.TabIndex = 12;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiRadioButtonTms
            // 
            this.MultiRadioButtonTms.AutoTextSize = false;
            this.MultiRadioButtonTms.BindingEntity = null;
            this.MultiRadioButtonTms.ClientProcess = null;
            this.MultiRadioButtonTms.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "売上先", 11, ""));
            this.MultiRadioButtonTms.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "請求先", 11, ""));
            this.MultiRadioButtonTms.LabeledLineVisible = true;
            this.MultiRadioButtonTms.Location = new System.Drawing.Point(0, 173);
            this.MultiRadioButtonTms.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonTms.Name = "MultiRadioButtonTms";
            this.MultiRadioButtonTms.Size = new System.Drawing.Size(299, 40);
            this.MultiRadioButtonTms.TabIndex = 13;
            this.MultiRadioButtonTms.TargetProperty = null;
            this.MultiRadioButtonTms.Text = "得意先の集計(&L)";
            this.MultiRadioButtonTms.XMargin = 6;
            this.MultiRadioButtonTms.YMargin = 6;
            this.MultiRadioButtonTms.EnterItem += new System.EventHandler<TORMETO.Controls.MultiRadioItemEventArgs>(this.MultiRadioButtonTMS_EnterItem);
            this.MultiRadioButtonTms.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoPanel2
            // 
            this.tormetoPanel2.AutoSize = true;
            this.tormetoPanel2.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel2.Controls.Add(this.ButtonTitle);
            this.tormetoPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoPanel2, true);
            this.tormetoPanel2.Location = new System.Drawing.Point(301, 167);
            this.tormetoPanel2.Name = "tormetoPanel2";
            this.tormetoPanel2.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel2.Size = new System.Drawing.Size(145, 56);
            this.tormetoPanel2.TabIndex = 7;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(44, 6);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 2;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(44, 34);
            this.ButtonTitle.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 3;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // MultiCheckBoxTarget
            // 
            this.MultiCheckBoxTarget.AutoTextSize = false;
            this.MultiCheckBoxTarget.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiCheckBoxTarget, true);
            this.MultiCheckBoxTarget.GroupBoxVisible = false;
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "掛売上", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現収", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "カード", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "ｸﾚｼﾞｯﾄ", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "仮納品", 11, ""));
            this.MultiCheckBoxTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "契約", 11, ""));
            this.MultiCheckBoxTarget.LabeledLineVisible = true;
            this.MultiCheckBoxTarget.Location = new System.Drawing.Point(0, 234);
            this.MultiCheckBoxTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxTarget.Name = "MultiCheckBoxTarget";
            this.MultiCheckBoxTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxTarget.Size = new System.Drawing.Size(500, 40);
            this.MultiCheckBoxTarget.TabIndex = 14;
            this.MultiCheckBoxTarget.Text = "出力対象(&F)";
            this.MultiCheckBoxTarget.XMargin = 6;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 511);
            this.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Text = "ConditionDialog";
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.PerformLayout();
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
		private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
		private Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
		private Controls.TormetoRangeDate RangeDate;
		private UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
		private Controls.TormetoPanel tormetoPanel2;
		private Controls.TormetoButton ButtonOutputItem;
		private Controls.TormetoButton ButtonTitle;
		private Controls.TormetoMultiRadioButton MultiRadioButtonTms;
		private Controls.TormetoLabeledLine LineAggregate;
		private UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxTarget;
		private Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
		private Controls.TormetoLabeledLine LabeledLineDenku;
		private Controls.TormetoComboBox ComboBoxDenku;
		private Controls.TormetoCodeSet CodeSetBumonGroup;
		private Controls.TormetoLabeledComboBox LabeledComboBoxBumonGroup;
	}
}
