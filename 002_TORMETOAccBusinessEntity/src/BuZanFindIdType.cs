namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 残高照会帳票IDを表します。
	/// </summary>
	public enum BuZanFindIdType {

		/// <summary>
		/// 残高照会の帳票IDを表します。
		/// </summary>
		ZanReport,

		/// <summary>
		/// 予算照会の帳票IDを表します。
		/// </summary>
		BudgetReport,

		/// <summary>
		/// 月次照会の帳票IDを表します。
		/// </summary>
		MonthlyReport,
	}
}
