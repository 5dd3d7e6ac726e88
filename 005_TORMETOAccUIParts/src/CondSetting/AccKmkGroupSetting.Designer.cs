namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccKmkGroupSetting
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false です。</param>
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
            this.LabelKmk = new TORMETO.Controls.TormetoLabel();
            this.ButtonKmk = new TORMETO.Controls.TormetoButton();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.SuspendLayout();
            // 
            // LabelKmk
            // 
            this.LabelKmk.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelKmk.Location = new System.Drawing.Point(90, 22);
            this.LabelKmk.MaxTextLength = 24;
            this.LabelKmk.Name = "LabelKmk";
            this.LabelKmk.Size = new System.Drawing.Size(144, 20);
            this.LabelKmk.TabIndex = 2;
            this.LabelKmk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelKmk.UseMnemonic = false;
            // 
            // ButtonKmk
            // 
            this.ButtonKmk.Location = new System.Drawing.Point(6, 21);
            this.ButtonKmk.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ButtonKmk.MaxTextLength = 14;
            this.ButtonKmk.Name = "ButtonKmk";
            this.ButtonKmk.Size = new System.Drawing.Size(84, 22);
            this.ButtonKmk.TabIndex = 1;
            this.ButtonKmk.Text = "科目グループ...";
            this.ButtonKmk.UseVisualStyleBackColor = true;
            this.ButtonKmk.Click += new System.EventHandler(this.ButtonKmk_Click);
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(251, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "科目グループ(&K)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccKmkGroupSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelKmk);
            this.Controls.Add(this.ButtonKmk);
            this.Controls.Add(this.Line);
            this.Name = "AccKmkGroupSetting";
            this.Size = new System.Drawing.Size(251, 50);
            this.ResumeLayout(false);

        }

        #endregion
        private TORMETO.Controls.TormetoLabel LabelKmk;
        private TORMETO.Controls.TormetoButton ButtonKmk;
        private TORMETO.Controls.TormetoLabeledLine Line;
       
    }
}
