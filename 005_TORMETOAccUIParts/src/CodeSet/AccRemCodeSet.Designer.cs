namespace TORMETO.Acc.UIParts.CodeSet
{
    partial class AccRemCodeSet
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.RefButton = new TORMETO.Controls.TormetoRefButton();
            this.Label = new TORMETO.Controls.TormetoLabel();
            this.TextBoxCode = new TORMETO.Controls.TormetoTextBox();
            this.TextBoxEdit = new TORMETO.Controls.TormetoTextBox();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // RefButton
            // 
            this.RefButton.Location = new System.Drawing.Point(156, 0);
            this.RefButton.Name = "RefButton";
            this.RefButton.Shrink1Pixel = true;
            this.RefButton.Size = new System.Drawing.Size(18, 19);
            this.RefButton.TabIndex = 2;
            this.RefButton.UseVisualStyleBackColor = true;
            this.RefButton.F8Press += new System.EventHandler(this.RefButton_F8Press);
            this.RefButton.Click += new System.EventHandler(this.RefButton_Click);
            // 
            // Label
            // 
            this.Label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label.Location = new System.Drawing.Point(0, 0);
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(120, 20);
            this.Label.TabIndex = 0;
            this.Label.Text = "tormetoLabel1";
            this.Label.UseDisabledColor = false;
            this.Label.SizeChanged += new System.EventHandler(this.Label_SizeChanged);
            // 
            // TextBoxCode
            // 
            this.TextBoxCode.AllowTextFlags = TORMETO.Controls.AllowTextFlags.HalfAlphaNumeric;
            this.TextBoxCode.CellValue = "";
            this.TextBoxCode.DenyChars = new char[] { ' ' };
            this.TextBoxCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TextBoxCode.LimitLength = 4;
            this.TextBoxCode.Location = new System.Drawing.Point(120, 0);
            this.TextBoxCode.MaxLength = 4;
            this.TextBoxCode.MaxTextLength = 6;
            this.TextBoxCode.Name = "TextBoxCode";
            this.TextBoxCode.Size = new System.Drawing.Size(36, 20);
            this.TextBoxCode.TabIndex = 1;
            this.TextBoxCode.F8Press += new System.EventHandler(this.TextBoxCode_F8Press);
            this.TextBoxCode.Enter += new System.EventHandler(this.TextBoxCode_Enter);
            this.TextBoxCode.Leave += new System.EventHandler(this.TextBoxCode_Leave);
            // 
            // TextBoxEdit
            // 
            this.TextBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxEdit.CellValue = "";
            this.TextBoxEdit.HideSelection = false;
            this.TextBoxEdit.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxEdit.Location = new System.Drawing.Point(174, 0);
            this.TextBoxEdit.MaxLength = 0;
            this.TextBoxEdit.MaxTextLength = 36;
            this.TextBoxEdit.Name = "TextBoxEdit";
            this.TextBoxEdit.Size = new System.Drawing.Size(216, 20);
            this.TextBoxEdit.TabIndex = 3;
            this.TextBoxEdit.TrimEndMode = true;
            this.TextBoxEdit.F8Press += new System.EventHandler(this.TextBoxEdit_F8Press);
            this.TextBoxEdit.SizeChanged += new System.EventHandler(this.TextBoxEdit_SizeChanged);
            this.TextBoxEdit.TextChanged += new System.EventHandler(this.TextBoxEdit_TextChanged);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.Label);
            this.FlowLayoutPanel.Controls.Add(this.TextBoxCode);
            this.FlowLayoutPanel.Controls.Add(this.RefButton);
            this.FlowLayoutPanel.Controls.Add(this.TextBoxEdit);
            this.FlowLayoutPanel.EdgeOverSize = new System.Drawing.Size(0, 0);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(390, 20);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // AccRemCodeSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AccRemCodeSet";
            this.Size = new System.Drawing.Size(391, 20);
            this.Leave += new System.EventHandler(this.AccRemCodeSet_Leave);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoRefButton RefButton;
        private TORMETO.Controls.TormetoLabel Label;
        private TORMETO.Controls.TormetoTextBox TextBoxCode;
        private TORMETO.Controls.TormetoTextBox TextBoxEdit;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
    }
}
