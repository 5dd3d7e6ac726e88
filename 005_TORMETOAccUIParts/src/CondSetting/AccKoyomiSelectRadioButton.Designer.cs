namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccKoyomiSelectRadioButton
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.MultiRadioButtonKoyomi = new TORMETO.Controls.TormetoMultiRadioButton();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.CheckBoxUseGannen = new TORMETO.Controls.TormetoCheckBox();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MultiRadioButtonKoyomi
            // 
            this.MultiRadioButtonKoyomi.AutoTopMargin = false;
            this.MultiRadioButtonKoyomi.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonKoyomi.BindingEntity = null;
            this.MultiRadioButtonKoyomi.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiRadioButtonKoyomi.ClientProcess = null;
            this.MultiRadioButtonKoyomi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButtonKoyomi.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonKoyomi.MaxLabelLength = 0;
            this.MultiRadioButtonKoyomi.Name = "MultiRadioButtonKoyomi";
            this.MultiRadioButtonKoyomi.RightBackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonKoyomi.Size = new System.Drawing.Size(206, 29);
            this.MultiRadioButtonKoyomi.TabIndex = 1;
            this.MultiRadioButtonKoyomi.TargetProperty = null;
            this.MultiRadioButtonKoyomi.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonKoyomi_SelectedValueChanged);
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(423, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "暦の選択(&C)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckBoxUseGannen
            // 
            this.CheckBoxUseGannen.Location = new System.Drawing.Point(208, 1);
            this.CheckBoxUseGannen.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.CheckBoxUseGannen.MaxTextLength = 35;
            this.CheckBoxUseGannen.Name = "CheckBoxUseGannen";
            this.CheckBoxUseGannen.Size = new System.Drawing.Size(210, 20);
            this.CheckBoxUseGannen.TabIndex = 2;
            this.CheckBoxUseGannen.Text = "「1年」を「元年」と表示する";
            this.CheckBoxUseGannen.Visible = false;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonKoyomi);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxUseGannen);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(2, 20);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(421, 29);
            this.FlowLayoutPanel.TabIndex = 3;
            // 
            // AccKoyomiSelectRadioButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Line);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AccKoyomiSelectRadioButton";
            this.Size = new System.Drawing.Size(423, 45);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonKoyomi;
        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoCheckBox CheckBoxUseGannen;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
    }
}
