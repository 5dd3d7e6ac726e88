namespace TORMETO.Acc
{
    partial class ExclamationMessageDialog
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false です。</param>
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
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.TormetoLabel = new TORMETO.Controls.TormetoLabel();
            this.NextShowCheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.LinkLabel = new TORMETO.Controls.TormetoLinkLabel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.Panel.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(550, 137);
            this.ButtonOK.TabIndex = 5;
            this.ButtonOK.Text = "OK(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(550, 137);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(550, 137);
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.TormetoLabel);
            this.Panel.Controls.Add(this.NextShowCheckBox);
            this.Panel.Controls.Add(this.LinkLabel);
            this.Panel.Controls.Add(this.FlowLayoutPanel);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(634, 171);
            this.Panel.TabIndex = 103;
            // 
            // TormetoLabel
            // 
            this.TormetoLabel.BackColor = System.Drawing.SystemColors.Control;
            this.TormetoLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TormetoLabel.ForeColor = System.Drawing.Color.Black;
            this.TormetoLabel.Location = new System.Drawing.Point(50, 18);
            this.TormetoLabel.MaxLine = 2;
            this.TormetoLabel.MaxTextLength = 45;
            this.TormetoLabel.MinimumSize = new System.Drawing.Size(580, 32);
            this.TormetoLabel.Name = "tormetoLabel";
            this.TormetoLabel.Size = new System.Drawing.Size(580, 32);
            this.TormetoLabel.TabIndex = 2;
            this.TormetoLabel.Text = "領域の更新時に仕訳データの [税計算モード] を修復しました。\r\n修復ログを参照し、修復した仕訳データの確認をお願いいたします。" +
    "";
            this.TormetoLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // NextShowCheckBox
            // 
            this.NextShowCheckBox.Location = new System.Drawing.Point(12, 138);
            this.NextShowCheckBox.Margin = new System.Windows.Forms.Padding(10, 10, 0, 20);
            this.NextShowCheckBox.MaxTextLength = 40;
            this.NextShowCheckBox.Name = "NextShowCheckBox";
            this.NextShowCheckBox.Size = new System.Drawing.Size(240, 20);
            this.NextShowCheckBox.TabIndex = 4;
            this.NextShowCheckBox.Text = "以後、このメッセージを表示しない。(&A)";
            this.NextShowCheckBox.UseVisualStyleBackColor = true;
            // 
            // LinkLabel
            // 
            this.LinkLabel.CausesValidation = false;
            this.LinkLabel.Location = new System.Drawing.Point(50, 50);
            this.LinkLabel.Margin = new System.Windows.Forms.Padding(0, 35, 0, 0);
            this.LinkLabel.MaxTextLength = 80;
            this.LinkLabel.MinimumSize = new System.Drawing.Size(580, 50);
            this.LinkLabel.Name = "LinkLabel";
            this.LinkLabel.Size = new System.Drawing.Size(580, 50);
            this.LinkLabel.TabIndex = 3;
            this.LinkLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.GuideLabel);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(38, 35);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // GuideLabel
            // 
            this.GuideLabel.AutoSize = true;
            this.GuideLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GuideLabel.BackColor = System.Drawing.SystemColors.Control;
            this.GuideLabel.Font = new System.Drawing.Font("MS UI Gothic", 30F);
            this.GuideLabel.ForeColor = System.Drawing.Color.Black;
            this.GuideLabel.IconType = TORMETO.Controls.TormetoGuideLabel.Icons.IconExclamation;
            this.GuideLabel.Location = new System.Drawing.Point(0, 0);
            this.GuideLabel.Margin = new System.Windows.Forms.Padding(0);
            this.GuideLabel.MaxLine = 0;
            this.GuideLabel.MaxTextLength = 0;
            this.GuideLabel.MinimumSize = new System.Drawing.Size(38, 35);
            this.GuideLabel.Name = "GuideLabel";
            this.GuideLabel.Size = new System.Drawing.Size(38, 35);
            this.GuideLabel.TabIndex = 1;
            this.GuideLabel.Text = "";
            // 
            // ExclamationMessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelVisible = false;
            this.ClientSize = new System.Drawing.Size(634, 171);
            this.Controls.Add(this.Panel);
            this.HelpVisible = false;
            this.Name = "ExclamationMessageDialog";
            this.OkText = "OK";
            this.StatusBarVisible = false;
            this.Text = "";
            this.Controls.SetChildIndex(this.Panel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Panel.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// パネル
        /// </summary>
        private TORMETO.Controls.TormetoPanel Panel;

        /// <summary>
        /// 【ラベル】メッセージ
        /// </summary>
        private TORMETO.Controls.TormetoLabel TormetoLabel;

        /// <summary>
        /// 【ハイパーリンク】
        /// </summary>
        private TORMETO.Controls.TormetoLinkLabel LinkLabel;

        /// <summary>
        /// 【チェックボックス】次回以降このメッセージを表示しない
        /// </summary>
        private TORMETO.Controls.TormetoCheckBox NextShowCheckBox;

        /// <summary>
        /// 【流し込みパネル】案内ラベル
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;

        /// <summary>
        /// 案内ラベル
        /// </summary>
        private TORMETO.Controls.TormetoGuideLabel GuideLabel;
    }
}
