namespace TORMETO.Acc.UIParts.CondSetting
{
    public partial class AccRangeDateSettingAllowTerm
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.ComboBox = new TORMETO.Controls.TormetoLabeledComboBox();
            this.RangeDate = new TORMETO.Acc.UIParts.Date.AccRangeDate();
            this.PictureBox = new System.Windows.Forms.PictureBox();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.FlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox).BeginInit();
            this.SuspendLayout();

            // Line
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Name = "Line";
            this.Line.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Size = new System.Drawing.Size(369, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "伝票日付(&D)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // FlowLayoutPanel
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.CheckBox);
            this.FlowLayoutPanel.Controls.Add(this.ComboBox);
            this.FlowLayoutPanel.Controls.Add(this.RangeDate);
            this.FlowLayoutPanel.Controls.Add(this.PictureBox);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(360, 40);
            this.FlowLayoutPanel.TabIndex = 1;
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBox, true);

            // CheckBox
            this.CheckBox.Location = new System.Drawing.Point(0, 0);
            this.CheckBox.Name = "CheckBox";
            this.CheckBox.Size = new System.Drawing.Size(120, 20);
            this.CheckBox.TabIndex = 0;
            this.CheckBox.Text = "月度で指定する";
            this.CheckBox.UseVisualStyleBackColor = true;
            this.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);

            // ComboBox
            this.ComboBox.ClientProcess = null;
            this.ComboBox.DropDownWidth = 54;
            this.ComboBox.LabelText = "伝票日付(&D)";
            this.ComboBox.Location = new System.Drawing.Point(0, 20);
            this.ComboBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ComboBox.MaxLabelLength = 0;
            this.ComboBox.MaxTextLength = 9;
            this.ComboBox.Name = "ComboBox";
            this.ComboBox.SelectedIndex = -1;
            this.ComboBox.SelectedItem = null;
            this.ComboBox.SelectedText = "";
            this.ComboBox.SelectedValue = null;
            this.ComboBox.Size = new System.Drawing.Size(54, 20);
            this.ComboBox.TabIndex = 1;
            this.ComboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);

            // RangeDate
            this.RangeDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.RangeDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(65, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(12, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 0;
            this.RangeDate.MessageCaption = "";
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.ProgramName = "";
            this.RangeDate.RangeGroupBoxText = "Date";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(266, 20);
            this.RangeDate.TabIndex = 2;
            this.RangeDate.FixInputDateFrom += new System.EventHandler<TORMETO.Controls.FixDateEventArgs>(this.AccRangeDate_FixInputDateFrom);
            this.RangeDate.FixInputDateTo += new System.EventHandler<TORMETO.Controls.FixDateEventArgs>(this.AccRangeDate_FixInputDateTo);
            this.RangeDate.DateChangedFrom += new System.EventHandler(this.AccRangeDate_DateChangedFrom);
            this.RangeDate.DateChangedTo += new System.EventHandler(this.AccRangeDate_DateChangedTo);

            // PictureBox
            this.PictureBox.Location = new System.Drawing.Point(342, 20);
            this.PictureBox.Margin = new System.Windows.Forms.Padding(12, 1, 0, 0);
            this.PictureBox.Name = "PictureBox";
            this.PictureBox.Size = new System.Drawing.Size(18, 18);
            this.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox.TabIndex = 3;
            this.PictureBox.TabStop = false;
            this.PictureBox.Visible = false;

            // AccRangeDateSettingAllowTerm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Name = "AccRangeDateSettingAllowTerm";
            this.Size = new System.Drawing.Size(369, 69);
            this.FlowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.PictureBox).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoCheckBox CheckBox;
        private TORMETO.Acc.UIParts.Date.AccRangeDate RangeDate;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBox;
        private System.Windows.Forms.PictureBox PictureBox;
        private System.Windows.Forms.ToolTip ToolTip;
    }
}
