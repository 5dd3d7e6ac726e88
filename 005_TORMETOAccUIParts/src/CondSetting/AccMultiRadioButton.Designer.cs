using System;


namespace TORMETO.Acc.UIParts.CondSetting
{
	public partial class AccMultiRadioButton
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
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
			this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
			this.SuspendLayout();
			// 
			// Line
			// 
			this.Line.Dock = System.Windows.Forms.DockStyle.Top;
			this.Line.ForeColor = System.Drawing.Color.Blue;
			this.Line.Location = new System.Drawing.Point(0, 0);
			this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(220, 20);
			this.Line.TabIndex = 0;
			this.Line.Text = "accMultiRadioButton1";
			this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MultiRadioButton
			// 
			this.MultiRadioButton.AutoTopMargin = false;
			this.MultiRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.MultiRadioButton.BindingEntity = null;
			this.MultiRadioButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MultiRadioButton.Location = new System.Drawing.Point(6, 20);
			this.MultiRadioButton.MaxLabelLength = 0;
			this.MultiRadioButton.Name = "MultiRadioButton";
			this.MultiRadioButton.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.MultiRadioButton.RightBackColor = System.Drawing.Color.Transparent;
			this.MultiRadioButton.Size = new System.Drawing.Size(42, 20);
			this.MultiRadioButton.TabIndex = 1;
			this.MultiRadioButton.TargetProperty = null;
			this.MultiRadioButton.Text = "tormetoMultiRadioButton1";
			this.MultiRadioButton.XMargin = 0;
			this.MultiRadioButton.YMargin = 1;
			this.MultiRadioButton.SelectedValueChanged += new System.EventHandler(this.MultiRadioButton_SelectedValueChanged);
			// 
			// AccMultiRadioButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MultiRadioButton);
			this.Controls.Add(this.Line);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "AccMultiRadioButton";
			this.Size = new System.Drawing.Size(220, 44);
			this.ResumeLayout(false);
		}
		#endregion

		private TORMETO.Controls.TormetoLabeledLine Line;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButton;
	}
}
