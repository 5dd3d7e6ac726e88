namespace TORMETO.Pelrinix.Client.Report.HP200 {
    partial class MainForm {

        System.ComponentModel.IContainer components = null;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonType;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxTarget;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxCompare1;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxCompare2;
        private TORMETO.Controls.TormetoLabel LabelTani;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledComboBoxTarget = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxCompare1 = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxCompare2 = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabelTani = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(559, 146);
            this.PelrinixInquiryTable.TreeViewVisible = false;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(584, 285);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LabelTani);
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Size = new System.Drawing.Size(560, 261);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.LabelTani, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(475, 0);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 127);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0);
            this.panelInquiryTable.Size = new System.Drawing.Size(559, 146);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 356);
            this.FunctionBar.Size = new System.Drawing.Size(584, 24);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonType);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxTarget);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxCompare1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxCompare2);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(276, 95);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // MultiRadioButtonType
            // 
            this.MultiRadioButtonType.AutoTopMargin = false;
            this.MultiRadioButtonType.BindingEntity = null;
            this.MultiRadioButtonType.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButtonType, true);
            this.MultiRadioButtonType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(((object)("0")), "得意先", 10, ""));
            this.MultiRadioButtonType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item(((object)("0")), "商品", 8, ""));
            this.MultiRadioButtonType.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonType.Name = "MultiRadioButtonType";
            this.MultiRadioButtonType.Size = new System.Drawing.Size(242, 20);
            this.MultiRadioButtonType.TabIndex = 0;
            this.MultiRadioButtonType.TargetProperty = null;
            this.MultiRadioButtonType.Text = "集計対象(&A)";
            this.MultiRadioButtonType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxTarget
            // 
            this.LabeledComboBoxTarget.ClientProcess = null;
            this.LabeledComboBoxTarget.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxTarget, true);
            this.LabeledComboBoxTarget.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTarget.Items.AddRange(new object[] {
            "きかん１",
            "きかん２",
            "きかん３"});
            this.LabeledComboBoxTarget.LabelText = "対象期間(&B)";
            this.LabeledComboBoxTarget.Location = new System.Drawing.Point(0, 25);
            this.LabeledComboBoxTarget.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledComboBoxTarget.MaxTextLength = 26;
            this.LabeledComboBoxTarget.Name = "LabeledComboBoxTarget";
            this.LabeledComboBoxTarget.SelectedIndex = -1;
            this.LabeledComboBoxTarget.SelectedItem = null;
            this.LabeledComboBoxTarget.SelectedText = "";
            this.LabeledComboBoxTarget.SelectedValue = null;
            this.LabeledComboBoxTarget.Size = new System.Drawing.Size(276, 20);
            this.LabeledComboBoxTarget.TabIndex = 1;
            this.LabeledComboBoxTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxCompare1
            // 
            this.LabeledComboBoxCompare1.ClientProcess = null;
            this.LabeledComboBoxCompare1.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxCompare1, true);
            this.LabeledComboBoxCompare1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxCompare1.Items.AddRange(new object[] {
            "指定なっしんぐ",
            "きかん１",
            "きかん２",
            "きかん３"});
            this.LabeledComboBoxCompare1.LabelText = "比較期間１(&C)";
            this.LabeledComboBoxCompare1.Location = new System.Drawing.Point(0, 50);
            this.LabeledComboBoxCompare1.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledComboBoxCompare1.MaxTextLength = 26;
            this.LabeledComboBoxCompare1.Name = "LabeledComboBoxCompare1";
            this.LabeledComboBoxCompare1.SelectedIndex = -1;
            this.LabeledComboBoxCompare1.SelectedItem = null;
            this.LabeledComboBoxCompare1.SelectedText = "";
            this.LabeledComboBoxCompare1.SelectedValue = null;
            this.LabeledComboBoxCompare1.Size = new System.Drawing.Size(276, 20);
            this.LabeledComboBoxCompare1.TabIndex = 2;
            this.LabeledComboBoxCompare1.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxCompare2
            // 
            this.LabeledComboBoxCompare2.ClientProcess = null;
            this.LabeledComboBoxCompare2.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxCompare2, true);
            this.LabeledComboBoxCompare2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxCompare2.Items.AddRange(new object[] {
            "指定なっしんぐ",
            "きかん１",
            "きかん２",
            "きかん３"});
            this.LabeledComboBoxCompare2.LabelText = "比較期間２(&D)";
            this.LabeledComboBoxCompare2.Location = new System.Drawing.Point(0, 75);
            this.LabeledComboBoxCompare2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledComboBoxCompare2.MaxTextLength = 26;
            this.LabeledComboBoxCompare2.Name = "LabeledComboBoxCompare2";
            this.LabeledComboBoxCompare2.SelectedIndex = -1;
            this.LabeledComboBoxCompare2.SelectedItem = null;
            this.LabeledComboBoxCompare2.SelectedText = "";
            this.LabeledComboBoxCompare2.SelectedValue = null;
            this.LabeledComboBoxCompare2.Size = new System.Drawing.Size(276, 20);
            this.LabeledComboBoxCompare2.TabIndex = 3;
            this.LabeledComboBoxCompare2.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabelTani
            // 
            this.LabelTani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelTani.ForeColor = System.Drawing.Color.Blue;
            this.LabelTani.Location = new System.Drawing.Point(463, 95);
            this.LabelTani.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.LabelTani.MaxTextLength = 16;
            this.LabelTani.Name = "LabelTani";
            this.LabelTani.Size = new System.Drawing.Size(96, 20);
            this.LabelTani.TabIndex = 4;
            this.LabelTani.Text = "【金額：税抜】";
            this.LabelTani.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 402);
            this.MinimumSize = new System.Drawing.Size(600, 434);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.Text = "ABCランク一覧表";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
