namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccRemSetting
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
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.EditCodeSetRem1 = new TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet();
            this.EditCodeSetRem2 = new TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButton);
            this.FlowLayoutPanel.Controls.Add(this.EditCodeSetRem1);
            this.FlowLayoutPanel.Controls.Add(this.EditCodeSetRem2);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(390, 75);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiRadioButton.FixColumnCount = 1;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButton, true);
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "摘要1と摘要２の両方を含む", 0, ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "摘要1または摘要２のどちらかを含む", 0, ""));
            this.MultiRadioButton.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButton.MaxLabelLength = 0;
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.RightBackColor = System.Drawing.SystemColors.Control;
            this.MultiRadioButton.SelectedIndex = 0;
            this.MultiRadioButton.Size = new System.Drawing.Size(226, 36);
            this.MultiRadioButton.TabIndex = 0;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "tormetoMultiRadioButton1";
            this.MultiRadioButton.XMargin = 0;
            // 
            // EditCodeSetRem1
            // 
            this.EditCodeSetRem1.ClientProcess = null;
            this.EditCodeSetRem1.CodeText = "";
            this.EditCodeSetRem1.EditText = "";
            this.EditCodeSetRem1.EditTextLimitLength = 34;
            this.FlowLayoutPanel.SetFlowBreak(this.EditCodeSetRem1, true);
            this.EditCodeSetRem1.LabelMaxTextLength = 12;
            this.EditCodeSetRem1.LabelText = "摘要１";
            this.EditCodeSetRem1.Location = new System.Drawing.Point(0, 36);
            this.EditCodeSetRem1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.EditCodeSetRem1.MessageCaption = "";
            this.EditCodeSetRem1.Name = "EditCodeSetRem1";
            this.EditCodeSetRem1.ProgramName = "";
            this.EditCodeSetRem1.SelfCheckItemFunc = null;
            this.EditCodeSetRem1.Size = new System.Drawing.Size(390, 20);
            this.EditCodeSetRem1.TabIndex = 1;
            // 
            // EditCodeSetRem2
            // 
            this.EditCodeSetRem2.ClientProcess = null;
            this.EditCodeSetRem2.CodeText = "";
            this.EditCodeSetRem2.ConditionRemType = TORMETO.Acc.UIParts.CodeSet.ConditionRemType.RemString2;
            this.EditCodeSetRem2.EditText = "";
            this.EditCodeSetRem2.EditTextLimitLength = 34;
            this.EditCodeSetRem2.LabelMaxTextLength = 12;
            this.EditCodeSetRem2.LabelText = "摘要２";
            this.EditCodeSetRem2.Location = new System.Drawing.Point(0, 55);
            this.EditCodeSetRem2.MessageCaption = "";
            this.EditCodeSetRem2.Name = "EditCodeSetRem2";
            this.EditCodeSetRem2.ProgramName = "";
            this.EditCodeSetRem2.SelfCheckItemFunc = null;
            this.EditCodeSetRem2.Size = new System.Drawing.Size(390, 20);
            this.EditCodeSetRem2.TabIndex = 2;
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(367, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "摘要選択の設定(&R)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccRemSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Name = "AccRemSetting";
            this.Size = new System.Drawing.Size(367, 104);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButton;
        private TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet EditCodeSetRem1;
        private TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet EditCodeSetRem2;
    }
}
