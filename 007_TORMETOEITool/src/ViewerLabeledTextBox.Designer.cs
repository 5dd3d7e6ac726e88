namespace TORMETO.EITool
{
    partial class ViewerLabeledTextBox
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainLabeledTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // MainLabeledTextBox
            // 
            this.MainLabeledTextBox.ClientProcess = null;
            this.MainLabeledTextBox.LabelText = "TextBox";
            this.MainLabeledTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainLabeledTextBox.Name = "MainLabeledTextBox";
            this.MainLabeledTextBox.ReadOnly = true;
            this.MainLabeledTextBox.Size = new System.Drawing.Size(240, 20);
            this.MainLabeledTextBox.TabIndex = 0;
            this.MainLabeledTextBox.TextBackColor = System.Drawing.SystemColors.Control;
            this.MainLabeledTextBox.WordWrap = false;
            // 
            // ViewerLabeledTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainLabeledTextBox);
            this.Name = "ViewerLabeledTextBox";
            this.Size = new System.Drawing.Size(240, 20);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoLabeledTextBox MainLabeledTextBox;
        private System.Windows.Forms.ToolTip ToolTip;
    }
}
