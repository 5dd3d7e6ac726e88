namespace TORMETO.Pelrinix.Client.Report.H5200
{
    partial class ItemSelectDialog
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
            this.tormetoLabeledComboBox1 = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckBoxZeiRitsuBetsuUchiwake = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Padding = new System.Windows.Forms.Padding(21, 10, 21, 19);
            this.tormetoGroupBox.Size = new System.Drawing.Size(301, 242);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.ItemHeight = 19;
            this.pelrinixCheckedListBox1.Margin = new System.Windows.Forms.Padding(21, 5, 21, 0);
            this.pelrinixCheckedListBox1.MaxItemCount = 10;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(259, 194);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(296, 22);
            this.ButtonPanel.Margin = new System.Windows.Forms.Padding(0, 19, 21, 0);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(16, 354);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(4, 15, 4, 15);
            this.ButtonOK.Size = new System.Drawing.Size(96, 25);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(120, 354);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(4, 15, 4, 15);
            this.ButtonCancel.Size = new System.Drawing.Size(96, 25);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(224, 354);
            this.ButtonHelp.Margin = new System.Windows.Forms.Padding(4, 15, 4, 15);
            this.ButtonHelp.Size = new System.Drawing.Size(96, 25);
            // 
            // tormetoLabeledComboBox1
            // 
            this.tormetoLabeledComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tormetoLabeledComboBox1.ClientProcess = null;
            this.tormetoLabeledComboBox1.DropDownWidth = 304;
            this.tormetoLabeledComboBox1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tormetoLabeledComboBox1.LabelText = "売上高の表示方法(&B)";
            this.tormetoLabeledComboBox1.LabelTopAlign = true;
            this.tormetoLabeledComboBox1.Location = new System.Drawing.Point(16, 269);
            this.tormetoLabeledComboBox1.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.tormetoLabeledComboBox1.MaxLabelLength = 38;
            this.tormetoLabeledComboBox1.MaxTextLength = 38;
            this.tormetoLabeledComboBox1.Name = "tormetoLabeledComboBox1";
            this.tormetoLabeledComboBox1.SelectedIndex = -1;
            this.tormetoLabeledComboBox1.SelectedItem = null;
            this.tormetoLabeledComboBox1.SelectedText = "";
            this.tormetoLabeledComboBox1.SelectedValue = null;
            this.tormetoLabeledComboBox1.Size = new System.Drawing.Size(304, 46);
            this.tormetoLabeledComboBox1.TabIndex = 1;
            // 
            // CheckBoxZeiRitsuBetsuUchiwake
            // 
            this.CheckBoxZeiRitsuBetsuUchiwake.Location = new System.Drawing.Point(16, 323);
            this.CheckBoxZeiRitsuBetsuUchiwake.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.CheckBoxZeiRitsuBetsuUchiwake.MaxTextLength = 30;
            this.CheckBoxZeiRitsuBetsuUchiwake.Name = "CheckBoxZeiRitsuBetsuUchiwake";
            this.CheckBoxZeiRitsuBetsuUchiwake.Size = new System.Drawing.Size(240, 23);
            this.CheckBoxZeiRitsuBetsuUchiwake.TabIndex = 2;
            this.CheckBoxZeiRitsuBetsuUchiwake.Text = "税率別内訳を出力する(&D)";
            this.CheckBoxZeiRitsuBetsuUchiwake.UseVisualStyleBackColor = true;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 394);
            this.Controls.Add(this.CheckBoxZeiRitsuBetsuUchiwake);
            this.Controls.Add(this.tormetoLabeledComboBox1);
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.MaxItemCount = 10;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.tormetoLabeledComboBox1, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.CheckBoxZeiRitsuBetsuUchiwake, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private TORMETO.Controls.TormetoLabeledComboBox tormetoLabeledComboBox1;
        private TORMETO.Controls.TormetoCheckBox CheckBoxZeiRitsuBetsuUchiwake;


    }
}
