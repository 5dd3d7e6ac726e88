namespace TORMETO.Acc.UIParts.ComboBox
{
    partial class AccLabeledCheckedComboBox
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

        #region Component Designer generated code

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.TormetoLabel = new TORMETO.Controls.TormetoLabel();
            this.CheckedComboBox = new TORMETO.Acc.UIParts.ComboBox.AccCheckedComboBox();
            this.SuspendLayout();
            // 
            // TormetoLabel
            // 
            this.TormetoLabel.AutoEllipsis = true;
            this.TormetoLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TormetoLabel.GradientMode = TORMETO.Controls.LabelGradientMode.Horizontal;
            this.TormetoLabel.Location = new System.Drawing.Point(24, 64);
            this.TormetoLabel.Name = "TormetoLabel";
            this.TormetoLabel.Size = new System.Drawing.Size(120, 20);
            this.TormetoLabel.TabIndex = 1;
            this.TormetoLabel.Text = "tormetoLabel1";
            this.TormetoLabel.UseDisabledColor = false;
            this.TormetoLabel.Click += new System.EventHandler(this.TormetoLabel_Click);
            this.TormetoLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TormetoLabel_MouseDown);
            // 
            // CheckedComboBox
            // 
            this.CheckedComboBox.CheckOnClick = false;
            this.CheckedComboBox.DropDownHeight = 1;
            this.CheckedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CheckedComboBox.DropDownWidth = 120;
            this.CheckedComboBox.FormattingEnabled = true;
            this.CheckedComboBox.IntegralHeight = false;
            this.CheckedComboBox.Location = new System.Drawing.Point(125, 33);
            this.CheckedComboBox.Name = "CheckedComboBox";
            this.CheckedComboBox.Separator = ", ";
            this.CheckedComboBox.Size = new System.Drawing.Size(120, 20);
            this.CheckedComboBox.TabIndex = 0;
            this.CheckedComboBox.CheckChanged += new System.EventHandler<System.EventArgs>(this.CheckedComboBox_CheckChanged);
            // 
            // AccLabeledCheckedComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TormetoLabel);
            this.Controls.Add(this.CheckedComboBox);
            this.Name = "AccLabeledCheckedComboBox";
            this.Size = new System.Drawing.Size(286, 150);
            this.ResumeLayout(false);

        }

        #endregion // Component Designer generated code

        /// <summary>
        /// チェック付きコンボボックス
        /// </summary>
        private AccCheckedComboBox CheckedComboBox;


        /// <summary>
        /// ラベル
        /// </summary>
        private TORMETO.Controls.TormetoLabel TormetoLabel;
    }
}
