namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccDenpDateSetting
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
            this.AccRangeDate = new TORMETO.Acc.UIParts.Date.AccRangeDate();
            this.CheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(323, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "伝票日付(&D)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccRangeDate
            // 
            this.AccRangeDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.AccRangeDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.AccRangeDate.AutoChangeDateView = true;
            this.AccRangeDate.AutoTopMargin = false;
            this.AccRangeDate.Holidays = null;
            this.AccRangeDate.Location = new System.Drawing.Point(0, 20);
            this.AccRangeDate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.AccRangeDate.MaxLabelLength = 0;
            this.AccRangeDate.MessageCaption = "";
            this.AccRangeDate.Name = "AccRangeDate";
            this.AccRangeDate.ProgramName = "";
            this.AccRangeDate.RangeGroupBoxText = "日付範囲";
            this.AccRangeDate.RangeGroupBoxVisible = false;
            this.AccRangeDate.Size = new System.Drawing.Size(266, 20);
            this.AccRangeDate.TabIndex = 1;
            this.AccRangeDate.DateChangedTo += new System.EventHandler(this.AccRangeDate_DateChangedTo);
            this.AccRangeDate.DateChangedFrom += new System.EventHandler(this.AccRangeDate_DateChangedFrom);
            // 
            // CheckBox
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBox, true);
            this.CheckBox.Location = new System.Drawing.Point(0, 0);
            this.CheckBox.Name = "CheckBox";
            this.CheckBox.Size = new System.Drawing.Size(120, 20);
            this.CheckBox.TabIndex = 0;
            this.CheckBox.Text = "月度で指定する";
            this.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.CheckBox.UseVisualStyleBackColor = true;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.CheckBox);
            this.FlowLayoutPanel.Controls.Add(this.AccRangeDate);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(266, 40);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // AccDenpDateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Line);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AccDenpDateSetting";
            this.Size = new System.Drawing.Size(323, 69);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>コントロールの一番上の横線</summary>
        private TORMETO.Controls.TormetoLabeledLine Line;
        /// <summary>伝票日付指定の範囲が扱えるもの</summary>
        private TORMETO.Acc.UIParts.Date.AccRangeDate AccRangeDate;
        /// <summary>月度表示のためのチェックボックス</summary>
        private TORMETO.Controls.TormetoCheckBox CheckBox;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
    }
}
