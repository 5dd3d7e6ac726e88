namespace TORMETO.Pelrinix.Client.Report.SAB00
{
	partial class MainForm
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

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.LabeledDate = new TORMETO.Controls.TormetoLabeledDate();
			this.LabelIzen = new TORMETO.Controls.TormetoLabel();
			this.MultiCheckBoxKinshi = new TORMETO.Controls.TormetoMultiCheckBox();
			this.MultiCheckBoxLot = new TORMETO.Controls.TormetoMultiCheckBox();
			this.tormetoPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelInquiryTable.SuspendLayout();
			this.tormetoFlowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// PelrinixInquiryTable
			// 
			this.PelrinixInquiryTable.Size = new System.Drawing.Size(588, 163);
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Size = new System.Drawing.Size(612, 269);
			// 
			// panel2
			// 
			this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Size = new System.Drawing.Size(588, 82);
			this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
			this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
			// 
			// ButtonCalc
			// 
			this.ButtonCalc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.ButtonCalc.Dock = System.Windows.Forms.DockStyle.Right;
			this.ButtonCalc.Location = new System.Drawing.Point(504, 0);
			// 
			// panelInquiryTable
			// 
			this.panelInquiryTable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.panelInquiryTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelInquiryTable.Location = new System.Drawing.Point(12, 94);
			this.panelInquiryTable.Size = new System.Drawing.Size(588, 163);
			// 
			// FunctionBar
			// 
			this.FunctionBar.Location = new System.Drawing.Point(0, 340);
			this.FunctionBar.Size = new System.Drawing.Size(612, 24);
			// 
			// tormetoFlowLayoutPanel1
			// 
			this.tormetoFlowLayoutPanel1.AutoSize = true;
			this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledDate);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelIzen);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxKinshi);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxLot);
			this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
			this.tormetoFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
			this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(374, 82);
			this.tormetoFlowLayoutPanel1.TabIndex = 0;
			// 
			// LabeledDate
			// 
			this.LabeledDate.ClientProcess = null;
			this.LabeledDate.Holidays = null;
			this.LabeledDate.LabelText = "有効期間終了日(&A)";
			this.LabeledDate.Location = new System.Drawing.Point(0, 0);
			this.LabeledDate.Name = "LabeledDate";
			this.LabeledDate.Size = new System.Drawing.Size(238, 20);
			this.LabeledDate.TabIndex = 0;
			this.LabeledDate.Enter += new System.EventHandler(this.LabeledDate_Enter);
			this.LabeledDate.Leave += new System.EventHandler(this.LabeledDate_Leave);
			// 
			// LabelIzen
			// 
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabelIzen, true);
			this.LabelIzen.Location = new System.Drawing.Point(243, 0);
			this.LabelIzen.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.LabelIzen.Name = "LabelIzen";
			this.LabelIzen.Size = new System.Drawing.Size(120, 20);
			this.LabelIzen.TabIndex = 1;
			this.LabelIzen.Text = "以前";
			// 
			// MultiCheckBoxKinshi
			// 
			this.MultiCheckBoxKinshi.AutoTopMargin = false;
			this.MultiCheckBoxKinshi.ClientProcess = null;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiCheckBoxKinshi, true);
			this.MultiCheckBoxKinshi.GroupBoxVisible = false;
			this.MultiCheckBoxKinshi.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "使用禁止商品は除外する", 32, ""));
			this.MultiCheckBoxKinshi.Location = new System.Drawing.Point(0, 25);
			this.MultiCheckBoxKinshi.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.MultiCheckBoxKinshi.Name = "MultiCheckBoxKinshi";
			this.MultiCheckBoxKinshi.SelectedIndices = new int[0];
			this.MultiCheckBoxKinshi.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
			this.MultiCheckBoxKinshi.Size = new System.Drawing.Size(326, 20);
			this.MultiCheckBoxKinshi.TabIndex = 2;
			this.MultiCheckBoxKinshi.Text = "使用区分(&B)";
			this.MultiCheckBoxKinshi.XMargin = 7;
			this.MultiCheckBoxKinshi.YMargin = 0;
			this.MultiCheckBoxKinshi.Enter += new System.EventHandler(this.MultiCheckBoxKinshi_Enter);
			this.MultiCheckBoxKinshi.Leave += new System.EventHandler(this.MultiCheckBoxKinshi_Leave);
			// 
			// MultiCheckBoxLot
			// 
			this.MultiCheckBoxLot.AutoTopMargin = false;
			this.MultiCheckBoxLot.ClientProcess = null;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiCheckBoxLot, true);
			this.MultiCheckBoxLot.GroupBoxVisible = false;
			this.MultiCheckBoxLot.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "ロット有効期限切れ在庫も出力する", 40, ""));
			this.MultiCheckBoxLot.Location = new System.Drawing.Point(0, 50);
			this.MultiCheckBoxLot.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.MultiCheckBoxLot.Name = "MultiCheckBoxLot";
			this.MultiCheckBoxLot.SelectedIndices = new int[0];
			this.MultiCheckBoxLot.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
			this.MultiCheckBoxLot.Size = new System.Drawing.Size(374, 20);
			this.MultiCheckBoxLot.TabIndex = 3;
			this.MultiCheckBoxLot.Text = "ロット有効期限(&C)";
			this.MultiCheckBoxLot.XMargin = 7;
			this.MultiCheckBoxLot.YMargin = 0;
			this.MultiCheckBoxLot.Enter += new System.EventHandler(this.MultiCheckBoxLot_Enter);
			this.MultiCheckBoxLot.Leave += new System.EventHandler(this.MultiCheckBoxLot_Leave);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(612, 386);
			this.MinimumSize = new System.Drawing.Size(620, 400);
			this.Name = "MainForm";
			this.OutputSettingsVisible = true;
			this.ProgressBarVisible = true;
			this.ReferVisible = true;
			this.Text = "期限切れ在庫一覧表";
			this.Controls.SetChildIndex(this.FunctionBar, 0);
			this.Controls.SetChildIndex(this.tormetoPanel1, 0);
			this.tormetoPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelInquiryTable.ResumeLayout(false);
			this.tormetoFlowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
		private TORMETO.Controls.TormetoLabeledDate LabeledDate;
		private TORMETO.Controls.TormetoLabel LabelIzen;
		private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxKinshi;
		private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxLot;
	}
}
