namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccMultiCheckBox : TORMETO.BaseFramework.UserControlBase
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
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.MultiCheckBox = new TORMETO.Controls.TormetoMultiCheckBox();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(228, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "accMultiCheckBox1";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MultiCheckBox
            // 
            this.MultiCheckBox.AutoTopMargin = false;
            this.MultiCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.MultiCheckBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiCheckBox.ClientProcess = null;
            this.MultiCheckBox.GroupBoxVisible = false;
            this.MultiCheckBox.Location = new System.Drawing.Point(6, 20);
            this.MultiCheckBox.MaxLabelLength = 0;
            this.MultiCheckBox.Name = "MultiCheckBox";
            this.MultiCheckBox.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.MultiCheckBox.RightBackColor = System.Drawing.Color.Transparent;
            this.MultiCheckBox.SelectedIndices = null;
            this.MultiCheckBox.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBox.Size = new System.Drawing.Size(29, 22);
            this.MultiCheckBox.TabIndex = 1;
            this.MultiCheckBox.Text = "tormetoMultiCheckBox1";
            this.MultiCheckBox.UseMnemonic = false;
            this.MultiCheckBox.XMargin = 0;
            this.MultiCheckBox.YMargin = 1;
            this.MultiCheckBox.YOffset = 0;
            // 
            // AccMultiCheckBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MultiCheckBox);
            this.Controls.Add(this.Line);
            this.Name = "AccMultiCheckBox";
            this.Size = new System.Drawing.Size(228, 44);
            this.ResumeLayout(false);

		}

		#endregion

		private TORMETO.Controls.TormetoLabeledLine Line;
		private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBox;
	}
}
