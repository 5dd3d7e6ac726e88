namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccDateSetting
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
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.Date = new TORMETO.Acc.UIParts.Date.AccDate();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(179, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "伝票年月日(&D)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Date
            // 
            this.Date.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.Date.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.Date.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Date.Holidays = null;
            this.Date.Location = new System.Drawing.Point(6, 21);
            this.Date.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.Date.MessageCaption = "";
            this.Date.Name = "Date";
            this.Date.ProgramName = "";
            this.Date.Size = new System.Drawing.Size(118, 20);
            this.Date.TabIndex = 1;
            this.Date.DateChanged += new System.EventHandler(this.Date_DateChanged);
            // 
            // AccDateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Date);
            this.Controls.Add(this.Line);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccDateSetting";
            this.Size = new System.Drawing.Size(179, 49);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>コントロールの一番上の横線</summary>
        private TORMETO.Controls.TormetoLabeledLine Line;
        /// <summary>Dateの日付入力コントロール</summary>
        private TORMETO.Acc.UIParts.Date.AccDate Date;

    }
}
