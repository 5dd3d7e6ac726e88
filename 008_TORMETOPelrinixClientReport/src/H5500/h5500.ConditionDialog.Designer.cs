namespace TORMETO.Pelrinix.Client.Report.H5500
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
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.ComboBoxRireki = new TORMETO.Controls.TormetoComboBox();
            this.tormetoLabel3 = new TORMETO.Controls.TormetoLabel();
            this.tormetoLabel2 = new TORMETO.Controls.TormetoLabel();
            this.ComboBoxArrears = new TORMETO.Controls.TormetoComboBox();
            this.tormetoLabel4 = new TORMETO.Controls.TormetoLabel();
            this.CheckBoxOutput = new TORMETO.Controls.TormetoCheckBox();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 263);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(548, 92);
            this.BaseMultiOutputRange.TabIndex = 3;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(548, 39);
            this.RadioOutputType.YMargin = 6;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(314, 367);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(410, 367);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(488, 367);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 56);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(548, 190);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 1);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(548, 20);
            this.tormetoLabeledLine1.TabIndex = 1;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxRireki);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel3);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel2);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxArrears);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel4);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CheckBoxOutput);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 26);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(548, 164);
            this.tormetoFlowLayoutPanel2.TabIndex = 2;
            // 
            // tormetoLabel1
            // 
            this.tormetoLabel1.Location = new System.Drawing.Point(6, 2);
            this.tormetoLabel1.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.tormetoLabel1.MaxTextLength = 4;
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel1.TabIndex = 0;
            this.tormetoLabel1.Text = "前";
            // 
            // ComboBoxRireki
            // 
            this.ComboBoxRireki.DropDownWidth = 60;
            this.ComboBoxRireki.FormattingEnabled = true;
            this.ComboBoxRireki.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.ComboBoxRireki.Location = new System.Drawing.Point(35, 2);
            this.ComboBoxRireki.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.ComboBoxRireki.MaxTextLength = 10;
            this.ComboBoxRireki.Name = "ComboBoxRireki";
            this.ComboBoxRireki.Size = new System.Drawing.Size(60, 20);
            this.ComboBoxRireki.TabIndex = 1;
            // 
            // tormetoLabel3
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabel3, true);
            this.tormetoLabel3.Location = new System.Drawing.Point(100, 2);
            this.tormetoLabel3.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.tormetoLabel3.MaxTextLength = 30;
            this.tormetoLabel3.Name = "tormetoLabel3";
            this.tormetoLabel3.Size = new System.Drawing.Size(180, 20);
            this.tormetoLabel3.TabIndex = 2;
            this.tormetoLabel3.Text = "回までの請求履歴を表示";
            // 
            // tormetoLabel2
            // 
            this.tormetoLabel2.Location = new System.Drawing.Point(6, 23);
            this.tormetoLabel2.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.tormetoLabel2.MaxTextLength = 14;
            this.tormetoLabel2.Name = "tormetoLabel2";
            this.tormetoLabel2.Size = new System.Drawing.Size(84, 20);
            this.tormetoLabel2.TabIndex = 3;
            this.tormetoLabel2.Text = "残高滞留回数";
            // 
            // ComboBoxArrears
            // 
            this.ComboBoxArrears.DropDownWidth = 120;
            this.ComboBoxArrears.FormattingEnabled = true;
            this.ComboBoxArrears.Items.AddRange(new object[] {
            "1回以上",
            "2回以上",
            "3回以上"});
            this.ComboBoxArrears.Location = new System.Drawing.Point(95, 23);
            this.ComboBoxArrears.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.ComboBoxArrears.Name = "ComboBoxArrears";
            this.ComboBoxArrears.Size = new System.Drawing.Size(120, 20);
            this.ComboBoxArrears.TabIndex = 4;
            // 
            // tormetoLabel4
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabel4, true);
            this.tormetoLabel4.Location = new System.Drawing.Point(220, 23);
            this.tormetoLabel4.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.tormetoLabel4.MaxTextLength = 15;
            this.tormetoLabel4.Name = "tormetoLabel4";
            this.tormetoLabel4.Size = new System.Drawing.Size(90, 20);
            this.tormetoLabel4.TabIndex = 5;
            this.tormetoLabel4.Text = "を表示";
            // 
            // CheckBoxOutput
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CheckBoxOutput, true);
            this.CheckBoxOutput.Location = new System.Drawing.Point(6, 48);
            this.CheckBoxOutput.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CheckBoxOutput.MaxTextLength = 40;
            this.CheckBoxOutput.Name = "CheckBoxOutput";
            this.CheckBoxOutput.Size = new System.Drawing.Size(240, 20);
            this.CheckBoxOutput.TabIndex = 6;
            this.CheckBoxOutput.Text = "残高なし、取引なしの得意先の出力";
            this.CheckBoxOutput.UseVisualStyleBackColor = true;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.SingleByteNumeric;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 73);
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
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 101);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(548, 63);
            this.PelrinixBunruiItems.TabIndex = 8;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 423);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoComboBox ComboBoxRireki;
        private TORMETO.Controls.TormetoLabel tormetoLabel3;
        private TORMETO.Controls.TormetoLabel tormetoLabel2;
        private TORMETO.Controls.TormetoComboBox ComboBoxArrears;
        private TORMETO.Controls.TormetoLabel tormetoLabel4;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoLabel tormetoLabel1;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOutput;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
    }
}
