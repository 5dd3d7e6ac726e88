namespace TORMETO.Pelrinix.Client.Report.HP200
{
    internal partial class ConditionDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxTarget = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxCompare1 = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxCompare2 = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeComboBoxRank = new TORMETO.Pelrinix.UIParts.ComboBox.PelrinixRangeComboBox();
            this.RangeNumberBoxJuni = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 308);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(628, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(553, 39);
            this.RadioOutputType.YMargin = 6;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(319, 247);
            this.ButtonOK.Text = "印刷指示(F5(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(415, 247);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(493, 247);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonType);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeComboBoxRank);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeNumberBoxJuni);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 12);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(556, 163);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // MultiRadioButtonType
            // 
            this.MultiRadioButtonType.AutoTextSize = false;
            this.MultiRadioButtonType.BindingEntity = null;
            this.MultiRadioButtonType.ClientProcess = null;
            this.MultiRadioButtonType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "得意先", 10, ""));
            this.MultiRadioButtonType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "商品", 8, ""));
            this.MultiRadioButtonType.LabeledLineVisible = true;
            this.MultiRadioButtonType.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonType.Name = "MultiRadioButtonType";
            this.MultiRadioButtonType.Size = new System.Drawing.Size(176, 40);
            this.MultiRadioButtonType.TabIndex = 0;
            this.MultiRadioButtonType.TargetProperty = null;
            this.MultiRadioButtonType.Text = "集計対象(&A)";
            this.MultiRadioButtonType.XMargin = 6;
            this.MultiRadioButtonType.YMargin = 6;
            this.MultiRadioButtonType.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonType_SelectedValueChanged);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxTarget);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxCompare1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxCompare2);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(187, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(266, 90);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(3, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(260, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "期間(&B)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxTarget
            // 
            this.LabeledComboBoxTarget.ClientProcess = null;
            this.LabeledComboBoxTarget.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxTarget, true);
            this.LabeledComboBoxTarget.Items.AddRange(new object[] {
            "きかん１",
            "きかん２",
            "きかん３"});
            this.LabeledComboBoxTarget.LabelText = "対象期間";
            this.LabeledComboBoxTarget.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxTarget.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabeledComboBoxTarget.MaxLabelLength = 14;
            this.LabeledComboBoxTarget.MaxTextLength = 26;
            this.LabeledComboBoxTarget.Name = "LabeledComboBoxTarget";
            this.LabeledComboBoxTarget.SelectedIndex = -1;
            this.LabeledComboBoxTarget.SelectedItem = null;
            this.LabeledComboBoxTarget.SelectedText = "";
            this.LabeledComboBoxTarget.SelectedValue = null;
            this.LabeledComboBoxTarget.Size = new System.Drawing.Size(240, 20);
            this.LabeledComboBoxTarget.TabIndex = 1;
            // 
            // LabeledComboBoxCompare1
            // 
            this.LabeledComboBoxCompare1.ClientProcess = null;
            this.LabeledComboBoxCompare1.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxCompare1, true);
            this.LabeledComboBoxCompare1.Items.AddRange(new object[] {
            "※指定なっしんぐ",
            "きかん１",
            "きかん２",
            "きかん３"});
            this.LabeledComboBoxCompare1.LabelText = "比較期間１";
            this.LabeledComboBoxCompare1.Location = new System.Drawing.Point(6, 45);
            this.LabeledComboBoxCompare1.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledComboBoxCompare1.MaxLabelLength = 14;
            this.LabeledComboBoxCompare1.MaxTextLength = 26;
            this.LabeledComboBoxCompare1.Name = "LabeledComboBoxCompare1";
            this.LabeledComboBoxCompare1.SelectedIndex = -1;
            this.LabeledComboBoxCompare1.SelectedItem = null;
            this.LabeledComboBoxCompare1.SelectedText = "";
            this.LabeledComboBoxCompare1.SelectedValue = null;
            this.LabeledComboBoxCompare1.Size = new System.Drawing.Size(240, 20);
            this.LabeledComboBoxCompare1.TabIndex = 2;
            // 
            // LabeledComboBoxCompare2
            // 
            this.LabeledComboBoxCompare2.ClientProcess = null;
            this.LabeledComboBoxCompare2.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxCompare2, true);
            this.LabeledComboBoxCompare2.Items.AddRange(new object[] {
            "※指定なっしんぐ",
            "きかん１",
            "きかん２",
            "きかん３"});
            this.LabeledComboBoxCompare2.LabelText = "比較期間２";
            this.LabeledComboBoxCompare2.Location = new System.Drawing.Point(6, 70);
            this.LabeledComboBoxCompare2.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabeledComboBoxCompare2.MaxLabelLength = 14;
            this.LabeledComboBoxCompare2.MaxTextLength = 26;
            this.LabeledComboBoxCompare2.Name = "LabeledComboBoxCompare2";
            this.LabeledComboBoxCompare2.SelectedIndex = -1;
            this.LabeledComboBoxCompare2.SelectedItem = null;
            this.LabeledComboBoxCompare2.SelectedText = "";
            this.LabeledComboBoxCompare2.SelectedValue = null;
            this.LabeledComboBoxCompare2.Size = new System.Drawing.Size(240, 20);
            this.LabeledComboBoxCompare2.TabIndex = 3;
            // 
            // tormetoLabeledLine2
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 98);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(470, 20);
            this.tormetoLabeledLine2.TabIndex = 2;
            this.tormetoLabeledLine2.Text = "出力範囲(&H)";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeComboBoxRank
            // 
            this.RangeComboBoxRank.AutoTopMargin = false;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeComboBoxRank, true);
            this.RangeComboBoxRank.Location = new System.Drawing.Point(6, 118);
            this.RangeComboBoxRank.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeComboBoxRank.MaxLabelLength = 14;
            this.RangeComboBoxRank.MaxLength = 0;
            this.RangeComboBoxRank.Name = "RangeComboBoxRank";
            this.RangeComboBoxRank.RangeGroupBoxText = "ランク";
            this.RangeComboBoxRank.RangeGroupBoxVisible = false;
            this.RangeComboBoxRank.SelectedItemFrom = null;
            this.RangeComboBoxRank.SelectedItemTo = null;
            this.RangeComboBoxRank.Size = new System.Drawing.Size(354, 20);
            this.RangeComboBoxRank.TabIndex = 3;
            // 
            // RangeNumberBoxJuni
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeNumberBoxJuni, true);
            this.RangeNumberBoxJuni.LabelText = "順位";
            this.RangeNumberBoxJuni.Location = new System.Drawing.Point(6, 143);
            this.RangeNumberBoxJuni.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeNumberBoxJuni.MaxLabelLength = 14;
            this.RangeNumberBoxJuni.MaxLength = 6;
            this.RangeNumberBoxJuni.MaxTextLength = 20;
            this.RangeNumberBoxJuni.Name = "RangeNumberBoxJuni";
            this.RangeNumberBoxJuni.ShowCalculator = false;
            this.RangeNumberBoxJuni.Size = new System.Drawing.Size(354, 20);
            this.RangeNumberBoxJuni.StatusMsg = null;
            this.RangeNumberBoxJuni.TabIndex = 4;
            this.RangeNumberBoxJuni.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxJuni.TextFrom = "";
            this.RangeNumberBoxJuni.TextTo = "";
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(453, 9);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(1, 9, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.tormetoPanel1.Size = new System.Drawing.Size(103, 60);
            this.tormetoPanel1.TabIndex = 105;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(3, 10);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 303);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OkText = "印刷指示(F5";
            this.OutputDigitButtonVisible = true;
            this.OutputRangeVisible = false;
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonType;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxTarget;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxCompare1;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxCompare2;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine2;
        private TORMETO.Pelrinix.UIParts.ComboBox.PelrinixRangeComboBox RangeComboBoxRank;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxJuni;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
    }
}
