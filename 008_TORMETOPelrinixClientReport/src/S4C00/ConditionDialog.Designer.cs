namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    partial class ConditionDialog
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            RangeDate = new TORMETO.Controls.TormetoRangeDate();
            LabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            BunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            ButtonTitle = new TORMETO.Controls.TormetoButton();
            tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            LineAggregate = new TORMETO.Controls.TormetoLabeledLine();
            CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            FlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            LabeledLineDenku = new TORMETO.Controls.TormetoLabeledLine();
            ComboBoxDenku = new TORMETO.Controls.TormetoComboBox();
            MultiRadioButtonKamoku = new TORMETO.Controls.TormetoMultiRadioButton();
            tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            MultiRadioButtonShire = new TORMETO.Controls.TormetoMultiRadioButton();
            MultiCheckBoxOutputTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            tormetoGroupBox1 = new TORMETO.Controls.TormetoGroupBox();
            ComboBoxRankType = new TORMETO.Controls.TormetoComboBox();
            CheckBoxExceptZeroOrUnderTarget = new TORMETO.Controls.TormetoCheckBox();
            tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            NumberBoxRank = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox();
            tormetoFlowLayoutPanel2.SuspendLayout();
            FlowLayoutPanel3.SuspendLayout();
            tormetoPanel1.SuspendLayout();
            tormetoFlowLayoutPanel1.SuspendLayout();
            tormetoGroupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // AggregationConditionBase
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
            BaseMultiOutputRange.Location = new System.Drawing.Point(12, 380);
            BaseMultiOutputRange.Size = new System.Drawing.Size(664, 92);
            // 
            // RadioOutputType
            // 
            RadioOutputType.Location = new System.Drawing.Point(12, 9);
            RadioOutputType.Size = new System.Drawing.Size(664, 39);
            RadioOutputType.YMargin = 6;
            RadioOutputType.Enter += SetStatusMessage;
            // 
            // ButtonOK
            // 
            ButtonOK.Location = new System.Drawing.Point(430, 498);
            // 
            // ButtonCancel
            // 
            ButtonCancel.Location = new System.Drawing.Point(526, 498);
            // 
            // ButtonHelp
            // 
            ButtonHelp.Location = new System.Drawing.Point(604, 498);
            // 
            // RangeDate
            // 
            RangeDate.AllowEmpty = true;
            RangeDate.AutoTopMargin = false;
            RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.SeirekiGE;
            RangeDate.ClientProcess = null;
            tormetoFlowLayoutPanel2.SetFlowBreak(RangeDate, true);
            RangeDate.Holidays = null;
            RangeDate.Location = new System.Drawing.Point(6, 20);
            RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            RangeDate.MaxLabelLength = 14;
            RangeDate.Name = "RangeDate";
            RangeDate.RangeGroupBoxText = "仕入日";
            RangeDate.RangeGroupBoxVisible = false;
            RangeDate.Size = new System.Drawing.Size(422, 20);
            RangeDate.TabIndex = 2;
            RangeDate.EnterFrom += SetStatusMessage;
            RangeDate.EnterTo += SetStatusMessage;
            RangeDate.Enter += SetStatusMessage;
            // 
            // LabeledListBox
            // 
            LabeledListBox.DisplayHeightItemCount = 17;
            LabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            LabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            LabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            LabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            LabeledListBox.ListBoxHeight = 208;
            LabeledListBox.Location = new System.Drawing.Point(2, 2);
            LabeledListBox.Margin = new System.Windows.Forms.Padding(2, 2, 5, 2);
            LabeledListBox.MaxTextLength = 30;
            LabeledListBox.Name = "LabeledListBox";
            LabeledListBox.Size = new System.Drawing.Size(180, 228);
            LabeledListBox.TabIndex = 0;
            LabeledListBox.SelectedIndexChanged += PelrinixLabeledListBox_SelectedIndexChanged;
            LabeledListBox.Enter += SetStatusMessage;
            // 
            // BunruiItems
            // 
            BunruiItems.ControlProp.TitleText1 = "毎";
            BunruiItems.ControlProp.TitleText2 = "別";
            BunruiItems.ControlProp.TitleText3 = "別集計";
            BunruiItems.ControlProp.TitleText4 = "順";
            BunruiItems.ControlText = "分類項目(&E)";
            tormetoFlowLayoutPanel2.SetFlowBreak(BunruiItems, true);
            BunruiItems.KomokuItem = 4;
            BunruiItems.Location = new System.Drawing.Point(126, 98);
            BunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            BunruiItems.Name = "BunruiItems";
            BunruiItems.ProgramID = null;
            BunruiItems.ProgramName = null;
            BunruiItems.Size = new System.Drawing.Size(340, 66);
            BunruiItems.TabIndex = 6;
            BunruiItems.Enter += SetStatusMessage;
            // 
            // ButtonOutputItem
            // 
            ButtonOutputItem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ButtonOutputItem.Location = new System.Drawing.Point(13, 6);
            ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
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
            ButtonTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ButtonTitle.Location = new System.Drawing.Point(13, 33);
            ButtonTitle.MaxTextLength = 16;
            ButtonTitle.Name = "ButtonTitle";
            ButtonTitle.Size = new System.Drawing.Size(96, 22);
            ButtonTitle.TabIndex = 1;
            ButtonTitle.TabStop = false;
            ButtonTitle.Text = "タイトル名(&Z)...";
            ButtonTitle.UseVisualStyleBackColor = true;
            ButtonTitle.Click += ButtonTitle_Click;
            // 
            // tormetoFlowLayoutPanel2
            // 
            tormetoFlowLayoutPanel2.AutoSize = true;
            tormetoFlowLayoutPanel2.Controls.Add(LineAggregate);
            tormetoFlowLayoutPanel2.Controls.Add(RangeDate);
            tormetoFlowLayoutPanel2.Controls.Add(CodeSetBumonGroup);
            tormetoFlowLayoutPanel2.Controls.Add(LabeledComboBoxBumonGroup);
            tormetoFlowLayoutPanel2.Controls.Add(FlowLayoutPanel3);
            tormetoFlowLayoutPanel2.Controls.Add(BunruiItems);
            tormetoFlowLayoutPanel2.Controls.Add(MultiRadioButtonKamoku);
            tormetoFlowLayoutPanel2.Controls.Add(tormetoPanel1);
            tormetoFlowLayoutPanel1.SetFlowBreak(tormetoFlowLayoutPanel2, true);
            tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(198, 0);
            tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(469, 237);
            tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // LineAggregate
            // 
            tormetoFlowLayoutPanel2.SetFlowBreak(LineAggregate, true);
            LineAggregate.ForeColor = System.Drawing.Color.Blue;
            LineAggregate.Location = new System.Drawing.Point(0, 0);
            LineAggregate.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            LineAggregate.Name = "LineAggregate";
            LineAggregate.Size = new System.Drawing.Size(466, 20);
            LineAggregate.TabIndex = 1;
            LineAggregate.Text = "集計条件(&A)";
            LineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CodeSetBumonGroup
            // 
            CodeSetBumonGroup.AutoTextSize = false;
            CodeSetBumonGroup.AutoTopMargin = false;
            CodeSetBumonGroup.ClientProcess = null;
            CodeSetBumonGroup.FillZeroFlag = true;
            CodeSetBumonGroup.FilterCodeTextFlags = (Controls.AllowTextFlags)64;
            tormetoFlowLayoutPanel2.SetFlowBreak(CodeSetBumonGroup, true);
            CodeSetBumonGroup.GroupBoxVisible = false;
            CodeSetBumonGroup.LimitLength = 6;
            CodeSetBumonGroup.Location = new System.Drawing.Point(6, 45);
            CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            CodeSetBumonGroup.MaxCodeLength = 8;
            CodeSetBumonGroup.MaxLabelLength = 14;
            CodeSetBumonGroup.MaxNameLength = 32;
            CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            CodeSetBumonGroup.TabIndex = 3;
            CodeSetBumonGroup.Text = "部門グループ";
            CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            CodeSetBumonGroup.TrimEndMode = true;
            CodeSetBumonGroup.TrimStartMode = true;
            CodeSetBumonGroup.ClickReferButton2 += CodeSetBumonGroup_ClickReferButton2;
            CodeSetBumonGroup.CodeTextChanged += CodeSetBumonGroup_CodeTextChanged;
            CodeSetBumonGroup.CodeTextValidating2 += CodeSetBumonGroup_CodeTextValidating2;
            CodeSetBumonGroup.Enter += SetStatusMessage;
            // 
            // LabeledComboBoxBumonGroup
            // 
            LabeledComboBoxBumonGroup.ClientProcess = null;
            LabeledComboBoxBumonGroup.DropDownWidth = 138;
            tormetoFlowLayoutPanel2.SetFlowBreak(LabeledComboBoxBumonGroup, true);
            LabeledComboBoxBumonGroup.Items.AddRange(new object[] { "主担当部門", "担当部門" });
            LabeledComboBoxBumonGroup.LabelText = "部門グループの集計";
            LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(90, 70);
            LabeledComboBoxBumonGroup.Margin = new System.Windows.Forms.Padding(90, 6, 0, 0);
            LabeledComboBoxBumonGroup.MaxTextLength = 23;
            LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            LabeledComboBoxBumonGroup.SelectedIndex = -1;
            LabeledComboBoxBumonGroup.SelectedItem = null;
            LabeledComboBoxBumonGroup.SelectedText = "";
            LabeledComboBoxBumonGroup.SelectedValue = null;
            LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            LabeledComboBoxBumonGroup.TabIndex = 4;
            LabeledComboBoxBumonGroup.Enter += SetStatusMessage;
            // 
            // FlowLayoutPanel3
            // 
            FlowLayoutPanel3.Controls.Add(LabeledLineDenku);
            FlowLayoutPanel3.Controls.Add(ComboBoxDenku);
            FlowLayoutPanel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            FlowLayoutPanel3.Location = new System.Drawing.Point(0, 98);
            FlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            FlowLayoutPanel3.Name = "FlowLayoutPanel3";
            FlowLayoutPanel3.Size = new System.Drawing.Size(127, 67);
            FlowLayoutPanel3.TabIndex = 5;
            // 
            // LabeledLineDenku
            // 
            FlowLayoutPanel3.SetFlowBreak(LabeledLineDenku, true);
            LabeledLineDenku.ForeColor = System.Drawing.Color.Blue;
            LabeledLineDenku.Location = new System.Drawing.Point(0, 0);
            LabeledLineDenku.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            LabeledLineDenku.Name = "LabeledLineDenku";
            LabeledLineDenku.Size = new System.Drawing.Size(120, 20);
            LabeledLineDenku.TabIndex = 0;
            LabeledLineDenku.Text = "伝区集計(&C)";
            LabeledLineDenku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxDenku
            // 
            ComboBoxDenku.AutoTextSize = false;
            ComboBoxDenku.DropDownWidth = 106;
            ComboBoxDenku.FormattingEnabled = true;
            ComboBoxDenku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            ComboBoxDenku.Location = new System.Drawing.Point(6, 20);
            ComboBoxDenku.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            ComboBoxDenku.Name = "ComboBoxDenku";
            ComboBoxDenku.Size = new System.Drawing.Size(106, 20);
            ComboBoxDenku.TabIndex = 1;
            ComboBoxDenku.Enter += SetStatusMessage;
            // 
            // MultiRadioButtonKamoku
            // 
            MultiRadioButtonKamoku.AutoTextSize = false;
            MultiRadioButtonKamoku.BindingEntity = null;
            MultiRadioButtonKamoku.ClientProcess = null;
            MultiRadioButtonKamoku.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("0", "仕入", 8, ""));
            MultiRadioButtonKamoku.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("0", "仕入以外", 12, ""));
            MultiRadioButtonKamoku.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("0", "両方", 8, ""));
            MultiRadioButtonKamoku.LabeledLineVisible = true;
            MultiRadioButtonKamoku.Location = new System.Drawing.Point(0, 173);
            MultiRadioButtonKamoku.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            MultiRadioButtonKamoku.Name = "MultiRadioButtonKamoku";
            MultiRadioButtonKamoku.Size = new System.Drawing.Size(355, 40);
            MultiRadioButtonKamoku.TabIndex = 7;
            MultiRadioButtonKamoku.TargetProperty = null;
            MultiRadioButtonKamoku.Text = "科目(&K)";
            MultiRadioButtonKamoku.XMargin = 6;
            MultiRadioButtonKamoku.YMargin = 6;
            MultiRadioButtonKamoku.SelectedValueChanged += MultiRadioButtonKamoku_SelectedValueChanged;
            MultiRadioButtonKamoku.Enter += SetStatusMessage;
            // 
            // tormetoPanel1
            // 
            tormetoPanel1.Controls.Add(ButtonOutputItem);
            tormetoPanel1.Controls.Add(ButtonTitle);
            tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tormetoFlowLayoutPanel2.SetFlowBreak(tormetoPanel1, true);
            tormetoPanel1.Location = new System.Drawing.Point(357, 167);
            tormetoPanel1.Name = "tormetoPanel1";
            tormetoPanel1.Size = new System.Drawing.Size(109, 67);
            tormetoPanel1.TabIndex = 5;
            // 
            // tormetoFlowLayoutPanel1
            // 
            tormetoFlowLayoutPanel1.AutoSize = true;
            tormetoFlowLayoutPanel1.Controls.Add(LabeledListBox);
            tormetoFlowLayoutPanel1.Controls.Add(tormetoFlowLayoutPanel2);
            tormetoFlowLayoutPanel1.Controls.Add(MultiRadioButtonShire);
            tormetoFlowLayoutPanel1.Controls.Add(MultiCheckBoxOutputTarget);
            tormetoFlowLayoutPanel1.Controls.Add(tormetoGroupBox1);
            tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(667, 317);
            tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // MultiRadioButtonShire
            // 
            MultiRadioButtonShire.AutoTextSize = false;
            MultiRadioButtonShire.BindingEntity = null;
            MultiRadioButtonShire.ClientProcess = null;
            MultiRadioButtonShire.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("0", "仕入先", 10, ""));
            MultiRadioButtonShire.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("0", "支払先", 10, ""));
            MultiRadioButtonShire.LabeledLineVisible = true;
            MultiRadioButtonShire.Location = new System.Drawing.Point(2, 236);
            MultiRadioButtonShire.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            MultiRadioButtonShire.Name = "MultiRadioButtonShire";
            MultiRadioButtonShire.Size = new System.Drawing.Size(180, 40);
            MultiRadioButtonShire.TabIndex = 6;
            MultiRadioButtonShire.TargetProperty = null;
            MultiRadioButtonShire.Text = "仕入先の集計(&L)";
            MultiRadioButtonShire.XMargin = 6;
            MultiRadioButtonShire.YMargin = 6;
            MultiRadioButtonShire.Enter += SetStatusMessage;
            // 
            // MultiCheckBoxOutputTarget
            // 
            MultiCheckBoxOutputTarget.AutoLayout = false;
            MultiCheckBoxOutputTarget.AutoTextSize = false;
            MultiCheckBoxOutputTarget.ClientProcess = null;
            tormetoFlowLayoutPanel1.SetFlowBreak(MultiCheckBoxOutputTarget, true);
            MultiCheckBoxOutputTarget.GroupBoxVisible = false;
            MultiCheckBoxOutputTarget.ItemList.Add(new Controls.TormetoMultiCheckBox.Item("0", "掛買", 8, ""));
            MultiCheckBoxOutputTarget.ItemList.Add(new Controls.TormetoMultiCheckBox.Item("0", "現金", 8, ""));
            MultiCheckBoxOutputTarget.ItemList.Add(new Controls.TormetoMultiCheckBox.Item("0", "カード", 10, ""));
            MultiCheckBoxOutputTarget.ItemList.Add(new Controls.TormetoMultiCheckBox.Item("0", "その他", 10, ""));
            MultiCheckBoxOutputTarget.ItemList.Add(new Controls.TormetoMultiCheckBox.Item("0", "内製", 8, ""));
            MultiCheckBoxOutputTarget.ItemList.Add(new Controls.TormetoMultiCheckBox.Item("0", "契約", 8, ""));
            MultiCheckBoxOutputTarget.LabeledLineVisible = true;
            MultiCheckBoxOutputTarget.Location = new System.Drawing.Point(199, 236);
            MultiCheckBoxOutputTarget.Margin = new System.Windows.Forms.Padding(18, 0, 0, 0);
            MultiCheckBoxOutputTarget.Name = "MultiCheckBoxOutputTarget";
            MultiCheckBoxOutputTarget.SelectedIndices = new int[] {};
            MultiCheckBoxOutputTarget.SelectedItems = new Controls.TormetoMultiCheckBox.Item[] {};
            MultiCheckBoxOutputTarget.Size = new System.Drawing.Size(465, 40);
            MultiCheckBoxOutputTarget.TabIndex = 7;
            MultiCheckBoxOutputTarget.Text = "出力対象(&F)";
            MultiCheckBoxOutputTarget.XMargin = 6;
            MultiCheckBoxOutputTarget.Enter += SetStatusMessage;
            // 
            // tormetoGroupBox1
            // 
            tormetoGroupBox1.BottomControl = null;
            tormetoGroupBox1.Controls.Add(ComboBoxRankType);
            tormetoGroupBox1.Controls.Add(CheckBoxExceptZeroOrUnderTarget);
            tormetoGroupBox1.Controls.Add(tormetoLabel1);
            tormetoGroupBox1.Controls.Add(NumberBoxRank);
            tormetoFlowLayoutPanel1.SetFlowBreak(tormetoGroupBox1, true);
            tormetoGroupBox1.LabeledLineVisible = true;
            tormetoGroupBox1.Location = new System.Drawing.Point(0, 275);
            tormetoGroupBox1.Name = "tormetoGroupBox1";
            tormetoGroupBox1.Padding = new System.Windows.Forms.Padding(0);
            tormetoGroupBox1.Size = new System.Drawing.Size(664, 42);
            tormetoGroupBox1.TabIndex = 8;
            tormetoGroupBox1.TabStop = false;
            tormetoGroupBox1.Text = "表示順位(&O)";
            // 
            // ComboBoxRankType
            // 
            ComboBoxRankType.DropDownWidth = 66;
            ComboBoxRankType.FormattingEnabled = true;
            ComboBoxRankType.Items.AddRange(new object[] { "上位", "下位" });
            ComboBoxRankType.Location = new System.Drawing.Point(6, 20);
            ComboBoxRankType.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            ComboBoxRankType.MaxTextLength = 11;
            ComboBoxRankType.Name = "ComboBoxRankType";
            ComboBoxRankType.Size = new System.Drawing.Size(66, 20);
            ComboBoxRankType.TabIndex = 0;
            ComboBoxRankType.Enter += SetStatusMessage;
            // 
            // CheckBoxExceptZeroOrUnderTarget
            // 
            CheckBoxExceptZeroOrUnderTarget.Location = new System.Drawing.Point(143, 20);
            CheckBoxExceptZeroOrUnderTarget.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            CheckBoxExceptZeroOrUnderTarget.MaxTextLength = 24;
            CheckBoxExceptZeroOrUnderTarget.Name = "CheckBoxExceptZeroOrUnderTarget";
            CheckBoxExceptZeroOrUnderTarget.Size = new System.Drawing.Size(144, 20);
            CheckBoxExceptZeroOrUnderTarget.TabIndex = 3;
            CheckBoxExceptZeroOrUnderTarget.Text = "0以下は順位外に集計";
            CheckBoxExceptZeroOrUnderTarget.UseVisualStyleBackColor = true;
            CheckBoxExceptZeroOrUnderTarget.Enter += SetStatusMessage;
            // 
            // tormetoLabel1
            // 
            tormetoLabel1.Location = new System.Drawing.Point(107, 20);
            tormetoLabel1.MaxTextLength = 5;
            tormetoLabel1.Name = "tormetoLabel1";
            tormetoLabel1.Size = new System.Drawing.Size(30, 20);
            tormetoLabel1.TabIndex = 2;
            tormetoLabel1.Text = "位";
            // 
            // NumberBoxRank
            // 
            NumberBoxRank.AutoRestore = true;
            NumberBoxRank.CellValue = "1";
            NumberBoxRank.ImeMode = System.Windows.Forms.ImeMode.Disable;
            NumberBoxRank.IntegerDigit = 4;
            NumberBoxRank.Location = new System.Drawing.Point(71, 20);
            NumberBoxRank.MaxLimit = new decimal(new int[] { 9999, 0, 0, 0 });
            NumberBoxRank.MaxTextLength = 6;
            NumberBoxRank.MinLimit = new decimal(new int[] { 1, 0, 0, 0 });
            NumberBoxRank.Name = "NumberBoxRank";
            NumberBoxRank.Size = new System.Drawing.Size(36, 20);
            NumberBoxRank.TabIndex = 1;
            NumberBoxRank.TableType = typeof(string);
            NumberBoxRank.Text = "1";
            NumberBoxRank.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            NumberBoxRank.ZeroSuppress = false;
            NumberBoxRank.Enter += SetStatusMessage;
            NumberBoxRank.Leave += ClearStatusMessage;
            // 
            // ConditionDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(688, 554);
            Controls.Add(tormetoFlowLayoutPanel1);
            ImeMode = System.Windows.Forms.ImeMode.Disable;
            LoadOnInitVisible = true;
            Name = "ConditionDialog";
            OutputDigitButtonVisible = true;
            Controls.SetChildIndex(BaseMultiOutputRange, 0);
            Controls.SetChildIndex(RadioOutputType, 0);
            Controls.SetChildIndex(tormetoFlowLayoutPanel1, 0);
            Controls.SetChildIndex(ButtonHelp, 0);
            Controls.SetChildIndex(ButtonOK, 0);
            Controls.SetChildIndex(ButtonCancel, 0);
            tormetoFlowLayoutPanel2.ResumeLayout(false);
            FlowLayoutPanel3.ResumeLayout(false);
            tormetoPanel1.ResumeLayout(false);
            tormetoFlowLayoutPanel1.ResumeLayout(false);
            tormetoGroupBox1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox LabeledListBox;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems BunruiItems;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputTarget;
        private TORMETO.Controls.TormetoLabeledLine LineAggregate;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonKamoku;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonShire;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel3;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineDenku;
        private TORMETO.Controls.TormetoComboBox ComboBoxDenku;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBumonGroup;
        private TORMETO.Controls.TormetoGroupBox tormetoGroupBox1;
        private TORMETO.Controls.TormetoComboBox ComboBoxRankType;
        private TORMETO.Controls.TormetoCheckBox CheckBoxExceptZeroOrUnderTarget;
        private TORMETO.Controls.TormetoLabel tormetoLabel1;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox NumberBoxRank;
    }
}
