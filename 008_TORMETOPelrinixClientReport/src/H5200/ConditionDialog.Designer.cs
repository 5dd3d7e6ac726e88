namespace TORMETO.Pelrinix.Client.Report.H5200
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanelRadioButton = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RadioButtonTMS = new TORMETO.Controls.TormetoRadioButton();
            this.RadioButtonSeikyubi = new TORMETO.Controls.TormetoRadioButton();
            this.FlowLayoutPanelContents = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetSmb = new TORMETO.Controls.TormetoCodeSet();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.ButtonRangeSelect = new TORMETO.Controls.TormetoButton();
            this.CheckBoxSeikyuZandaka = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxKikanUriage = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.RangeZeikomiUriagedaka = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.BunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.FlowLayoutPanelRadioButton.SuspendLayout();
            this.FlowLayoutPanelContents.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(9, 354);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(549, 92);
            this.BaseMultiOutputRange.TabIndex = 4;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(546, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(312, 458);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(408, 458);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(486, 458);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.FlowLayoutPanelRadioButton);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.FlowLayoutPanelContents);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxSeikyuZandaka);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxKikanUriage);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeZeikomiUriagedaka);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(546, 218);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "発行対象(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanelRadioButton
            // 
            this.FlowLayoutPanelRadioButton.AutoSize = true;
            this.FlowLayoutPanelRadioButton.Controls.Add(this.RadioButtonTMS);
            this.FlowLayoutPanelRadioButton.Controls.Add(this.RadioButtonSeikyubi);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.FlowLayoutPanelRadioButton, true);
            this.FlowLayoutPanelRadioButton.Location = new System.Drawing.Point(0, 20);
            this.FlowLayoutPanelRadioButton.Name = "FlowLayoutPanelRadioButton";
            this.FlowLayoutPanelRadioButton.Size = new System.Drawing.Size(367, 20);
            this.FlowLayoutPanelRadioButton.TabIndex = 1;
            // 
            // RadioButtonTMS
            // 
            this.RadioButtonTMS.AutoSize = true;
            this.RadioButtonTMS.Checked = true;
            this.RadioButtonTMS.Location = new System.Drawing.Point(6, 0);
            this.RadioButtonTMS.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RadioButtonTMS.MaxTextLength = 30;
            this.RadioButtonTMS.Name = "RadioButtonTMS";
            this.RadioButtonTMS.Size = new System.Drawing.Size(180, 20);
            this.RadioButtonTMS.TabIndex = 0;
            this.RadioButtonTMS.TabStop = true;
            this.RadioButtonTMS.Text = "請求期間の得意先一覧";
            this.RadioButtonTMS.UseVisualStyleBackColor = true;
            this.RadioButtonTMS.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.RadioButtonTMS.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // RadioButtonSeikyubi
            // 
            this.RadioButtonSeikyubi.AutoSize = true;
            this.RadioButtonSeikyubi.Location = new System.Drawing.Point(187, 0);
            this.RadioButtonSeikyubi.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.RadioButtonSeikyubi.MaxTextLength = 30;
            this.RadioButtonSeikyubi.Name = "RadioButtonSeikyubi";
            this.RadioButtonSeikyubi.Size = new System.Drawing.Size(180, 20);
            this.RadioButtonSeikyubi.TabIndex = 1;
            this.RadioButtonSeikyubi.Text = "得意先の請求日一覧";
            this.RadioButtonSeikyubi.UseVisualStyleBackColor = true;
            this.RadioButtonSeikyubi.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.RadioButtonSeikyubi.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // FlowLayoutPanelContents
            // 
            this.FlowLayoutPanelContents.AutoSize = true;
            this.FlowLayoutPanelContents.Controls.Add(this.CodeSetSmb);
            this.FlowLayoutPanelContents.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.FlowLayoutPanelContents, true);
            this.FlowLayoutPanelContents.Location = new System.Drawing.Point(0, 48);
            this.FlowLayoutPanelContents.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanelContents.Name = "FlowLayoutPanelContents";
            this.FlowLayoutPanelContents.Size = new System.Drawing.Size(449, 47);
            this.FlowLayoutPanelContents.TabIndex = 2;
            // 
            // CodeSetSmb
            // 
            this.CodeSetSmb.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.CodeSetSmb.AutoRestore = true;
            this.CodeSetSmb.AutoTopMargin = false;
            this.CodeSetSmb.ClientProcess = null;
            this.CodeSetSmb.FillZeroFlag = true;
            this.CodeSetSmb.FillZeroLength = 2;
            this.FlowLayoutPanelContents.SetFlowBreak(this.CodeSetSmb, true);
            this.CodeSetSmb.GroupBoxVisible = false;
            this.CodeSetSmb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetSmb.LimitLength = 2;
            this.CodeSetSmb.Location = new System.Drawing.Point(6, 0);
            this.CodeSetSmb.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.CodeSetSmb.MaxNameLength = 33;
            this.CodeSetSmb.Name = "CodeSetSmb";
            this.CodeSetSmb.Size = new System.Drawing.Size(360, 20);
            this.CodeSetSmb.TabIndex = 0;
            this.CodeSetSmb.Text = "請求締日";
            this.CodeSetSmb.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetSmb_ClickReferButton2);
            this.CodeSetSmb.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetSmb_CodeTextValidating2);
            this.CodeSetSmb.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ButtonRangeSelect);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 25);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(449, 22);
            this.tormetoFlowLayoutPanel2.TabIndex = 3;
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.DirectInput = false;
            this.RangeDate.EmptyIfDisabled = true;
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 1);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "請求期間";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.ShowCalendar = false;
            this.RangeDate.Size = new System.Drawing.Size(348, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonRangeSelect
            // 
            this.ButtonRangeSelect.Enabled = false;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.ButtonRangeSelect, true);
            this.ButtonRangeSelect.Location = new System.Drawing.Point(365, 0);
            this.ButtonRangeSelect.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ButtonRangeSelect.MaxTextLength = 14;
            this.ButtonRangeSelect.Name = "ButtonRangeSelect";
            this.ButtonRangeSelect.Size = new System.Drawing.Size(84, 22);
            this.ButtonRangeSelect.TabIndex = 2;
            this.ButtonRangeSelect.TabStop = false;
            this.ButtonRangeSelect.Text = "期間選択(&Q)...";
            this.ButtonRangeSelect.UseVisualStyleBackColor = true;
            this.ButtonRangeSelect.Click += new System.EventHandler(this.ButtonRangeSelect_Click);
            // 
            // CheckBoxSeikyuZandaka
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxSeikyuZandaka, true);
            this.CheckBoxSeikyuZandaka.Location = new System.Drawing.Point(6, 100);
            this.CheckBoxSeikyuZandaka.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CheckBoxSeikyuZandaka.MaxTextLength = 60;
            this.CheckBoxSeikyuZandaka.Name = "CheckBoxSeikyuZandaka";
            this.CheckBoxSeikyuZandaka.Size = new System.Drawing.Size(360, 20);
            this.CheckBoxSeikyuZandaka.TabIndex = 19;
            this.CheckBoxSeikyuZandaka.Text = "請求残高が無い得意先の出力";
            this.CheckBoxSeikyuZandaka.UseVisualStyleBackColor = true;
            // 
            // CheckBoxKikanUriage
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxKikanUriage, true);
            this.CheckBoxKikanUriage.Location = new System.Drawing.Point(6, 125);
            this.CheckBoxKikanUriage.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CheckBoxKikanUriage.MaxTextLength = 60;
            this.CheckBoxKikanUriage.Name = "CheckBoxKikanUriage";
            this.CheckBoxKikanUriage.Size = new System.Drawing.Size(360, 20);
            this.CheckBoxKikanUriage.TabIndex = 20;
            this.CheckBoxKikanUriage.Text = "期間売上が無くて、請求残高が有る得意先の出力";
            this.CheckBoxKikanUriage.UseVisualStyleBackColor = true;
            // 
            // tormetoLabeledLine2
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 153);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 1);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine2.TabIndex = 21;
            this.tormetoLabeledLine2.Text = "集計条件(&B)";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HalfWidthKatakana;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 173);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 22;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // RangeZeikomiUriagedaka
            // 
            this.RangeZeikomiUriagedaka.AllowMinus = true;
            this.RangeZeikomiUriagedaka.FormatComma = true;
            this.RangeZeikomiUriagedaka.FormatDecimal = false;
            this.RangeZeikomiUriagedaka.IntegerDigit = ((short)(12));
            this.RangeZeikomiUriagedaka.LabelText = "税込売上高";
            this.RangeZeikomiUriagedaka.Location = new System.Drawing.Point(6, 198);
            this.RangeZeikomiUriagedaka.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeZeikomiUriagedaka.MaxLength = 16;
            this.RangeZeikomiUriagedaka.MaxLimit = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.RangeZeikomiUriagedaka.MinLimit = new decimal(new int[] {
            -727379969,
            232,
            0,
            -2147483648});
            this.RangeZeikomiUriagedaka.MinusIntegerDigit = ((short)(12));
            this.RangeZeikomiUriagedaka.Name = "RangeZeikomiUriagedaka";
            this.RangeZeikomiUriagedaka.ShowCalculator = true;
            this.RangeZeikomiUriagedaka.Size = new System.Drawing.Size(366, 20);
            this.RangeZeikomiUriagedaka.StatusMsg = null;
            this.RangeZeikomiUriagedaka.TabIndex = 23;
            this.RangeZeikomiUriagedaka.TextFrom = "";
            this.RangeZeikomiUriagedaka.TextTo = "";
            // 
            // BunruiItems
            // 
            this.BunruiItems.ControlProp.TitleText1 = "毎";
            this.BunruiItems.ControlProp.TitleText2 = "別";
            this.BunruiItems.ControlProp.TitleText3 = "";
            this.BunruiItems.ControlProp.TitleText4 = "";
            this.BunruiItems.ControlText = "分類項目(&E)";
            this.BunruiItems.Location = new System.Drawing.Point(12, 285);
            this.BunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.BunruiItems.Name = "BunruiItems";
            this.BunruiItems.ProgramID = null;
            this.BunruiItems.ProgramName = null;
            this.BunruiItems.Size = new System.Drawing.Size(441, 63);
            this.BunruiItems.TabIndex = 2;
            this.BunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(462, 326);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 3;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 514);
            this.Controls.Add(this.ButtonOutputItem);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.Controls.Add(this.BunruiItems);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Text = "条件指示";
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.BunruiItems, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOutputItem, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.FlowLayoutPanelRadioButton.ResumeLayout(false);
            this.FlowLayoutPanelRadioButton.PerformLayout();
            this.FlowLayoutPanelContents.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoCodeSet CodeSetSmb;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoButton ButtonRangeSelect;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems BunruiItems;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelRadioButton;
        private TORMETO.Controls.TormetoRadioButton RadioButtonTMS;
        private TORMETO.Controls.TormetoRadioButton RadioButtonSeikyubi;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelContents;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoCheckBox CheckBoxSeikyuZandaka;
        private TORMETO.Controls.TormetoCheckBox CheckBoxKikanUriage;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine2;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeZeikomiUriagedaka;

    }
}
