namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    partial class EditMemoDialog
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
            this.TextBoxMemo = new TORMETO.Controls.TormetoTextBox();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(322, 205);
            this.ButtonOK.Text = "登録(F5)";
            this.ButtonOK.Enter += new System.EventHandler(this.TextBoxMemo_Enter);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(400, 205);
            this.ButtonCancel.Enter += new System.EventHandler(this.TextBoxMemo_Enter);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(400, 205);
            // 
            // TextBoxMemo
            // 
            this.TextBoxMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxMemo.AutoTextSize = false;
            this.TextBoxMemo.CellValue = "";
            this.TextBoxMemo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxMemo.LimitLength = 512;
            this.TextBoxMemo.Location = new System.Drawing.Point(12, 12);
            this.TextBoxMemo.Margin = new System.Windows.Forms.Padding(12);
            this.TextBoxMemo.MaxLine = 30;
            this.TextBoxMemo.MaxTextLength = 55;
            this.TextBoxMemo.Multiline = true;
            this.TextBoxMemo.Name = "TextBoxMemo";
            this.TextBoxMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextBoxMemo.Size = new System.Drawing.Size(460, 182);
            this.TextBoxMemo.TabIndex = 1;
            this.TextBoxMemo.TrimEndMode = true;
            this.TextBoxMemo.TextChanged += new System.EventHandler(this.LabeledTextBoxMemo_TextChanged);
            this.TextBoxMemo.Enter += new System.EventHandler(this.TextBoxMemo_Enter);
            // 
            // EditMemoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.TextBoxMemo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "EditMemoDialog";
            this.OkText = "登録";
            this.Text = "コメント";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.TextBoxMemo, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TORMETO.Controls.TormetoTextBox TextBoxMemo;
    }
}
