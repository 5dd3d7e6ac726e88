namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.LabelTani = new TORMETO.Controls.TormetoLabel();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.LabeledComboBoxKomoku = new TORMETO.Controls.TormetoLabeledComboBox();
            this.MultiRadioButtonDenku = new TORMETO.Controls.TormetoMultiRadioButton();
            this.ComboBoxDisplayIteｍ = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(628, 141);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(652, 251);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Controls.Add(this.LabelTani);
            this.panel2.Size = new System.Drawing.Size(628, 86);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.LabelTani, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(544, 0);
            this.ButtonCalc.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonCalc.TabIndex = 0;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 98);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0);
            this.panelInquiryTable.Size = new System.Drawing.Size(628, 141);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 322);
            this.FunctionBar.Size = new System.Drawing.Size(652, 24);
            // 
            // LabelTani
            // 
            this.LabelTani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelTani.ForeColor = System.Drawing.Color.Blue;
            this.LabelTani.Location = new System.Drawing.Point(496, 66);
            this.LabelTani.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.LabelTani.MaxTextLength = 22;
            this.LabelTani.Name = "LabelTani";
            this.LabelTani.Size = new System.Drawing.Size(132, 20);
            this.LabelTani.TabIndex = 6;
            this.LabelTani.Text = "【金額：一円 税込】";
            this.LabelTani.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxKomoku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonDenku);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(488, 70);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Adstec;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 13;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(416, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // LabeledComboBoxKomoku
            // 
            this.LabeledComboBoxKomoku.ClientProcess = null;
            this.LabeledComboBoxKomoku.DropDownWidth = 72;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxKomoku, true);
            this.LabeledComboBoxKomoku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxKomoku.Items.AddRange(new object[] {
            "売上高"});
            this.LabeledComboBoxKomoku.LabelText = "表示項目(&Q)";
            this.LabeledComboBoxKomoku.Location = new System.Drawing.Point(0, 25);
            this.LabeledComboBoxKomoku.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledComboBoxKomoku.MaxLabelLength = 13;
            this.LabeledComboBoxKomoku.MaxTextLength = 12;
            this.LabeledComboBoxKomoku.Name = "LabeledComboBoxKomoku";
            this.LabeledComboBoxKomoku.SelectedIndex = 0;
            this.LabeledComboBoxKomoku.SelectedItem = "売上高";
            this.LabeledComboBoxKomoku.SelectedText = "";
            this.LabeledComboBoxKomoku.SelectedValue = null;
            this.LabeledComboBoxKomoku.Size = new System.Drawing.Size(150, 20);
            this.LabeledComboBoxKomoku.TabIndex = 1;
            this.LabeledComboBoxKomoku.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxKomoku_SelectedIndexChanged);
            // 
            // MultiRadioButtonDenku
            // 
            this.MultiRadioButtonDenku.AutoTopMargin = false;
            this.MultiRadioButtonDenku.BindingEntity = null;
            this.MultiRadioButtonDenku.ClientProcess = null;
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "掛売上", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "現収", 8, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "カード", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "その他", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "ｸﾚｼﾞｯﾄ", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仮納品", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "契約", 8, ""));
            this.MultiRadioButtonDenku.Location = new System.Drawing.Point(0, 50);
            this.MultiRadioButtonDenku.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiRadioButtonDenku.MaxLabelLength = 13;
            this.MultiRadioButtonDenku.Name = "MultiRadioButtonDenku";
            this.MultiRadioButtonDenku.Size = new System.Drawing.Size(488, 20);
            this.MultiRadioButtonDenku.TabIndex = 2;
            this.MultiRadioButtonDenku.TargetProperty = null;
            this.MultiRadioButtonDenku.Text = "出力対象(&D)";
            this.MultiRadioButtonDenku.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonDenku_SelectedValueChanged);
            // 
            // ComboBoxDisplayIteｍ
            // 
            this.ComboBoxDisplayIteｍ.ClientProcess = null;
            this.ComboBoxDisplayIteｍ.DropDownWidth = 72;
            this.ComboBoxDisplayIteｍ.Items.AddRange(new object[] {
            "売上高"});
            this.ComboBoxDisplayIteｍ.LabelText = "表示項目(&D)";
            this.ComboBoxDisplayIteｍ.Location = new System.Drawing.Point(0, 25);
            this.ComboBoxDisplayIteｍ.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ComboBoxDisplayIteｍ.MaxLabelLength = 13;
            this.ComboBoxDisplayIteｍ.MaxTextLength = 12;
            this.ComboBoxDisplayIteｍ.Name = "ComboBoxDisplayIteｍ";
            this.ComboBoxDisplayIteｍ.SelectedIndex = 0;
            this.ComboBoxDisplayIteｍ.SelectedItem = "売上高";
            this.ComboBoxDisplayIteｍ.SelectedText = "";
            this.ComboBoxDisplayIteｍ.SelectedValue = null;
            this.ComboBoxDisplayIteｍ.Size = new System.Drawing.Size(150, 150);
            this.ComboBoxDisplayIteｍ.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 368);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(668, 406);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "売上行列表";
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

        private TORMETO.Controls.TormetoLabel LabelTani;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxKomoku;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBoxDisplayIteｍ;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonDenku;

    }
}
