namespace TORMETO.EITool
{
    partial class EILabeledLabel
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


        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>

         private void InitializeComponent()
         {
             this.components = new System.ComponentModel.Container();
             this.LabelTitle = new TORMETO.Controls.TormetoLabel();
             this.LabelText = new TORMETO.Controls.TormetoLabel();
             this.ToolTip = new System.Windows.Forms.ToolTip(components);
             this.SuspendLayout();
             //
             // LabelTitle
             // 
             this.LabelTitle.Location = new System.Drawing.Point(4, 2);
             this.LabelTitle.Name = "LabelTitle";
             this.LabelTitle.Size = new System.Drawing.Size(120, 20);
             this.LabelTitle.TabIndex = 0;
             this.LabelTitle.UseDisabledColor = false;
             // 
             // LabelText
             // 
             this.LabelText.Location = new System.Drawing.Point(124, 0);
             this.LabelText.Name = "LabelText";
             this.LabelText.Size = new System.Drawing.Size(120, 20);
             this.LabelText.TabIndex = 2;
             this.LabelText.UseMnemonic = false;
             // 
             // EILabeledLabel
             // 
             this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
             this.Controls.Add(this.LabelText);
             this.Controls.Add(this.LabelTitle);
             this.Name = "EILabeledLabel";
             this.Size = new System.Drawing.Size(251, 21);
             this.ResumeLayout(false);

         }
         #endregion

         protected TORMETO.Controls.TormetoLabel LabelTitle;
        protected TORMETO.Controls.TormetoLabel LabelText;
        private System.Windows.Forms.BorderStyle m_TextBorderStyle;
        protected System.Windows.Forms.ToolTip ToolTip;

  }
}
