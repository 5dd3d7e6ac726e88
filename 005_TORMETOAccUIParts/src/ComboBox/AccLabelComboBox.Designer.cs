namespace TORMETO.Acc.UIParts.ComboBox
{
    partial class AccLabelComboBox
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.ComboBoxColor = new TORMETO.Controls.TormetoComboBox();
            this.TormetoLabel = new TORMETO.Controls.TormetoLabel();
            this.SuspendLayout();
            // 
            // ComboBoxColor
            // 
            this.ComboBoxColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBoxColor.DropDownWidth = 120;
            this.ComboBoxColor.FormattingEnabled = true;
            this.ComboBoxColor.Location = new System.Drawing.Point(122, 3);
            this.ComboBoxColor.Name = "ComboBoxColor";
            this.ComboBoxColor.Size = new System.Drawing.Size(120, 20);
            this.ComboBoxColor.TabIndex = 1;
            this.ComboBoxColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxColor_DrawItem);
            // 
            // TormetoLabel
            // 
            this.TormetoLabel.AutoEllipsis = true;
            this.TormetoLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TormetoLabel.GradientMode = TORMETO.Controls.LabelGradientMode.Horizontal;
            this.TormetoLabel.Location = new System.Drawing.Point(26, 27);
            this.TormetoLabel.Name = "TormetoLabel";
            this.TormetoLabel.Size = new System.Drawing.Size(120, 20);
            this.TormetoLabel.TabIndex = 0;
            this.TormetoLabel.Text = "tormetoLabel1";
            this.TormetoLabel.UseDisabledColor = false;
            this.TormetoLabel.Click += new System.EventHandler(this.TormetoLabel_Click);
            this.TormetoLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TormetoLabel_MouseDown);
            // 
            // AccLabelComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ComboBoxColor);
            this.Controls.Add(this.TormetoLabel);
            this.Name = "AccLabelComboBox";
            this.Size = new System.Drawing.Size(375, 90);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoComboBox ComboBoxColor;
        private TORMETO.Controls.TormetoLabel TormetoLabel;
    }
}
