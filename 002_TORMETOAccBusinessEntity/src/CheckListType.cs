namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// データチェックの内容を表します。
	/// </summary>
	public enum CheckListType {

		/// <summary>
		/// 仕訳チェックを表します。
		/// </summary>
		JournalCheckList,

		/// <summary>
		/// 課税取引チェックを表します。
		/// </summary>
		TaxCheckList,

		/// <summary>
		/// 資金残高チェックを表します。
		/// </summary>
		ShikinCheckList,

		/// <summary>
		/// C/F調整額チェックを表します。
		/// </summary>
		CashFlowAdjustedCheckList,
		CheckJournal = JournalCheckList,
		ChangeTax = TaxCheckList,
		Approved = 4,
		Unapproved = 5,
	}

}
