namespace TORMETO.Acc.UIParts.ComboBox
{
    partial class AccStampComboBox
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Label = new TORMETO.Controls.TormetoLabel();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.LabeledComboBox = new TORMETO.Controls.TormetoLabeledComboBox();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label
            // 
            this.Label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label.ImageKey = "(なし)";
            this.Label.ImageList = this.ImageList;
            this.Label.Location = new System.Drawing.Point(227, 0);
            this.Label.MaxTextLength = 6;
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(36, 20);
            this.Label.TabIndex = 1;
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ImageList.ImageSize = new System.Drawing.Size(20, 20);
            this.ImageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // LabeledComboBox
            // 
            this.LabeledComboBox.DropDownWidth = 108;
            this.LabeledComboBox.Items.AddRange(new object[] {
            "(１)印",
            "(２)印",
            "(３)印",
            "(４)印",
            "(５)印",
            "(６)印",
            "(７)印",
            "(８)印",
            "(９)印",
            "(10)印",
            "(11)印",
            "(12)印",
            "(済)印",
            "(消)印",
            "(入)印",
            "(出)印",
            "(決)印",
            "(仮)印",
            "(承)印",
            "(待)印",
            "(未)印",
            "スタンプなし"});
            this.LabeledComboBox.LabelText = "tormetoLabel1";
            this.LabeledComboBox.Location = new System.Drawing.Point(0, 0);
            this.LabeledComboBox.MaxTextLength = 18;
            this.LabeledComboBox.Name = "LabeledComboBox";
            this.LabeledComboBox.SelectedIndex = -1;
            this.LabeledComboBox.SelectedItem = null;
            this.LabeledComboBox.SelectedText = "";
            this.LabeledComboBox.SelectedValue = null;
            this.LabeledComboBox.Size = new System.Drawing.Size(228, 20);
            this.LabeledComboBox.TabIndex = 0;
            this.LabeledComboBox.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBox_SelectdIndexChanged);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledComboBox);
            this.FlowLayoutPanel.Controls.Add(this.Label);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(263, 20);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // AccStampComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AccStampComboBox";
            this.Size = new System.Drawing.Size(412, 234);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoLabel Label;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBox;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private System.Windows.Forms.ImageList ImageList;
    }
}
