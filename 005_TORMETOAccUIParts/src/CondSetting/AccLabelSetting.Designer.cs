namespace TORMETO.Acc.UIParts.CondSetting
{
    using TORMETO.Controls;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class AccLabelSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TormetoLabeledTextBox LabeledTextBox;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoLabeledLine Line;
        private TormetoLabeledFusenComboBox LabeledFusenComboBox;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TormetoFlowLayoutPanel();
            this.LabeledFusenComboBox = new TormetoLabeledFusenComboBox();
            this.LabeledTextBox = new TormetoLabeledTextBox();
            this.Line = new TormetoLabeledLine();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledFusenComboBox);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBox);
            this.FlowLayoutPanel.Location = new Point(6, 21);
            this.FlowLayoutPanel.Margin = new Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new Size(533, 20);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // LabeledFusenComboBox
            // 
            this.LabeledFusenComboBox.DropDownWidth = 138;
            this.LabeledFusenComboBox.ImeMode = ImeMode.Disable;
            this.LabeledFusenComboBox.LabelText = "フセン区分";
            this.LabeledFusenComboBox.Location = new Point(0, 0);
            this.LabeledFusenComboBox.MaxDropDownItems = 14;
            this.LabeledFusenComboBox.MaxLabelLength = 12;
            this.LabeledFusenComboBox.MaxTextLength = 23;
            this.LabeledFusenComboBox.Name = "LabeledFusenComboBox";
            this.LabeledFusenComboBox.NoFusenEnabled = true;
            this.LabeledFusenComboBox.NoSpecifiedEnabled = true;
            this.LabeledFusenComboBox.NoSpecifiedItemChecked = true;
            this.LabeledFusenComboBox.SelectedIndex = -1;
            this.LabeledFusenComboBox.Size = new Size(210, 20);
            this.LabeledFusenComboBox.TabIndex = 0;
            this.LabeledFusenComboBox.SelectionChangeCommited += new EventHandler<EventArgs>(this.LabeledFusenComboBox_SelectionChangeCommited);
            // 
            // LabeledTextBox
            // 
            this.LabeledTextBox.ClientProcess = null;
            this.LabeledTextBox.ImeMode = ImeMode.Hiragana;
            this.LabeledTextBox.LabelText = "注意書き";
            this.LabeledTextBox.LimitLength = 30;
            this.LabeledTextBox.Location = new Point(221, 0);
            this.LabeledTextBox.Margin = new Padding(12, 0, 0, 0);
            this.LabeledTextBox.MaxLabelLength = 12;
            this.LabeledTextBox.MaxTextLength = 40;
            this.LabeledTextBox.Name = "LabeledTextBox";
            this.LabeledTextBox.Size = new Size(312, 20);
            this.LabeledTextBox.TabIndex = 1;
            this.LabeledTextBox.TextChanged += new EventHandler(this.LabeledTextBox_TextChanged);
            // 
            // Line
            // 
            this.Line.Dock = DockStyle.Top;
            this.Line.ForeColor = Color.Blue;
            this.Line.Location = new Point(0, 0);
            this.Line.Margin = new Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new Size(566, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "フセン(&L)";
            this.Line.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // AccLabelSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.Line);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AccLabelSetting";
            this.Size = new Size(566, 49);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
