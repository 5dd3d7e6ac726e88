namespace TORMETO.Acc.Client.Journal.A1D0
{
    partial class AnnounceSettingDialog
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.LabeledNumericUpDown = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.Label = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(56, 59);
            this.ButtonOK.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(134, 59);
            this.ButtonCancel.TabIndex = 2;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(134, 59);
            // 
            // CheckBox
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.CheckBox, true);
            this.CheckBox.Location = new System.Drawing.Point(0, 0);
            this.CheckBox.MaxTextLength = 30;
            this.CheckBox.Name = "CheckBox";
            this.CheckBox.Size = new System.Drawing.Size(180, 20);
            this.CheckBox.TabIndex = 0;
            this.CheckBox.Text = "事前に通知を行う(&N)";
            this.CheckBox.UseVisualStyleBackColor = true;
            this.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // LabeledNumericUpDown
            // 
            this.LabeledNumericUpDown.LabelText = "日数(&D)";
            this.LabeledNumericUpDown.Location = new System.Drawing.Point(0, 20);
            this.LabeledNumericUpDown.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LabeledNumericUpDown.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.LabeledNumericUpDown.MaxLabelLength = 10;
            this.LabeledNumericUpDown.MaxTextLength = 8;
            this.LabeledNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDown.Name = "LabeledNumericUpDown";
            this.LabeledNumericUpDown.Size = new System.Drawing.Size(108, 20);
            this.LabeledNumericUpDown.TabIndex = 1;
            this.LabeledNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // Label
            // 
            this.Label.Location = new System.Drawing.Point(107, 20);
            this.Label.MaxTextLength = 15;
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(90, 20);
            this.Label.TabIndex = 2;
            this.Label.Text = "日前から通知";
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.CheckBox);
            this.FlowLayoutPanel.Controls.Add(this.LabeledNumericUpDown);
            this.FlowLayoutPanel.Controls.Add(this.Label);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(9, 9);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(197, 40);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // AnnounceSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(218, 93);
            this.Controls.Add(this.FlowLayoutPanel);
            this.HelpVisible = false;
            this.Name = "AnnounceSettingDialog";
            this.StatusBarVisible = false;
            this.Text = "事前通知設定";
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoCheckBox CheckBox;
        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDown;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabel Label;
    }
}
