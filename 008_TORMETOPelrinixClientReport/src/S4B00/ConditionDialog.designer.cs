namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    partial class ConditionDialog
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputTarget;
        private TORMETO.Controls.TormetoLabeledLine LineAggregate;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonKamoku;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonSiire;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineDenku;
        private TORMETO.Controls.TormetoComboBox ComboBoxDenku;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBumonGroup;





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

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LineAggregate = new TORMETO.Controls.TormetoLabeledLine();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineDenku = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxDenku = new TORMETO.Controls.TormetoComboBox();
            this.MultiRadioButtonKamoku = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonSiire = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiCheckBoxOutputTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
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
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(642, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(408, 455);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(504, 455);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(582, 455);
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.AD_ERA;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "仕入日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 17;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 208;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 228);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別集計";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(161, 98);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(290, 67);
            this.PelrinixBunruiItems.TabIndex = 5;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(83, 0);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonTitle.Location = new System.Drawing.Point(83, 27);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = false;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LineAggregate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonKamoku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(454, 229);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // LineAggregate
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LineAggregate, true);
            this.LineAggregate.ForeColor = System.Drawing.Color.Blue;
            this.LineAggregate.Location = new System.Drawing.Point(3, 0);
            this.LineAggregate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.LineAggregate.Name = "LineAggregate";
            this.LineAggregate.Size = new System.Drawing.Size(448, 20);
            this.LineAggregate.TabIndex = 0;
            this.LineAggregate.Text = "集計条件(&A)";
            this.LineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Alphabet;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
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
            this.CodeSetBumonGroup.TabIndex = 2;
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
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxBumonGroup, true);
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
            this.LabeledComboBoxBumonGroup.TabIndex = 3;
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
            this.tormetoFlowLayoutPanel3.TabIndex = 4;
            // 
            // LabeledLineDenku
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.LabeledLineDenku, true);
            this.LabeledLineDenku.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineDenku.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineDenku.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.LabeledLineDenku.Name = "LabeledLineDenku";
            this.LabeledLineDenku.Size = new System.Drawing.Size(151, 20);
            this.LabeledLineDenku.TabIndex = 0;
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
            this.ComboBoxDenku.TabIndex = 1;
            // 
            // MultiRadioButtonKamoku
            // 
            this.MultiRadioButtonKamoku.AutoTextSize = false;
            this.MultiRadioButtonKamoku.BindingEntity = null;
            this.MultiRadioButtonKamoku.ClientProcess = null;
            this.MultiRadioButtonKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入", 8, ""));
            this.MultiRadioButtonKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入以外", 12, ""));
            this.MultiRadioButtonKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "両方", 8, ""));
            this.MultiRadioButtonKamoku.LabeledLineVisible = true;
            this.MultiRadioButtonKamoku.Location = new System.Drawing.Point(0, 173);
            this.MultiRadioButtonKamoku.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonKamoku.Name = "MultiRadioButtonKamoku";
            this.MultiRadioButtonKamoku.Size = new System.Drawing.Size(269, 40);
            this.MultiRadioButtonKamoku.TabIndex = 6;
            this.MultiRadioButtonKamoku.TargetProperty = null;
            this.MultiRadioButtonKamoku.Text = "科目(&K)";
            this.MultiRadioButtonKamoku.XMargin = 6;
            this.MultiRadioButtonKamoku.YMargin = 6;
            this.MultiRadioButtonKamoku.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonKamoku_SelectedValueChanged);
            this.MultiRadioButtonKamoku.EnterItem += new System.EventHandler<TORMETO.Controls.MultiRadioItemEventArgs>(this.MultiRadioButtonFlId_EnterItem);
            this.MultiRadioButtonKamoku.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(271, 167);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(179, 59);
            this.tormetoPanel1.TabIndex = 7;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonSiire);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxOutputTarget);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 57);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(645, 277);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // MultiRadioButtonSiire
            // 
            this.MultiRadioButtonSiire.AutoTextSize = false;
            this.MultiRadioButtonSiire.BindingEntity = null;
            this.MultiRadioButtonSiire.ClientProcess = null;
            this.MultiRadioButtonSiire.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入先", 10, ""));
            this.MultiRadioButtonSiire.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "支払先", 10, ""));
            this.MultiRadioButtonSiire.LabeledLineVisible = true;
            this.MultiRadioButtonSiire.Location = new System.Drawing.Point(0, 237);
            this.MultiRadioButtonSiire.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonSiire.Name = "MultiRadioButtonSiire";
            this.MultiRadioButtonSiire.Size = new System.Drawing.Size(180, 40);
            this.MultiRadioButtonSiire.TabIndex = 8;
            this.MultiRadioButtonSiire.TargetProperty = null;
            this.MultiRadioButtonSiire.Text = "仕入先の集計(&L)";
            this.MultiRadioButtonSiire.XMargin = 6;
            this.MultiRadioButtonSiire.YMargin = 6;
            this.MultiRadioButtonSiire.EnterItem += new System.EventHandler<TORMETO.Controls.MultiRadioItemEventArgs>(this.MultiRadioButtonTMS_EnterItem);
            this.MultiRadioButtonSiire.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiCheckBoxOutputTarget
            // 
            this.MultiCheckBoxOutputTarget.AutoTextSize = false;
            this.MultiCheckBoxOutputTarget.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiCheckBoxOutputTarget, true);
            this.MultiCheckBoxOutputTarget.GroupBoxVisible = false;
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "掛買", 8, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 8, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "カード", 10, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "内製", 8, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "契約", 8, ""));
            this.MultiCheckBoxOutputTarget.LabeledLineVisible = true;
            this.MultiCheckBoxOutputTarget.Location = new System.Drawing.Point(192, 237);
            this.MultiCheckBoxOutputTarget.Margin = new System.Windows.Forms.Padding(13, 9, 0, 0);
            this.MultiCheckBoxOutputTarget.Name = "MultiCheckBoxOutputTarget";
            this.MultiCheckBoxOutputTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputTarget.Size = new System.Drawing.Size(450, 40);
            this.MultiCheckBoxOutputTarget.TabIndex = 9;
            this.MultiCheckBoxOutputTarget.Text = "出力対象(&F)";
            this.MultiCheckBoxOutputTarget.XMargin = 6;
            this.MultiCheckBoxOutputTarget.EnterItem += new System.EventHandler<TORMETO.Controls.MultiCheckItemEventArgs>(this.MultiCheckBoxOutputTarget_EnterItem);
            this.MultiCheckBoxOutputTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 516);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Load += new System.EventHandler(this.ConditionDialog_Load);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
