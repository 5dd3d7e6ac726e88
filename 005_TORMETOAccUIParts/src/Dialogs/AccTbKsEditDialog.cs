/*
 * Shows the name of one trial balance (試算表) or financial statements (決算書) pattern for editing. On
 * OK it passes the new name to the handler of the matching request event and does not write to the
 * database itself. The constructor fixes the kind of pattern and the header Id. The caller must
 * then fill the matching CachedList before the form loads, because OnLoad looks up the current
 * name there. ClickOkButton rejects an empty name, raises only the event for the dialog's kind,
 * and shows the handler's result when its Status is Error.
 */
using System;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
	/// <summary>
	/// 試算表・決算書パターンの名前を変更するダイアログです（AccComboBoxSetting の編集ボタンから開きます）。
	/// </summary>
	public class AccTbKsEditDialog : TormetoDialog
	{
		/// <summary>
		/// Raised only when m_IsTBPattern is true. The handler performs the update and must set
		/// BusinessEntityWithLockResult on the arguments, because the dialog reads its Status right
		/// after the call.
		/// </summary>
		public event EventHandler<RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader>> RequestDBUpdateTBPattern;
		public event EventHandler<RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader>> RequestDBUpdateKSPattern;

		public CachedList<BETrialBalanceHeader> TrialBalanceHeaderList { get; set; }
		public CachedList<BEFinancialStatementsHeader> FinancialStatementsHeaderList { get; set; }

		private readonly bool m_IsTBPattern;
		private readonly int m_HeaderId;
		private readonly TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxPattern = new TORMETO.Controls.TormetoLabeledTextBox();

		public AccTbKsEditDialog(bool isTBPattern, int headerId)
		{
			m_IsTBPattern = isTBPattern;
			m_HeaderId = headerId;
			TrialBalanceHeaderList = new CachedList<BETrialBalanceHeader>();
			FinancialStatementsHeaderList = new CachedList<BEFinancialStatementsHeader>();

			LabeledTextBoxPattern.LabelText = "パターン名(&N)";
			LabeledTextBoxPattern.LimitLength = 40;
			LabeledTextBoxPattern.MaxLabelLength = 24;
			LabeledTextBoxPattern.MaxTextLength = 45;
			LabeledTextBoxPattern.TrimEndMode = true;
			LabeledTextBoxPattern.Location = new System.Drawing.Point(9, 9);
			LabeledTextBoxPattern.Size = new System.Drawing.Size(414, 20);
			ClientSize = new System.Drawing.Size(435, 78);
			ButtonOK.Location = new System.Drawing.Point(273, 44);
			ButtonCancel.Location = new System.Drawing.Point(351, 44);
			HelpVisible = false;
			StatusBarVisible = false;
			Controls.Add(LabeledTextBoxPattern);
			// The title depends on the kind; for example, a trial balance dialog shows 試算表パターンの編集.
			Text = string.Format("{0}パターンの編集", m_IsTBPattern ? "試算表" : "決算書");
		}

		protected override void OnLoad(EventArgs e)
		{
			// Precondition: the list for the dialog's kind must already hold a header whose Id
			// equals m_HeaderId. The other list is not consulted.
			LabeledTextBoxPattern.Text = m_IsTBPattern
				? TrialBalanceHeaderList.Find(header => header.Id == m_HeaderId).Name
				: FinancialStatementsHeaderList.Find(header => header.Id == m_HeaderId).Name;
			base.OnLoad(e);
		}

		protected override void ClickOkButton()
		{
			LabeledTextBoxPattern.Complete();
			// Text is read only after Complete, so the empty check below sees the value after the
			// box has finished its own input handling.
			string name = LabeledTextBoxPattern.Text;
			if (string.IsNullOrEmpty(name))
			{
				TormetoMessageBox.ShowExclamation(this, "パターン名を入力してください。", Text);
				LabeledTextBoxPattern.Focus();
				// Setting DialogResult to None keeps the modal form open so the user can correct
				// the name. Returning here also skips base.ClickOkButton.
				DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}

			// If no handler is subscribed for the dialog's kind, nothing is updated and OK goes
			// straight to the base handling.
			if (m_IsTBPattern && RequestDBUpdateTBPattern != null)
			{
				var e = new RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader> { PatternName = name, HeaderId = m_HeaderId, RequestDBUpdateType = RequestDBUpdateTypeEnum.Update };
				RequestDBUpdateTBPattern(this, e);
				if (e.BusinessEntityWithLockResult.Status == BusinessStatus.Error)
				{
					TormetoBusinessErrorBox.Show(this, e.BusinessEntityWithLockResult, Text);
				}
			}
			else if (!m_IsTBPattern && RequestDBUpdateKSPattern != null)
			{
				var e = new RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader> { PatternName = name, HeaderId = m_HeaderId, RequestDBUpdateType = RequestDBUpdateTypeEnum.Update };
				RequestDBUpdateKSPattern(this, e);
				if (e.BusinessEntityWithLockResult.Status == BusinessStatus.Error)
				{
					TormetoBusinessErrorBox.Show(this, e.BusinessEntityWithLockResult, Text);
				}
			}

			// Reached after the update whether or not the handler reported an error.
			base.ClickOkButton();
		}
	}
}
