namespace TORMETO.Acc.UIParts.CondSetting {
    
    
    public partial class AccItemizedStateSetting {
        
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TORMETO.Controls.TormetoRadioButton RadioButtonAll;

        private TORMETO.Controls.TormetoRadioButton RadioButtonOver50;

        private TORMETO.Controls.TormetoRadioButton RadioButtonManual;

        private TORMETO.Controls.TormetoNumberBox NumberBoxManual;

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;

        private TORMETO.Controls.TormetoLabeledLine Line;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent() {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RadioButtonAll = new TORMETO.Controls.TormetoRadioButton();
            this.RadioButtonOver50 = new TORMETO.Controls.TormetoRadioButton();
            this.RadioButtonManual = new TORMETO.Controls.TormetoRadioButton();
            this.NumberBoxManual = new TORMETO.Controls.TormetoNumberBox();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.RadioButtonAll);
            this.FlowLayoutPanel.Controls.Add(this.RadioButtonOver50);
            this.FlowLayoutPanel.Controls.Add(this.RadioButtonManual);
            this.FlowLayoutPanel.Controls.Add(this.NumberBoxManual);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(324, 20);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // RadioButtonAll
            // 
            this.RadioButtonAll.AutoSize = true;
            this.RadioButtonAll.Checked = true;
            this.RadioButtonAll.Location = new System.Drawing.Point(0, 0);
            this.RadioButtonAll.MaxTextLength = 16;
            this.RadioButtonAll.Name = "RadioButtonAll";
            this.RadioButtonAll.Size = new System.Drawing.Size(96, 20);
            this.RadioButtonAll.TabIndex = 0;
            this.RadioButtonAll.TabStop = true;
            this.RadioButtonAll.Text = "全部";
            this.RadioButtonAll.UseVisualStyleBackColor = true;
            // 
            // RadioButtonOver50
            // 
            this.RadioButtonOver50.AutoSize = true;
            this.RadioButtonOver50.Location = new System.Drawing.Point(96, 0);
            this.RadioButtonOver50.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.RadioButtonOver50.MaxTextLength = 16;
            this.RadioButtonOver50.Name = "RadioButtonOver50";
            this.RadioButtonOver50.Size = new System.Drawing.Size(96, 20);
            this.RadioButtonOver50.TabIndex = 1;
            this.RadioButtonOver50.Text = "５０万以上";
            this.RadioButtonOver50.UseVisualStyleBackColor = true;
            // 
            // RadioButtonManual
            // 
            this.RadioButtonManual.AutoSize = true;
            this.RadioButtonManual.Location = new System.Drawing.Point(192, 0);
            this.RadioButtonManual.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.RadioButtonManual.MaxTextLength = 16;
            this.RadioButtonManual.Name = "RadioButtonManual";
            this.RadioButtonManual.Size = new System.Drawing.Size(96, 20);
            this.RadioButtonManual.TabIndex = 2;
            this.RadioButtonManual.Text = "上位口数入力";
            this.RadioButtonManual.UseVisualStyleBackColor = true;
            this.RadioButtonManual.CheckedChanged += new System.EventHandler(this.RadioButtonManual_CheckedChanged);
            // 
            // NumberBoxManual
            // 
            this.NumberBoxManual.CellValue = "100";
            this.NumberBoxManual.Enabled = false;
            this.NumberBoxManual.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NumberBoxManual.Location = new System.Drawing.Point(288, 0);
            this.NumberBoxManual.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.NumberBoxManual.MaxLength = 4;
            this.NumberBoxManual.MaxLimit = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.NumberBoxManual.MaxTextLength = 6;
            this.NumberBoxManual.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberBoxManual.Name = "NumberBoxManual";
            this.NumberBoxManual.Size = new System.Drawing.Size(36, 20);
            this.NumberBoxManual.TabIndex = 3;
            this.NumberBoxManual.TableType = typeof(string);
            this.NumberBoxManual.Text = "100";
            this.NumberBoxManual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(338, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "科目内訳書の選択(&I)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccItemizedStateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Line);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AccItemizedStateSetting";
            this.Size = new System.Drawing.Size(338, 49);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
