namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccWorkDateSetting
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

        private void InitializeComponent()
        {
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.AccDate = new TORMETO.Acc.UIParts.Date.AccDate();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.BackColor = System.Drawing.Color.Transparent;
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(200, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "取組年月日(&U)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccDate
            // 
            this.AccDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.AccDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.AccDate.AllowEmpty = true;
            this.AccDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.AccDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Wareki;
            this.AccDate.Holidays = null;
            this.AccDate.Location = new System.Drawing.Point(6, 21);
            this.AccDate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.AccDate.MessageCaption = "";
            this.AccDate.Name = "AccDate";
            this.AccDate.ProgramName = "";
            this.AccDate.Size = new System.Drawing.Size(154, 20);
            this.AccDate.TabIndex = 3;
            this.AccDate.YearEnabled = true;
            this.AccDate.DateChanged += new System.EventHandler(this.AccDate_DateChanged);
            // 
            // AccWorkDateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AccDate);
            this.Controls.Add(this.Line);
            this.Name = "AccWorkDateSetting";
            this.Size = new System.Drawing.Size(200, 58);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Acc.UIParts.Date.AccDate AccDate;
    }
}
