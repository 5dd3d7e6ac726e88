/*
 * Lets the user create a trial-balance or financial-statements pattern by choosing a source
 * pattern and typing a new name. The constructor fixes the mode and fills the title placeholder.
 * The caller fills the header lists and DataPatternList before the dialog loads, because OnLoad
 * builds the combo entries from them. On OK, the name is checked and an insert request is raised
 * through the event for the current mode. The handler's result decides whether the dialog closes;
 * if the source pattern has vanished, its header is dropped from the cached list and the combo is
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
	public partial class AccTbKsCreateDialog : TormetoDialog
	{
		/// <summary>
		/// Combo entry. HeaderId stays -1 for initial-data entries, and ClickOkButton uses that
		/// value to choose DuplicationType.Init instead of Copy.
		/// </summary>
		private class ComboItem
		{
			public ComboItem() { HeaderId = -1; }

			public string Text { get; set; }
			public int HeaderId { get; set; }
			public int PatternId { get; set; }

			public override string ToString() { return Text; }
		}

		/// <summary>
		/// Orders combo entries by their display text with string.Compare.
		/// </summary>
		private class ComboItemCompare : IComparer<ComboItem>
		{
			#region IComparer<ComboItem> メンバ

			public int Compare(ComboItem x, ComboItem y)
			{
				return string.Compare(x.Text, y.Text);
			}

			#endregion
		}

		public event EventHandler<RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader>> RequestDBUpdateTBPattern;
		public event EventHandler<RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader>> RequestDBUpdateKSPattern;

		private const string TBText = "試算表";
		private const string KSText = "決算書";

		public CachedList<BETrialBalanceHeader> TrialBalanceHeaderList { get; set; }
		public CachedList<BEFinancialStatementsHeader> FinancialStatementsHeaderList { get; set; }
		public List<DataPattern> DataPatternList { get; set; }

		private string m_Title = string.Empty;
		private bool m_IsTBPattern = true;

		/// <summary>
		/// Rebuilt on every InitializeComboItems call and kept in the same order as the combo
		/// items.
		/// </summary>
		private List<ComboItem> m_ComboItemList = new List<ComboItem>();

		public AccTbKsCreateDialog(bool isTBPattern)
		{
			InitializeComponent();

			m_IsTBPattern = isTBPattern;
			m_Title = m_IsTBPattern ? TBText : KSText;
			// The designer title contains "{0}", which is filled with the mode label here.
			Text = string.Format(Text, m_Title);

			TrialBalanceHeaderList = new CachedList<BETrialBalanceHeader>();
			FinancialStatementsHeaderList = new CachedList<BEFinancialStatementsHeader>();

			DataPatternList = new List<DataPattern>();
		}

		/// <summary>
		/// コンボボックスの項目を初期化します。
		/// </summary>
		private void InitializeComboItems()
		{
			m_ComboItemList.Clear();
			LabeledComboBoxBasePattern.Items.Clear();
			// The typed name is cleared as well, so a rebuild after an error also discards the
			// user's input.
			LabeledTextBoxNewPattern.Text = string.Empty;

			#region 試算表or決算書パターン

			if (m_IsTBPattern)
			{//試算表
				TrialBalanceHeaderList.ForEach(item =>
				{
					m_ComboItemList.Add(new ComboItem() { HeaderId = item.Id, PatternId = item.Pattern, Text = item.Name });
				});
			}
			else
			{//決算書
				FinancialStatementsHeaderList.ForEach(item =>
				{
					m_ComboItemList.Add(new ComboItem() { HeaderId = item.Id, PatternId = item.Pattern, Text = item.Name });
				});
			}
			// Sorting happens before the initial-data entries are appended. Header patterns
			// therefore appear alphabetically first, followed by the initial-data entries in list
			// order.
			m_ComboItemList.Sort(new ComboItemCompare());

			#endregion

			#region 初期データパターン

			DataPatternList.ForEach(item => { m_ComboItemList.Add(new ComboItem() { PatternId = item.Pattern, Text = GetFormatDataPattern(item.ImplementationDate) }); });

			#endregion

			LabeledComboBoxBasePattern.Items.AddRange(m_ComboItemList.ToArray());

			// Selects the first entry, which is a header pattern whenever one exists.
			LabeledComboBoxBasePattern.SelectedIndex = 0;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Items are built before base.OnLoad so the combo is already filled when Load handlers
			// run.
			InitializeComboItems();

			base.OnLoad(e);
		}

		protected override void ClickOkButton()
		{
			LabeledTextBoxNewPattern.Complete();

			#region 入力チェック

			var newPatternName = LabeledTextBoxNewPattern.Text;
			if (string.IsNullOrEmpty(newPatternName))
			{
				TormetoMessageBox.ShowExclamation(this, "作成するパターン名を入力してください。", Text);
				LabeledTextBoxNewPattern.Focus();
				// Setting None keeps the dialog open after OK.
				DialogResult = DialogResult.None;
				return;
			}

			ComboItem selectedItem = LabeledComboBoxBasePattern.SelectedItem as ComboItem;

			if (m_IsTBPattern && RequestDBUpdateTBPattern != null)
			{//試算表
				//入力チェック
				BETrialBalanceHeader.ValidateName(newPatternName, true, newPatternName);

				//既存チェック
				RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader> e = new RequestTbKsPatternDBUpdateEventArgs<BETrialBalanceHeader>
				{
					PatternName = newPatternName,
					HeaderId = selectedItem.HeaderId,
					PatternId = selectedItem.PatternId,
					DuplicationType = (selectedItem.HeaderId == -1) ? DuplicationType.Init : DuplicationType.Copy,
					RequestDBUpdateType = RequestDBUpdateTypeEnum.RequestInsert
				};
				// The handler is expected to set BusinessEntityResult, which is read immediately
				// afterwards.
				RequestDBUpdateTBPattern(this, e);
				if (e.BusinessEntityResult.Status == BusinessStatus.Error)
				{
					// This error code means the source header no longer exists.
					if (e.BusinessEntityResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Create, ErrorType.NotUpdate, "BCTBP"))
					{//他のユーザーに削除された
						string message = string.Format("{0}パターン '{1}' が存在しませんでした。\r\n他のユーザーによって削除された可能性があるので、{0}パターンを再読み込みします。", m_Title, selectedItem.Text);
						TormetoMessageBox.ShowInformation(this, message, Text);
						TrialBalanceHeaderList.RemoveAll(header => header.Id == selectedItem.HeaderId);
						// Rebuilds the combo without the removed header and selects the first
						// entry again.
						InitializeComboItems();
					}
					else
					{
						TormetoBusinessErrorBox.Show(this, e.BusinessEntityResult, Text);
					}

					DialogResult = DialogResult.None;
					return;
				}
			}
			else if (!m_IsTBPattern && RequestDBUpdateKSPattern != null)
			{//決算書

				//既存チェック
				RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader> e = new RequestTbKsPatternDBUpdateEventArgs<BEFinancialStatementsHeader>
				{
					PatternName = newPatternName,
					HeaderId = selectedItem.HeaderId,
					PatternId = selectedItem.PatternId,
					DuplicationType = (selectedItem.HeaderId == -1) ? DuplicationType.Init : DuplicationType.Copy,
					RequestDBUpdateType = RequestDBUpdateTypeEnum.RequestInsert
				};
				// Same flow as the trial-balance branch, but with the financial-statements error
				// code and list. Unlike that branch, no ValidateName call is made here.
				RequestDBUpdateKSPattern(this, e);
				if (e.BusinessEntityResult.Status == BusinessStatus.Error)
				{
					if (e.BusinessEntityResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Create, ErrorType.NotUpdate, "BCFSP"))
					{//他のユーザーに削除された
						string message = string.Format("{0}パターン '{1}' が存在しませんでした。\r\n他のユーザーによって削除された可能性があるので、{0}パターンを再読み込みします。", m_Title, selectedItem.Text);
						TormetoMessageBox.ShowInformation(this, message, Text);
						FinancialStatementsHeaderList.RemoveAll(header => header.Id == selectedItem.HeaderId);
						InitializeComboItems();
					}
					else
					{
						TormetoBusinessErrorBox.Show(this, e.BusinessEntityResult, Text);
					}

					DialogResult = DialogResult.None;
					return;
				}
			}

			#endregion

			// Reached when the request succeeded, or when no handler is subscribed for the current
			// mode.
			base.ClickOkButton();
		}

		/// <summary>
		/// For example, an ImplementationDate of "X" is shown as "&lt;初期データ:X&gt;".
		/// </summary>
		private string GetFormatDataPattern(string implementationDate)
		{
			return string.Format("<初期データ:{0}>", implementationDate);
		}
	}
}
