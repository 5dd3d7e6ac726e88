namespace TORMETO.Acc.Client.Journal.AB51
{
    partial class MainForm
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

        private void InitializeComponent()
        {
            this.Label = new TORMETO.Controls.TormetoLabel();
            this.ButtonYes = new TORMETO.Controls.TormetoButton();
            this.ButtonNo = new TORMETO.Controls.TormetoButton();
            this.PictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // Label
            // 
            this.Label.Location = new System.Drawing.Point(50, 12);
            this.Label.Margin = new System.Windows.Forms.Padding(3);
            this.Label.MaxLine = 2;
            this.Label.MaxTextLength = 65;
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(390, 32);
            this.Label.TabIndex = 0;
            this.Label.Text = "EBNext2DX 連携フォルダに受入対象のファイルが存在します。\r\n「入出金データの受入(EB連携)」を起動して受け入れを行いますか？";
            // 
            // ButtonYes
            // 
            this.ButtonYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonYes.Location = new System.Drawing.Point(290, 59);
            this.ButtonYes.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonYes.Name = "ButtonYes";
            this.ButtonYes.Size = new System.Drawing.Size(72, 22);
            this.ButtonYes.TabIndex = 1;
            this.ButtonYes.Text = "はい(&Y)";
            this.ButtonYes.UseVisualStyleBackColor = true;
            this.ButtonYes.Click += new System.EventHandler(this.ButtonYes_Click);
            // 
            // ButtonNo
            // 
            this.ButtonNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonNo.Location = new System.Drawing.Point(368, 59);
            this.ButtonNo.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.ButtonNo.Name = "ButtonNo";
            this.ButtonNo.Size = new System.Drawing.Size(72, 22);
            this.ButtonNo.TabIndex = 2;
            this.ButtonNo.Text = "いいえ(&N)";
            this.ButtonNo.UseVisualStyleBackColor = true;
            this.ButtonNo.Click += new System.EventHandler(this.ButtonNo_Click);
            // 
            // PictureBox
            // 
            this.PictureBox.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox.Location = new System.Drawing.Point(12, 12);
            this.PictureBox.Name = "PictureBox";
            this.PictureBox.Size = new System.Drawing.Size(32, 32);
            this.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox.TabIndex = 3;
            this.PictureBox.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 93);
            this.Controls.Add(this.PictureBox);
            this.Controls.Add(this.ButtonNo);
            this.Controls.Add(this.ButtonYes);
            this.Controls.Add(this.Label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "入出金データ受入通知";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TORMETO.Controls.TormetoLabel Label;
        private TORMETO.Controls.TormetoButton ButtonYes;
        private TORMETO.Controls.TormetoButton ButtonNo;
        private System.Windows.Forms.PictureBox PictureBox;
    }
}
