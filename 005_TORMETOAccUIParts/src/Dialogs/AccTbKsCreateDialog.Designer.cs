namespace TORMETO.Acc.UIParts.Dialogs
{
	partial class AccTbKsCreateDialog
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
			this.LabeledComboBoxBasePattern = new TORMETO.Controls.TormetoLabeledComboBox();
			this.LabeledTextBoxNewPattern = new TORMETO.Controls.TormetoLabeledTextBox();
			this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.tormetoFlowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(273, 64);
			this.ButtonOK.TabIndex = 1;
			this.ButtonOK.Text = "登録(F5)";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(351, 64);
			this.ButtonCancel.TabIndex = 2;
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(351, 64);
			// 
			// LabeledComboBoxBasePattern
			// 
			this.LabeledComboBoxBasePattern.ClientProcess = null;
			this.LabeledComboBoxBasePattern.DropDownWidth = 270;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledComboBoxBasePattern, true);
			this.LabeledComboBoxBasePattern.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledComboBoxBasePattern.LabelText = "コピー元のパターン名(&O)";
			this.LabeledComboBoxBasePattern.Location = new System.Drawing.Point(0, 0);
			this.LabeledComboBoxBasePattern.MaxLabelLength = 24;
			this.LabeledComboBoxBasePattern.MaxTextLength = 45;
			this.LabeledComboBoxBasePattern.Name = "LabeledComboBoxBasePattern";
			this.LabeledComboBoxBasePattern.SelectedIndex = -1;
			this.LabeledComboBoxBasePattern.SelectedItem = null;
			this.LabeledComboBoxBasePattern.SelectedText = "";
			this.LabeledComboBoxBasePattern.SelectedValue = null;
			this.LabeledComboBoxBasePattern.Size = new System.Drawing.Size(414, 20);
			this.LabeledComboBoxBasePattern.TabIndex = 0;
			// 
			// LabeledTextBoxNewPattern
			// 
			this.LabeledTextBoxNewPattern.ClientProcess = null;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxNewPattern, true);
			this.LabeledTextBoxNewPattern.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.LabeledTextBoxNewPattern.LabelText = "作成するパターン名(&N)";
			this.LabeledTextBoxNewPattern.LimitLength = 40;
			this.LabeledTextBoxNewPattern.Location = new System.Drawing.Point(0, 19);
			this.LabeledTextBoxNewPattern.MaxLabelLength = 24;
			this.LabeledTextBoxNewPattern.MaxTextLength = 45;
			this.LabeledTextBoxNewPattern.Name = "LabeledTextBoxNewPattern";
			this.LabeledTextBoxNewPattern.Size = new System.Drawing.Size(414, 20);
			this.LabeledTextBoxNewPattern.TabIndex = 1;
			this.LabeledTextBoxNewPattern.TrimEndMode = true;
			// 
			// tormetoFlowLayoutPanel1
			// 
			this.tormetoFlowLayoutPanel1.AutoSize = true;
			this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxBasePattern);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxNewPattern);
			this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(9, 9);
			this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
			this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(414, 39);
			this.tormetoFlowLayoutPanel1.TabIndex = 0;
			// 
			// AccTbKsCreateDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(435, 98);
			this.Controls.Add(this.tormetoFlowLayoutPanel1);
			this.HelpVisible = false;
			this.Name = "AccTbKsCreateDialog";
			this.OkText = "登録";
			this.StatusBarVisible = false;
			this.Text = "{0}パターンの作成";
			this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.tormetoFlowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBasePattern;
		private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxNewPattern;
		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
	}
}
