namespace TORMETO.Pelrinix.Client.Report.S6300
{
    partial class ConditionDialog
    {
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

        #region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
        {
            this.FlowLayoutPanelAggregate = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeSeisanDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxDen = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.MultiCheckBoxOutputTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineJyoken = new TORMETO.Controls.TormetoLabeledLine();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.MultiRadioButtonPayment = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CheckBoxOutput = new TORMETO.Controls.TormetoCheckBox();
            this.MultiCheckBoxOutputKamoku = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.CheckBoxCalculateFurikaeDenpyo = new TORMETO.Controls.TormetoCheckBox();
            this.MultiCheckBoxOutputItem = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelAggregate.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            // 
            // 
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 406);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(621, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.RadioOutputType.Size = new System.Drawing.Size(621, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(387, 510);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(483, 510);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(561, 510);
            // 
            // FlowLayoutPanelAggregate
            // 
            this.FlowLayoutPanelAggregate.AutoSize = true;
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeDate);
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeNumberBoxDen);
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeSeisanDate);
            this.FlowLayoutPanelAggregate.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.FlowLayoutPanelAggregate, true);
            this.FlowLayoutPanelAggregate.Location = new System.Drawing.Point(6, 20);
            this.FlowLayoutPanelAggregate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.FlowLayoutPanelAggregate.Name = "FlowLayoutPanelAggregate";
            this.FlowLayoutPanelAggregate.Size = new System.Drawing.Size(390, 95);
            this.FlowLayoutPanelAggregate.TabIndex = 2;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "支払日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(390, 20);
            this.RangeDate.TabIndex = 0;
            this.RangeDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeSeisanDate
            // 
            this.RangeSeisanDate.AllowEmpty = true;
            this.RangeSeisanDate.AutoTopMargin = false;
            this.RangeSeisanDate.ClientProcess = null;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeSeisanDate, true);
            this.RangeSeisanDate.Holidays = null;
            this.RangeSeisanDate.Location = new System.Drawing.Point(0, 50);
            this.RangeSeisanDate.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeSeisanDate.MaxLabelLength = 14;
            this.RangeSeisanDate.Name = "RangeSeisanDate";
            this.RangeSeisanDate.RangeGroupBoxText = "対象精算日";
            this.RangeSeisanDate.RangeGroupBoxVisible = false;
            this.RangeSeisanDate.Size = new System.Drawing.Size(390, 20);
            this.RangeSeisanDate.TabIndex = 2;
            this.RangeSeisanDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeSeisanDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeNumberBoxDen
            // 
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeNumberBoxDen, true);
            this.RangeNumberBoxDen.LabelText = "伝票No";
            this.RangeNumberBoxDen.Location = new System.Drawing.Point(0, 25);
            this.RangeNumberBoxDen.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeNumberBoxDen.MaxLabelLength = 14;
            this.RangeNumberBoxDen.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxDen.Name = "RangeNumberBoxDen";
            this.RangeNumberBoxDen.ShowCalculator = false;
            this.RangeNumberBoxDen.Size = new System.Drawing.Size(330, 20);
            this.RangeNumberBoxDen.StatusMsg = null;
            this.RangeNumberBoxDen.TabIndex = 1;
            this.RangeNumberBoxDen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxDen.TextFrom = "1";
            this.RangeNumberBoxDen.TextTo = "99999999";
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberAndAlphabet;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(0, 75);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(390, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // MultiCheckBoxOutputTarget
            // 
            this.MultiCheckBoxOutputTarget.ClientProcess = null;
            this.MultiCheckBoxOutputTarget.FixColumnCount = 8;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.MultiCheckBoxOutputTarget, true);
            this.MultiCheckBoxOutputTarget.GroupBoxVisible = false;
            this.MultiCheckBoxOutputTarget.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, ""));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, ""));
            this.MultiCheckBoxOutputTarget.LabeledLineVisible = true;
            this.MultiCheckBoxOutputTarget.Location = new System.Drawing.Point(0, 0);
            this.MultiCheckBoxOutputTarget.Name = "MultiCheckBoxOutputTarget";
            this.MultiCheckBoxOutputTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputTarget.Size = new System.Drawing.Size(492, 40);
            this.MultiCheckBoxOutputTarget.TabIndex = 0;
            this.MultiCheckBoxOutputTarget.Text = "出力対象種別(&F)";
            this.MultiCheckBoxOutputTarget.XMargin = 6;
            this.MultiCheckBoxOutputTarget.SelectedValueChanged += new System.EventHandler(this.MultiCheckBoxOutputTarget_SelectedValueChanged);
            this.MultiCheckBoxOutputTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledLineJyoken);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.FlowLayoutPanelAggregate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonPayment);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiCheckBoxOutputItem);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(619, 324);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // LabeledLineJyoken
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledLineJyoken, true);
            this.LabeledLineJyoken.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineJyoken.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineJyoken.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.LabeledLineJyoken.Name = "LabeledLineJyoken";
            this.LabeledLineJyoken.Size = new System.Drawing.Size(546, 20);
            this.LabeledLineJyoken.TabIndex = 1;
            this.LabeledLineJyoken.Text = "集計条件(&A)";
            this.LabeledLineJyoken.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 123);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(492, 63);
            this.PelrinixBunruiItems.TabIndex = 2;
            this.PelrinixBunruiItems.DialogResultOK += new System.EventHandler(this.PelrinixBunruiItems_DialogResultOK);
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiRadioButtonPayment
            // 
            this.MultiRadioButtonPayment.AutoTextSize = false;
            this.MultiRadioButtonPayment.BindingEntity = null;
            this.MultiRadioButtonPayment.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButtonPayment, true);
            this.MultiRadioButtonPayment.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "種別毎表示", 20, ""));
            this.MultiRadioButtonPayment.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "同列表示", 20, ""));
            this.MultiRadioButtonPayment.LabeledLineVisible = true;
            this.MultiRadioButtonPayment.Location = new System.Drawing.Point(500, 98);
            this.MultiRadioButtonPayment.Margin = new System.Windows.Forms.Padding(9, 9, 0, 0);
            this.MultiRadioButtonPayment.Name = "MultiRadioButtonPayment";
            this.MultiRadioButtonPayment.Size = new System.Drawing.Size(119, 56);
            this.MultiRadioButtonPayment.TabIndex = 3;
            this.MultiRadioButtonPayment.TargetProperty = null;
            this.MultiRadioButtonPayment.Text = "支払額の表示(&J)";
            this.MultiRadioButtonPayment.Vertical = true;
            this.MultiRadioButtonPayment.XMargin = 6;
            this.MultiRadioButtonPayment.YMargin = 6;
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel3.Controls.Add(this.MultiCheckBoxOutputTarget);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.CheckBoxOutput);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.MultiCheckBoxOutputKamoku);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.CheckBoxCalculateFurikaeDenpyo);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(0, 194);
            this.tormetoFlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(492, 130);
            this.tormetoFlowLayoutPanel3.TabIndex = 4;
            // 
            // CheckBoxOutput
            // 
            this.CheckBoxOutput.AutoTextSize = false;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.CheckBoxOutput, true);
            this.CheckBoxOutput.Location = new System.Drawing.Point(6, 41);
            this.CheckBoxOutput.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.CheckBoxOutput.Name = "CheckBoxOutput";
            this.CheckBoxOutput.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxOutput.TabIndex = 1;
            this.CheckBoxOutput.Text = "複種別は選択以外も表示する";
            this.CheckBoxOutput.UseVisualStyleBackColor = true;
            // 
            // MultiCheckBoxOutputKamoku
            // 
            this.MultiCheckBoxOutputKamoku.AutoLayout = false;
            this.MultiCheckBoxOutputKamoku.AutoTextSize = false;
            this.MultiCheckBoxOutputKamoku.ClientProcess = null;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.MultiCheckBoxOutputKamoku, true);
            this.MultiCheckBoxOutputKamoku.GroupBoxVisible = false;
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "買掛", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "未払", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "前払", 0, ""));
            this.MultiCheckBoxOutputKamoku.LabeledLineVisible = true;
            this.MultiCheckBoxOutputKamoku.Location = new System.Drawing.Point(0, 69);
            this.MultiCheckBoxOutputKamoku.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxOutputKamoku.Name = "MultiCheckBoxOutputKamoku";
            this.MultiCheckBoxOutputKamoku.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputKamoku.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputKamoku.Size = new System.Drawing.Size(420, 40);
            this.MultiCheckBoxOutputKamoku.TabIndex = 10;
            this.MultiCheckBoxOutputKamoku.Text = "出力対象科目(&G)";
            this.MultiCheckBoxOutputKamoku.XMargin = 6;
            // 
            // CheckBoxCalculateFurikaeDenpyo
            // 
            this.CheckBoxCalculateFurikaeDenpyo.Location = new System.Drawing.Point(6, 110);
            this.CheckBoxCalculateFurikaeDenpyo.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.CheckBoxCalculateFurikaeDenpyo.MaxTextLength = 45;
            this.CheckBoxCalculateFurikaeDenpyo.Name = "CheckBoxCalculateFurikaeDenpyo";
            this.CheckBoxCalculateFurikaeDenpyo.Size = new System.Drawing.Size(270, 20);
            this.CheckBoxCalculateFurikaeDenpyo.TabIndex = 11;
            this.CheckBoxCalculateFurikaeDenpyo.Text = "前払金から振り替えた伝票を集計する";
            this.CheckBoxCalculateFurikaeDenpyo.UseVisualStyleBackColor = true;
            // 
            // MultiCheckBoxOutputItem
            // 
            this.MultiCheckBoxOutputItem.AutoLayout = false;
            this.MultiCheckBoxOutputItem.AutoTextSize = false;
            this.MultiCheckBoxOutputItem.ClientProcess = null;
            this.MultiCheckBoxOutputItem.GroupBoxVisible = false;
            this.MultiCheckBoxOutputItem.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiCheckBoxOutputItem.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "プロジェクト", 20, "プロジェクト"));
            this.MultiCheckBoxOutputItem.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "対象精算日", 20, ""));
            this.MultiCheckBoxOutputItem.LabeledLineVisible = true;
            this.MultiCheckBoxOutputItem.Location = new System.Drawing.Point(500, 194);
            this.MultiCheckBoxOutputItem.Margin = new System.Windows.Forms.Padding(9, 9, 0, 0);
            this.MultiCheckBoxOutputItem.Name = "MultiCheckBoxOutputItem";
            this.MultiCheckBoxOutputItem.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputItem.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputItem.Size = new System.Drawing.Size(118, 60);
            this.MultiCheckBoxOutputItem.TabIndex = 5;
            this.MultiCheckBoxOutputItem.Text = "出力項目(&Y)";
            this.MultiCheckBoxOutputItem.XMargin = 6;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(619, 324);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 566);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.FlowLayoutPanelAggregate.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

		private TORMETO.Controls.TormetoRangeDate RangeDate;	//支払日
		private TORMETO.Controls.TormetoRangeDate RangeSeisanDate;	//対象精算日
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelAggregate;	//集計条件
		private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputTarget;
		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
		private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxDen;		//伝票番号
		private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputItem;		//出力項目
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonPayment;		//支払額の表示
		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
		private TORMETO.Controls.TormetoCheckBox CheckBoxOutput;		//複種別は選択以外も表示する
		private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;		//分類項目の出力
		private TORMETO.Controls.TormetoLabeledLine LabeledLineJyoken;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;			//部門グループコードのセット
		private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputKamoku;		//出力対象科目
		private TORMETO.Controls.TormetoCheckBox CheckBoxCalculateFurikaeDenpyo;		//前払金から振り替えた伝票を集計する
	}
}
