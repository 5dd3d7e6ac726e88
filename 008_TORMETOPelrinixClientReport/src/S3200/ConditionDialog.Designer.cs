namespace TORMETO.Pelrinix.Client.Report.S3200
{
    partial class ConditionDialog
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            FlowLayoutPanelAggregate = new TORMETO.Controls.TormetoFlowLayoutPanel();
            LineAggregate = new TORMETO.Controls.TormetoLabeledLine();
            RangeDateHachubi = new TORMETO.Controls.TormetoRangeDate();
            RangeNumberBoxChuNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            RangeDateNouki = new TORMETO.Controls.TormetoRangeDate();
            CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            ButtonTitle = new TORMETO.Controls.TormetoButton();
            MultiRadioButtonCustomer = new TORMETO.Controls.TormetoMultiRadioButton();
            PelrinixMultiCheckBox = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            tormetoFlowLayoutPanel1.SuspendLayout();
            tormetoFlowLayoutPanel2.SuspendLayout();
            FlowLayoutPanelAggregate.SuspendLayout();
            tormetoPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
            BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
            BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
            BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
            BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
            BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            BaseMultiOutputRange.Location = new System.Drawing.Point(11, 339);
            BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(16, 11, 0, 0);
            BaseMultiOutputRange.Size = new System.Drawing.Size(642, 92);
            // 
            // RadioOutputType
            // 
            RadioOutputType.Location = new System.Drawing.Point(9, 9);
            RadioOutputType.Size = new System.Drawing.Size(640, 42);
            RadioOutputType.YMargin = 6;
            RadioOutputType.Enter += new System.EventHandler(SetStatusMessage);
            // 
            // ButtonOK
            // 
            ButtonOK.Location = new System.Drawing.Point(400, 443);
            // 
            // ButtonCancel
            // 
            ButtonCancel.Location = new System.Drawing.Point(496, 443);
            // 
            // ButtonHelp
            // 
            ButtonHelp.Location = new System.Drawing.Point(574, 443);
            // 
            // tormetoFlowLayoutPanel1
            // 
            tormetoFlowLayoutPanel1.AutoSize = true;
            tormetoFlowLayoutPanel1.Controls.Add(PelrinixLabeledListBox);
            tormetoFlowLayoutPanel1.Controls.Add(tormetoFlowLayoutPanel2);
            tormetoFlowLayoutPanel1.Controls.Add(MultiRadioButtonCustomer);
            tormetoFlowLayoutPanel1.Controls.Add(PelrinixMultiCheckBox);
            tormetoFlowLayoutPanel1.Controls.Add(tormetoFlowLayoutPanel3);
            tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(9, 60);
            tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(644, 270);
            tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // PelrinixLabeledListBox
            // 
            PelrinixLabeledListBox.DisplayHeightItemCount = 16;
            PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            PelrinixLabeledListBox.ListBoxHeight = 196;
            PelrinixLabeledListBox.Location = new System.Drawing.Point(2, 2);
            PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(2, 2, 5, 2);
            PelrinixLabeledListBox.MaxTextLength = 30;
            PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 216);
            PelrinixLabeledListBox.TabIndex = 0;
            PelrinixLabeledListBox.SelectedIndexChanged += PelrinixLabeledListBox_SelectedIndexChanged;
            PelrinixLabeledListBox.Enter += new System.EventHandler(SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel2
            // 
            tormetoFlowLayoutPanel2.AutoSize = true;
            tormetoFlowLayoutPanel2.Controls.Add(FlowLayoutPanelAggregate);
            tormetoFlowLayoutPanel2.Controls.Add(PelrinixBunruiItems);
            tormetoFlowLayoutPanel2.Controls.Add(tormetoPanel1);
            tormetoFlowLayoutPanel1.SetFlowBreak(tormetoFlowLayoutPanel2, true);
            tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(198, 0);
            tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            tormetoFlowLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(446, 222);
            tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // FlowLayoutPanelAggregate
            // 
            FlowLayoutPanelAggregate.AutoSize = true;
            FlowLayoutPanelAggregate.Controls.Add(LineAggregate);
            FlowLayoutPanelAggregate.Controls.Add(RangeDateHachubi);
            FlowLayoutPanelAggregate.Controls.Add(RangeNumberBoxChuNo);
            FlowLayoutPanelAggregate.Controls.Add(RangeDateNouki);
            FlowLayoutPanelAggregate.Controls.Add(CodeSetBumonGroup);
            FlowLayoutPanelAggregate.Controls.Add(LabeledComboBoxBumonGroup);
            tormetoFlowLayoutPanel2.SetFlowBreak(FlowLayoutPanelAggregate, true);
            FlowLayoutPanelAggregate.Location = new System.Drawing.Point(0, 0);
            FlowLayoutPanelAggregate.Name = "FlowLayoutPanelAggregate";
            FlowLayoutPanelAggregate.Size = new System.Drawing.Size(445, 141);
            FlowLayoutPanelAggregate.TabIndex = 0;
            // 
            // LineAggregate
            // 
            FlowLayoutPanelAggregate.SetFlowBreak(LineAggregate, true);
            LineAggregate.ForeColor = System.Drawing.Color.Blue;
            LineAggregate.Location = new System.Drawing.Point(0, 0);
            LineAggregate.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            LineAggregate.Name = "LineAggregate";
            LineAggregate.Size = new System.Drawing.Size(442, 20);
            LineAggregate.TabIndex = 0;
            LineAggregate.Text = "集計条件(&A)";
            LineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateHachubi
            // 
            RangeDateHachubi.AllowEmpty = true;
            RangeDateHachubi.AutoTopMargin = false;
            RangeDateHachubi.CalendarStyle = TORMETO.Controls.CalendarStyle.Adstractive;
            RangeDateHachubi.ClientProcess = null;
            FlowLayoutPanelAggregate.SetFlowBreak(RangeDateHachubi, true);
            RangeDateHachubi.Holidays = null;
            RangeDateHachubi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            RangeDateHachubi.Location = new System.Drawing.Point(6, 20);
            RangeDateHachubi.Margin = new System.Windows.Forms.Padding(6, 1, 0, 6);
            RangeDateHachubi.MaxLabelLength = 14;
            RangeDateHachubi.Name = "RangeDateHachubi";
            RangeDateHachubi.RangeGroupBoxText = "発注日";
            RangeDateHachubi.RangeGroupBoxVisible = false;
            RangeDateHachubi.Size = new System.Drawing.Size(422, 20);
            RangeDateHachubi.TabIndex = 1;
            RangeDateHachubi.EnterFrom += new System.EventHandler(SetStatusMessage);
            RangeDateHachubi.EnterTo += new System.EventHandler(SetStatusMessage);
            // 
            // RangeNumberBoxChuNo
            // 
            FlowLayoutPanelAggregate.SetFlowBreak(RangeNumberBoxChuNo, true);
            RangeNumberBoxChuNo.LabelText = "注文No";
            RangeNumberBoxChuNo.Location = new System.Drawing.Point(6, 45);
            RangeNumberBoxChuNo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            RangeNumberBoxChuNo.MaxLabelLength = 14;
            RangeNumberBoxChuNo.MaxLimit = new decimal(new int[] { 99999999, 0, 0, 0 });
            RangeNumberBoxChuNo.MaxTextLength = 10;
            RangeNumberBoxChuNo.Name = "RangeNumberBoxChuNo";
            RangeNumberBoxChuNo.ShowCalculator = false;
            RangeNumberBoxChuNo.Size = new System.Drawing.Size(234, 20);
            RangeNumberBoxChuNo.StatusMsg = null;
            RangeNumberBoxChuNo.TabIndex = 2;
            RangeNumberBoxChuNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            RangeNumberBoxChuNo.TextFrom = "";
            RangeNumberBoxChuNo.TextTo = "";
            // 
            // RangeDateNouki
            // 
            RangeDateNouki.AllowEmpty = true;
            RangeDateNouki.AutoTopMargin = false;
            RangeDateNouki.ClientProcess = null;
            FlowLayoutPanelAggregate.SetFlowBreak(RangeDateNouki, true);
            RangeDateNouki.Holidays = null;
            RangeDateNouki.ImeMode = System.Windows.Forms.ImeMode.Disable;
            RangeDateNouki.Location = new System.Drawing.Point(6, 70);
            RangeDateNouki.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            RangeDateNouki.MaxLabelLength = 14;
            RangeDateNouki.Name = "RangeDateNouki";
            RangeDateNouki.RangeGroupBoxText = "納期";
            RangeDateNouki.RangeGroupBoxVisible = false;
            RangeDateNouki.Size = new System.Drawing.Size(390, 20);
            RangeDateNouki.TabIndex = 3;
            // 
            // CodeSetBumonGroup
            // 
            CodeSetBumonGroup.AutoTextSize = false;
            CodeSetBumonGroup.AutoTopMargin = false;
            CodeSetBumonGroup.ClientProcess = null;
            CodeSetBumonGroup.FillZeroFlag = true;
            CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.LowNumber;
            FlowLayoutPanelAggregate.SetFlowBreak(CodeSetBumonGroup, true);
            CodeSetBumonGroup.GroupBoxVisible = false;
            CodeSetBumonGroup.LimitLength = 6;
            CodeSetBumonGroup.Location = new System.Drawing.Point(6, 95);
            CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            CodeSetBumonGroup.MaxCodeLength = 8;
            CodeSetBumonGroup.MaxLabelLength = 14;
            CodeSetBumonGroup.MaxNameLength = 32;
            CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            CodeSetBumonGroup.Size = new System.Drawing.Size(404, 21);
            CodeSetBumonGroup.TabIndex = 4;
            CodeSetBumonGroup.Text = "部門グループ";
            CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            CodeSetBumonGroup.TrimEndMode = true;
            CodeSetBumonGroup.TrimStartMode = true;
            CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(CodeSetBumonGroup_ClickReferButton2);
            CodeSetBumonGroup.CodeTextChanged += new System.EventHandler(CodeSetBumonGroup_CodeTextChanged);
            CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(CodeSetBumonGroup_CodeTextValidating2);
            // 
            // PelrinixBunruiItems
            // 
            PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            PelrinixBunruiItems.ControlProp.TitleText2 = "別明細";
            PelrinixBunruiItems.ControlProp.TitleText3 = "";
            PelrinixBunruiItems.ControlProp.TitleText4 = "";
            PelrinixBunruiItems.ControlText = "分類項目(&E)";
            PelrinixBunruiItems.Location = new System.Drawing.Point(0, 149);
            PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            PelrinixBunruiItems.ProgramID = null;
            PelrinixBunruiItems.ProgramName = "発注明細表";
            PelrinixBunruiItems.Size = new System.Drawing.Size(322, 72);
            PelrinixBunruiItems.TabIndex = 0;
            PelrinixBunruiItems.Enter += new System.EventHandler(SetStatusMessage);
            // 
            // tormetoPanel1
            // 
            tormetoPanel1.AutoSize = true;
            tormetoPanel1.Controls.Add(ButtonOutputItem);
            tormetoPanel1.Controls.Add(ButtonTitle);
            tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tormetoFlowLayoutPanel2.SetFlowBreak(tormetoPanel1, true);
            tormetoPanel1.Location = new System.Drawing.Point(324, 149);
            tormetoPanel1.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            tormetoPanel1.Name = "tormetoPanel1";
            tormetoPanel1.Padding = new System.Windows.Forms.Padding(12, 12, 0, 1);
            tormetoPanel1.Size = new System.Drawing.Size(118, 66);
            tormetoPanel1.TabIndex = 2;
            // 
            // ButtonOutputItem
            // 
            ButtonOutputItem.Location = new System.Drawing.Point(22, 12);
            ButtonOutputItem.MaxTextLength = 16;
            ButtonOutputItem.Name = "ButtonOutputItem";
            ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            ButtonOutputItem.TabIndex = 0;
            ButtonOutputItem.TabStop = false;
            ButtonOutputItem.Text = "出力項目(&Y)...";
            ButtonOutputItem.UseVisualStyleBackColor = true;
            ButtonOutputItem.Click += ButtonOutputItem_Click;
            // 
            // ButtonTitle
            // 
            ButtonTitle.Location = new System.Drawing.Point(22, 43);
            ButtonTitle.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            ButtonTitle.MaxTextLength = 16;
            ButtonTitle.Name = "ButtonTitle";
            ButtonTitle.Size = new System.Drawing.Size(96, 22);
            ButtonTitle.TabIndex = 1;
            ButtonTitle.TabStop = false;
            ButtonTitle.Text = "タイトル名(&Z)...";
            ButtonTitle.UseVisualStyleBackColor = true;
            ButtonTitle.Click += ButtonTitle_Click;
            // 
            // MultiRadioButtonCustomer
            // 
            MultiRadioButtonCustomer.BindingEntity = null;
            MultiRadioButtonCustomer.ClientProcess = null;
            MultiRadioButtonCustomer.FixColumnCount = 2;
            MultiRadioButtonCustomer.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "全発注", 11, ""));
            MultiRadioButtonCustomer.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "発注残のみ", 15, ""));
            MultiRadioButtonCustomer.LabeledLineVisible = true;
            MultiRadioButtonCustomer.Location = new System.Drawing.Point(0, 230);
            MultiRadioButtonCustomer.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            MultiRadioButtonCustomer.Name = "MultiRadioButtonCustomer";
            MultiRadioButtonCustomer.Size = new System.Drawing.Size(168, 40);
            MultiRadioButtonCustomer.TabIndex = 1;
            MultiRadioButtonCustomer.TargetProperty = null;
            MultiRadioButtonCustomer.Text = "出力対象(&F)";
            MultiRadioButtonCustomer.XMargin = 6;
            MultiRadioButtonCustomer.YMargin = 6;
            MultiRadioButtonCustomer.Enter += new System.EventHandler(SetStatusMessage);
            // 
            // PelrinixMultiCheckBox
            // 
            PelrinixMultiCheckBox.AutoTextSize = false;
            PelrinixMultiCheckBox.ClientProcess = null;
            PelrinixMultiCheckBox.FixColumnCount = 12;
            tormetoFlowLayoutPanel1.SetFlowBreak(PelrinixMultiCheckBox, true);
            PelrinixMultiCheckBox.GroupBoxVisible = false;
            PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "個別発注", 13, "個別発注"));
            PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "一括発注", 13, "一括発注"));
            PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "引当発注", 13, "引当発注"));
            PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "在庫補充", 13, "在庫補充"));
            PelrinixMultiCheckBox.LabeledLineVisible = true;
            PelrinixMultiCheckBox.Location = new System.Drawing.Point(173, 230);
            PelrinixMultiCheckBox.Margin = new System.Windows.Forms.Padding(6, 9, 0, 0);
            PelrinixMultiCheckBox.Name = "PelrinixMultiCheckBox";
            PelrinixMultiCheckBox.ProgramName = "発注明細表";
            PelrinixMultiCheckBox.SelectedIndices = new int[]
            {
            };
            PelrinixMultiCheckBox.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[]
            {
            };
            PelrinixMultiCheckBox.Size = new System.Drawing.Size(403, 40);
            PelrinixMultiCheckBox.TabIndex = 2;
            PelrinixMultiCheckBox.Text = "出力伝票(&K)";
            PelrinixMultiCheckBox.XMargin = 6;
            PelrinixMultiCheckBox.Enter += new System.EventHandler(SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel3
            // 
            tormetoFlowLayoutPanel3.AutoSize = true;
            tormetoFlowLayoutPanel1.SetFlowBreak(tormetoFlowLayoutPanel3, true);
            tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(0, 269);
            tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(0, 0);
            tormetoFlowLayoutPanel3.TabIndex = 3;
            // 
            // LabeledComboBoxBumonGroup
            // 
            LabeledComboBoxBumonGroup.ClientProcess = null;
            LabeledComboBoxBumonGroup.DropDownWidth = 138;
            FlowLayoutPanelAggregate.SetFlowBreak(LabeledComboBoxBumonGroup, true);
            LabeledComboBoxBumonGroup.Items.AddRange(new object[] { "主担当部門", "担当部門" });
            LabeledComboBoxBumonGroup.LabelText = "部門グループの集計";
            LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(90, 121);
            LabeledComboBoxBumonGroup.Margin = new System.Windows.Forms.Padding(90, 6, 0, 0);
            LabeledComboBoxBumonGroup.MaxTextLength = 23;
            LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            LabeledComboBoxBumonGroup.SelectedIndex = -1;
            LabeledComboBoxBumonGroup.SelectedItem = null;
            LabeledComboBoxBumonGroup.SelectedText = "";
            LabeledComboBoxBumonGroup.SelectedValue = null;
            LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            LabeledComboBoxBumonGroup.TabIndex = 5;
            // 
            // ConditionDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(658, 499);
            Controls.Add(tormetoFlowLayoutPanel1);
            ImeMode = System.Windows.Forms.ImeMode.Disable;
            LoadOnInitVisible = true;
            Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            Name = "ConditionDialog";
            OutputDigitButtonVisible = true;
            Controls.SetChildIndex(BaseMultiOutputRange, 0);
            Controls.SetChildIndex(tormetoFlowLayoutPanel1, 0);
            Controls.SetChildIndex(RadioOutputType, 0);
            Controls.SetChildIndex(ButtonHelp, 0);
            Controls.SetChildIndex(ButtonOK, 0);
            Controls.SetChildIndex(ButtonCancel, 0);
            tormetoFlowLayoutPanel1.ResumeLayout(false);
            tormetoFlowLayoutPanel2.ResumeLayout(false);
            tormetoFlowLayoutPanel2.PerformLayout();
            FlowLayoutPanelAggregate.ResumeLayout(false);
            tormetoPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;

        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelAggregate;
        private TORMETO.Controls.TormetoLabeledLine LineAggregate;
        private TORMETO.Controls.TormetoRangeDate RangeDateHachubi;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox PelrinixMultiCheckBox;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonCustomer;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxChuNo;
        private TORMETO.Controls.TormetoRangeDate RangeDateNouki;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBumonGroup;
    }
}
