namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccSortOrderSetting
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
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonOrderTarget = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonOrderFrom = new TORMETO.Controls.TormetoMultiRadioButton();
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
            this.Line.Size = new System.Drawing.Size(356, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "並び順(&S)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonOrderTarget);
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonOrderFrom);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(342, 39);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // MultiRadioButtonOrderTarget
            // 
            this.MultiRadioButtonOrderTarget.AutoTopMargin = false;
            this.MultiRadioButtonOrderTarget.BindingEntity = null;
            this.MultiRadioButtonOrderTarget.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonOrderTarget, true);
            this.MultiRadioButtonOrderTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "伝票日付", 14, ""));
            this.MultiRadioButtonOrderTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "入力日付", 14, ""));
            this.MultiRadioButtonOrderTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "伝票番号", 14, ""));
            this.MultiRadioButtonOrderTarget.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonOrderTarget.MaxLabelLength = 12;
            this.MultiRadioButtonOrderTarget.MaxTextLength = 45;
            this.MultiRadioButtonOrderTarget.Name = "MultiRadioButtonOrderTarget";
            this.MultiRadioButtonOrderTarget.Size = new System.Drawing.Size(342, 20);
            this.MultiRadioButtonOrderTarget.TabIndex = 1;
            this.MultiRadioButtonOrderTarget.TargetProperty = null;
            this.MultiRadioButtonOrderTarget.Text = "項目";
            this.MultiRadioButtonOrderTarget.XOffset = 2;
            this.MultiRadioButtonOrderTarget.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonOrderTarget_SelectedValueChanged);
            // 
            // MultiRadioButtonOrderFrom
            // 
            this.MultiRadioButtonOrderFrom.AutoTopMargin = false;
            this.MultiRadioButtonOrderFrom.BindingEntity = null;
            this.MultiRadioButtonOrderFrom.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonOrderFrom, true);
            this.MultiRadioButtonOrderFrom.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "古い日付から表示", 20, ""));
            this.MultiRadioButtonOrderFrom.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "新しい日付から表示", 22, ""));
            this.MultiRadioButtonOrderFrom.Location = new System.Drawing.Point(0, 19);
            this.MultiRadioButtonOrderFrom.MaxLabelLength = 12;
            this.MultiRadioButtonOrderFrom.MaxTextLength = 45;
            this.MultiRadioButtonOrderFrom.Name = "MultiRadioButtonOrderFrom";
            this.MultiRadioButtonOrderFrom.Size = new System.Drawing.Size(342, 20);
            this.MultiRadioButtonOrderFrom.TabIndex = 2;
            this.MultiRadioButtonOrderFrom.TargetProperty = null;
            this.MultiRadioButtonOrderFrom.Text = "順番";
            this.MultiRadioButtonOrderFrom.XOffset = 2;
            // 
            // AccSortOrderSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccSortOrderSetting";
            this.Size = new System.Drawing.Size(356, 68);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOrderTarget;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOrderFrom;
    }
}
