namespace TORMETO.Acc.Client.Journal.N310
{
	// 補助仕訳増減表

	partial class OutputConditionDialog
	{
		private System.ComponentModel.IContainer components;
		private TORMETO.Acc.UIParts.CondSetting.AccOutputDetailSetting OutputDetailSetting;

		// InitializeComponent メソッド
		private void InitializeComponent()
		{
			this.OutputDetailSetting = new TORMETO.Acc.UIParts.CondSetting.AccOutputDetailSetting();
			this.SuspendLayout();
			// ButtonPaperTitleSetting
			this.ButtonPaperTitleSetting.Location = new System.Drawing.Point(108, 316);
			// CheckOutputDetails
			this.CheckOutputDetails.Enabled = false;
			this.CheckOutputDetails.Location = new System.Drawing.Point(15, 231);
			this.CheckOutputDetails.SelectedIndices = new System.Int32[0];
			this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
			this.CheckOutputDetails.Visible = false;
			// ButtonPrintSettings
			this.ButtonPrintSettings.Location = new System.Drawing.Point(12, 316);
			// ButtonOK
			this.ButtonOK.Location = new System.Drawing.Point(230, 316);
			// ButtonCancel
			this.ButtonCancel.Location = new System.Drawing.Point(308, 316);
			// ButtonHelp
			this.ButtonHelp.Location = new System.Drawing.Point(386, 316);
			// OutputDetailSetting
			this.OutputDetailSetting.IsAfter2PageEnable = true;
			this.OutputDetailSetting.IsApproveEnable = true;
			this.OutputDetailSetting.IsApproveVisible = true;
			this.OutputDetailSetting.IsBSCrosswiseEnable = true;
			this.OutputDetailSetting.IsBudgetDateEnable = true;
			this.OutputDetailSetting.IsBuEnable = true;
			this.OutputDetailSetting.IsChangingPageByKmkEnable = true;
			this.OutputDetailSetting.IsChangingPageByMonthlyEnable = true;
			this.OutputDetailSetting.IsChangingPageBySlipEnable = true;
			this.OutputDetailSetting.IsChangingPageBySlipVisible = true;
			this.OutputDetailSetting.IsCollectEnable = true;
			this.OutputDetailSetting.IsCompanyNameEnable = true;
			this.OutputDetailSetting.IsCompanyNameVisible = true;
			this.OutputDetailSetting.IsDelLineEnable = true;
			this.OutputDetailSetting.IsInputDateEnable = true;
			this.OutputDetailSetting.IsInputUserEnable = true;
			this.OutputDetailSetting.IsInTranEnable = true;
			this.OutputDetailSetting.IsInTranVisible = true;
			this.OutputDetailSetting.IsJournalCntEnable = true;
			this.OutputDetailSetting.IsKmkFormalNameEnable = true;
			this.OutputDetailSetting.IsKmkFormalNameVisible = true;
			this.OutputDetailSetting.IsLabelEnable = true;
			this.OutputDetailSetting.IsLabelVisible = true;
			this.OutputDetailSetting.IsMgrEnable = true;
			this.OutputDetailSetting.IsMgrVisible = true;
			this.OutputDetailSetting.IsMoneyListEnable = true;
			this.OutputDetailSetting.IsOmitBuGroupEnable = true;
			this.OutputDetailSetting.IsOmitHojoEnable = true;
			this.OutputDetailSetting.IsOnlyBottomKmkEnable = true;
			this.OutputDetailSetting.IsOtherOutputFileCollectEnable = true;
			this.OutputDetailSetting.IsOutput0YenEnable = true;
			this.OutputDetailSetting.IsOutputDateEnable = true;
			this.OutputDetailSetting.IsOutputUserEnable = true;
			this.OutputDetailSetting.IsPageNumEnable = true;
			this.OutputDetailSetting.IsRatioEnable = true;
			this.OutputDetailSetting.IsRemarkEnable = true;
			this.OutputDetailSetting.IsRemarkVisible = true;
			this.OutputDetailSetting.IsTitleEnable = true;
			this.OutputDetailSetting.IsTotalLineEnable = true;
			this.OutputDetailSetting.IsTwoLineEnable = true;
			this.OutputDetailSetting.IsVersionEnable = true;
			this.OutputDetailSetting.Location = new System.Drawing.Point(12, 204);
			this.OutputDetailSetting.MessageCaption = "";
			this.OutputDetailSetting.Name = "OutputDetailSetting";
			this.OutputDetailSetting.ProgramName = "確認表示";
			this.OutputDetailSetting.Size = new System.Drawing.Size(446, 109);
			this.OutputDetailSetting.TabIndex = 3;
			// OutputConditionDialog
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(470, 372);
			this.Controls.Add(this.OutputDetailSetting);
			this.Name = "OutputConditionDialog";
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.CheckOutputDetails, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonPaperTitleSetting, 0);
			this.Controls.SetChildIndex(this.ButtonPrintSettings, 0);
			this.Controls.SetChildIndex(this.OutputHeader, 0);
			this.Controls.SetChildIndex(this.OutputDetailSetting, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
