namespace TORMETO.Acc.Client.Journal.A160
{
	partial class AllocationPatternCopyDialog
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.LabeledTextBoxCode = new TORMETO.Controls.TormetoLabeledTextBox();
			this.LabeledTextBoxName = new TORMETO.Controls.TormetoLabeledTextBox();
			this.LabeledTextBoxKana = new TORMETO.Controls.TormetoLabeledTextBox();
			this.FlowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(222, 82);
			this.ButtonOK.Text = "実行(F5)";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(300, 82);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(300, 82);
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxCode);
			this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxName);
			this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxKana);
			this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
			this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(360, 58);
			this.FlowLayoutPanel.TabIndex = 0;
			// 
			// LabeledTextBoxCode
			// 
			this.LabeledTextBoxCode.AllowTextFlags = TORMETO.Controls.AllowTextFlags.AlphaNumeric;
			this.LabeledTextBoxCode.ClientProcess = null;
			this.LabeledTextBoxCode.DenyChars = new char[] {
        ' ',
        '　'};
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxCode, true);
			this.LabeledTextBoxCode.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.LabeledTextBoxCode.LabelText = "コード(&C)";
			this.LabeledTextBoxCode.Location = new System.Drawing.Point(0, 0);
			this.LabeledTextBoxCode.MaxLabelLength = 18;
			this.LabeledTextBoxCode.MaxLength = 4;
			this.LabeledTextBoxCode.MaxTextLength = 7;
			this.LabeledTextBoxCode.Name = "LabeledTextBoxCode";
			this.LabeledTextBoxCode.Size = new System.Drawing.Size(150, 20);
			this.LabeledTextBoxCode.TabIndex = 0;
			// 
			// LabeledTextBoxName
			// 
			this.LabeledTextBoxName.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxName, true);
			this.LabeledTextBoxName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.LabeledTextBoxName.KanaPartner = this.LabeledTextBoxKana;
			this.LabeledTextBoxName.LabelText = "配賦パターン名(&N)";
			this.LabeledTextBoxName.LimitLength = 40;
			this.LabeledTextBoxName.Location = new System.Drawing.Point(0, 19);
			this.LabeledTextBoxName.MaxLabelLength = 18;
			this.LabeledTextBoxName.MaxTextLength = 42;
			this.LabeledTextBoxName.Name = "LabeledTextBoxName";
			this.LabeledTextBoxName.Size = new System.Drawing.Size(360, 20);
			this.LabeledTextBoxName.TabIndex = 1;
			// 
			// LabeledTextBoxKana
			// 
			this.LabeledTextBoxKana.ClientProcess = null;
			this.LabeledTextBoxKana.FilterTextFlags = TORMETO.Controls.AllowTextFlags.AlphaNumeric;
			this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxKana, true);
			this.LabeledTextBoxKana.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
			this.LabeledTextBoxKana.LabelText = "ｶﾅ索引(&K)";
			this.LabeledTextBoxKana.LimitLength = 5;
			this.LabeledTextBoxKana.Location = new System.Drawing.Point(0, 38);
			this.LabeledTextBoxKana.MaxLabelLength = 18;
			this.LabeledTextBoxKana.MaxTextLength = 7;
			this.LabeledTextBoxKana.Name = "LabeledTextBoxKana";
			this.LabeledTextBoxKana.Size = new System.Drawing.Size(150, 20);
			this.LabeledTextBoxKana.TabIndex = 1;
			// 
			// AllocationPatternCopyDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 139);
			this.Controls.Add(this.FlowLayoutPanel);
			this.HelpVisible = false;
			this.Name = "AllocationPatternCopyDialog";
			this.OkText = "実行";
			this.Text = "配賦パターンの登録";
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
			this.FlowLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
		private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxCode;
		private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxName;
		private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxKana;
	}
}
