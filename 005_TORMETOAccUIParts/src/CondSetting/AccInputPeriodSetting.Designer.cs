namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccInputPeriodSetting
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Acc.UIParts.Date.AccRangeDate RangeDate;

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
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Acc.UIParts.Date.AccRangeDate();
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
            this.Line.Size = new System.Drawing.Size(328, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "入力期間(&I)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.RangeDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoAdjastByCompTerm = false;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 21);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 0;
            this.RangeDate.MessageCaption = "";
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.ProgramName = "";
            this.RangeDate.RangeGroupBoxText = "日付範囲";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(306, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.YearEnabled = true;
            this.RangeDate.DateChangedFrom += new System.EventHandler(this.RangeDate_DateChangedFrom);
            this.RangeDate.DateChangedTo += new System.EventHandler(this.RangeDate_DateChangedTo);
            // 
            // AccInputPeriodSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RangeDate);
            this.Controls.Add(this.Line);
            this.Name = "AccInputPeriodSetting";
            this.Size = new System.Drawing.Size(328, 60);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
