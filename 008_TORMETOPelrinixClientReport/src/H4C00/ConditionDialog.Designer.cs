namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    partial class ConditionDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用 されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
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
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineDenku = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxDenku = new TORMETO.Controls.TormetoComboBox();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.MultiRadioButtonTms = new TORMETO.Controls.TormetoMultiRadioButton();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiCheckBoxOutputTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoGroupBox1 = new TORMETO.Controls.TormetoGroupBox();
            this.ComboBoxRankType = new TORMETO.Controls.TormetoComboBox();
            this.CheckBoxExceptZeroOrUnderTarget = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.NumberBoxRank = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoGroupBox1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(11, 394);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(665, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(665, 39);
            this.RadioOutputType.TabIndex = 1;
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            //
            this.ButtonOK.Location = new System.Drawing.Point(430, 498);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(526, 498);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(604, 498);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 17;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 208;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(2, 2);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(2, 2, 5, 2);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 228);
            this.PelrinixLabeledListBox.TabIndex = 3;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別集計";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "順";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 4;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(126, 98);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 2, 2);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(340, 67);
            this.PelrinixBunruiItems.TabIndex = 6;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(198, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(478, 240);
            this.tormetoFlowLayoutPanel2.TabIndex = 4;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(466, 20);
            this.tormetoLabeledLine1.TabIndex = 1;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.WarekiYY;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 2;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.P;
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
            this.CodeSetBumonGroup.TabIndex = 3;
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
            this.LabeledComboBoxBumonGroup.TabIndex = 4;
            this.LabeledComboBoxBumonGroup.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.Controls.Add(this.LabeledLineDenku);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.ComboBoxDenku);
            this.tormetoFlowLayoutPanel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(0, 98);
            this.tormetoFlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(127, 67);
            this.tormetoFlowLayoutPanel3.TabIndex = 5;
            // 
            // LabeledLineDenku
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.LabeledLineDenku, true);
            this.LabeledLineDenku.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineDenku.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineDenku.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.LabeledLineDenku.Name = "LabeledLineDenku";
            this.LabeledLineDenku.Size = new System.Drawing.Size(121, 20);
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
            this.ComboBoxDenku.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.MultiRadioButtonTms);
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(3, 169);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(472, 68);
            this.tormetoPanel1.TabIndex = 7;
            // 
            // MultiRadioButtonTms
            // 
            this.MultiRadioButtonTms.AutoTextSize = false;
            this.MultiRadioButtonTms.BindingEntity = null;
            this.MultiRadioButtonTms.ClientProcess = null;
            this.MultiRadioButtonTms.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "売上先", 11, ""));
            this.MultiRadioButtonTms.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "請求先", 11, ""));
            this.MultiRadioButtonTms.LabeledLineVisible = true;
            this.MultiRadioButtonTms.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonTms.Name = "MultiRadioButtonTms";
            this.MultiRadioButtonTms.Size = new System.Drawing.Size(367, 40);
            this.MultiRadioButtonTms.TabIndex = 0;
            this.MultiRadioButtonTms.TargetProperty = null;
            this.MultiRadioButtonTms.Text = "得意先の集計(&L)";
            this.MultiRadioButtonTms.XMargin = 6;
            this.MultiRadioButtonTms.YMargin = 6;
            this.MultiRadioButtonTms.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(367, 0);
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
            this.ButtonTitle.Location = new System.Drawing.Point(367, 27);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxOutputTarget);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoGroupBox1);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 61);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(676, 329);
            this.tormetoFlowLayoutPanel1.TabIndex = 2;
            // 
            // MultiCheckBoxOutputTarget
            // 
            this.MultiCheckBoxOutputTarget.AutoLayout = false;
            this.MultiCheckBoxOutputTarget.AutoTextSize = false;
            this.MultiCheckBoxOutputTarget.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiCheckBoxOutputTarget, true);
            this.MultiCheckBoxOutputTarget.GroupBoxVisible = false;
            this.MultiCheckBoxOutputTarget.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "掛売上", 11, "掛売上"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現収", 10, "現収"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "カード", 11, "カード"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 11, "その他"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "ｸﾚｼﾞｯﾄ", 11, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "仮納品", 11, "仮納品"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "契約", 10, "契約"));
            this.MultiCheckBoxOutputTarget.LabeledLineVisible = true;
            this.MultiCheckBoxOutputTarget.Location = new System.Drawing.Point(0, 248);
            this.MultiCheckBoxOutputTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxOutputTarget.Name = "MultiCheckBoxOutputTarget";
            this.MultiCheckBoxOutputTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputTarget.Size = new System.Drawing.Size(665, 40);
            this.MultiCheckBoxOutputTarget.TabIndex = 6;
            this.MultiCheckBoxOutputTarget.Text = "出力対象(&F)";
            this.MultiCheckBoxOutputTarget.XMargin = 6;
            this.MultiCheckBoxOutputTarget.XOffset = 1;
            this.MultiCheckBoxOutputTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoGroupBox1
            // 
            this.tormetoGroupBox1.BottomControl = null;
            this.tormetoGroupBox1.Controls.Add(this.ComboBoxRankType);
            this.tormetoGroupBox1.Controls.Add(this.CheckBoxExceptZeroOrUnderTarget);
            this.tormetoGroupBox1.Controls.Add(this.tormetoLabel1);
            this.tormetoGroupBox1.Controls.Add(this.NumberBoxRank);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoGroupBox1, true);
            this.tormetoGroupBox1.LabeledLineVisible = true;
            this.tormetoGroupBox1.Location = new System.Drawing.Point(0, 287);
            this.tormetoGroupBox1.Name = "tormetoGroupBox1";
            this.tormetoGroupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoGroupBox1.Size = new System.Drawing.Size(664, 42);
            this.tormetoGroupBox1.TabIndex = 7;
            this.tormetoGroupBox1.TabStop = false;
            this.tormetoGroupBox1.Text = "表示順位(&O)";
            // 
            // ComboBoxRankType
            // 
            this.ComboBoxRankType.DropDownWidth = 66;
            this.ComboBoxRankType.FormattingEnabled = true;
            this.ComboBoxRankType.Items.AddRange(new object[] {
            "上位",
            "下位"});
            this.ComboBoxRankType.Location = new System.Drawing.Point(6, 20);
            this.ComboBoxRankType.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ComboBoxRankType.MaxTextLength = 11;
            this.ComboBoxRankType.Name = "ComboBoxRankType";
            this.ComboBoxRankType.Size = new System.Drawing.Size(66, 20);
            this.ComboBoxRankType.TabIndex = 0;
            this.ComboBoxRankType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CheckBoxExceptZeroOrUnderTarget
            // 
            this.CheckBoxExceptZeroOrUnderTarget.Location = new System.Drawing.Point(143, 20);
            this.CheckBoxExceptZeroOrUnderTarget.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxExceptZeroOrUnderTarget.MaxTextLength = 24;
            this.CheckBoxExceptZeroOrUnderTarget.Name = "CheckBoxExceptZeroOrUnderTarget";
            this.CheckBoxExceptZeroOrUnderTarget.Size = new System.Drawing.Size(144, 20);
            this.CheckBoxExceptZeroOrUnderTarget.TabIndex = 3;
            this.CheckBoxExceptZeroOrUnderTarget.Text = "0以下は順位外に集計";
            this.CheckBoxExceptZeroOrUnderTarget.UseVisualStyleBackColor = true;
            this.CheckBoxExceptZeroOrUnderTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoLabel1
            // 
            this.tormetoLabel1.Location = new System.Drawing.Point(107, 20);
            this.tormetoLabel1.MaxTextLength = 5;
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(30, 20);
            this.tormetoLabel1.TabIndex = 2;
            this.tormetoLabel1.Text = "位";
            // 
            // NumberBoxRank
            // 
            this.NumberBoxRank.AutoRestore = true;
            this.NumberBoxRank.CellValue = "1";
            this.NumberBoxRank.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NumberBoxRank.IntegerDigit = ((short)(4));
            this.NumberBoxRank.Location = new System.Drawing.Point(71, 20);
            this.NumberBoxRank.MaxLimit = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.NumberBoxRank.MaxTextLength = 6;
            this.NumberBoxRank.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberBoxRank.Name = "NumberBoxRank";
            this.NumberBoxRank.Size = new System.Drawing.Size(36, 20);
            this.NumberBoxRank.TabIndex = 1;
            this.NumberBoxRank.TableType = typeof(string);
            this.NumberBoxRank.Text = "1";
            this.NumberBoxRank.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumberBoxRank.ZeroSuppress = false;
            this.NumberBoxRank.Enter += new System.EventHandler(this.SetStatusMessage);
            this.NumberBoxRank.Leave += new System.EventHandler(this.ClearStatusMessage);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(688, 554);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonTms;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputTarget;
        private TORMETO.Controls.TormetoGroupBox tormetoGroupBox1;
        private TORMETO.Controls.TormetoLabel tormetoLabel1;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixNumberBox NumberBoxRank;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineDenku;
        private TORMETO.Controls.TormetoComboBox ComboBoxDenku;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBumonGroup;
        private TORMETO.Controls.TormetoCheckBox CheckBoxExceptZeroOrUnderTarget;
        private TORMETO.Controls.TormetoComboBox ComboBoxRankType;
    }
}
