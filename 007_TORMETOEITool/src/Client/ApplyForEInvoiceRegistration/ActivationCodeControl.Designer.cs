namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    partial class ActivationCodeControl
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false です。</param>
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
        private void InitializeComponent() {
            this.NameLabel = new TORMETO.Controls.TormetoLabel();
            this.TextBoxLeft = new TORMETO.Controls.TormetoTextBox();
            this.LabelLeft = new TORMETO.Controls.TormetoLabel();
            this.TextBoxMiddle = new TORMETO.Controls.TormetoTextBox();
            this.LabelRight = new TORMETO.Controls.TormetoLabel();
            this.TextBoxRight = new TORMETO.Controls.TormetoTextBox();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(0, 0);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(120, 20);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.Text = "ActiovationCodeControl";
            this.NameLabel.Click += new System.EventHandler(this.NameLabel_Click);
            // 
            // TextBoxLeft
            // 
            this.TextBoxLeft.CellValue = "";
            this.TextBoxLeft.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TextBoxLeft.LimitLength = 4;
            this.TextBoxLeft.Location = new System.Drawing.Point(120, 0);
            this.TextBoxLeft.MaxTextLength = 7;
            this.TextBoxLeft.Name = "TextBoxLeft";
            this.TextBoxLeft.Size = new System.Drawing.Size(42, 20);
            this.TextBoxLeft.TabIndex = 1;
            this.TextBoxLeft.TextChanged += new System.EventHandler(this.TextBoxLeft_TextChanged);
            // 
            // LabelLeft
            // 
            this.LabelLeft.Location = new System.Drawing.Point(163, 0);
            this.LabelLeft.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabelLeft.MaxTextLength = 2;
            this.LabelLeft.Name = "LabelLeft";
            this.LabelLeft.Size = new System.Drawing.Size(12, 20);
            this.LabelLeft.TabIndex = 2;
            this.LabelLeft.Text = "-";
            this.LabelLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TextBoxMiddle
            // 
            this.TextBoxMiddle.CellValue = "";
            this.TextBoxMiddle.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TextBoxMiddle.LimitLength = 4;
            this.TextBoxMiddle.Location = new System.Drawing.Point(176, 0);
            this.TextBoxMiddle.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.TextBoxMiddle.MaxTextLength = 7;
            this.TextBoxMiddle.Name = "TextBoxMiddle";
            this.TextBoxMiddle.Size = new System.Drawing.Size(42, 20);
            this.TextBoxMiddle.TabIndex = 3;
            this.TextBoxMiddle.TextChanged += new System.EventHandler(this.TextBoxMiddle_TextChanged);
            // 
            // LabelRight
            // 
            this.LabelRight.Location = new System.Drawing.Point(219, 0);
            this.LabelRight.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabelRight.MaxTextLength = 2;
            this.LabelRight.Name = "LabelRight";
            this.LabelRight.Size = new System.Drawing.Size(12, 20);
            this.LabelRight.TabIndex = 4;
            this.LabelRight.Text = "-";
            this.LabelRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TextBoxRight
            // 
            this.TextBoxRight.CellValue = "";
            this.TextBoxRight.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TextBoxRight.LimitLength = 4;
            this.TextBoxRight.Location = new System.Drawing.Point(232, 0);
            this.TextBoxRight.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.TextBoxRight.MaxTextLength = 6;
            this.TextBoxRight.Name = "TextBoxRight";
            this.TextBoxRight.Size = new System.Drawing.Size(36, 20);
            this.TextBoxRight.TabIndex = 5;
            this.TextBoxRight.TextChanged += new System.EventHandler(this.TextBoxRight_TextChanged);
            // 
            // ActivationCodeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBoxRight);
            this.Controls.Add(this.LabelRight);
            this.Controls.Add(this.TextBoxMiddle);
            this.Controls.Add(this.LabelLeft);
            this.Controls.Add(this.TextBoxLeft);
            this.Controls.Add(this.NameLabel);
            this.Name = "ActivationCodeControl";
            this.Size = new System.Drawing.Size(285, 47);
            this.ResumeLayout(false);

        }

        #endregion
        

        private TORMETO.Controls.TormetoLabel NameLabel;
        private TORMETO.Controls.TormetoTextBox TextBoxLeft;
        private TORMETO.Controls.TormetoLabel LabelLeft;
        private TORMETO.Controls.TormetoTextBox TextBoxMiddle;
        private TORMETO.Controls.TormetoLabel LabelRight;
        private TORMETO.Controls.TormetoTextBox TextBoxRight;
    }
}
