namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 集約区分
	/// </summary>
	public enum CombinationClass {

		/// <summary>
		/// 残高
		/// </summary>
		Zan = 0,

		/// <summary>
		/// 仕訳(通常)
		/// </summary>
		JournalNormal = 1,

		/// <summary>
		/// 仕訳(決算1)
		/// </summary>
		JournalClose1 = 2,

		/// <summary>
		/// 仕訳(決算2)
		/// </summary>
		JournalClose2 = 3,

		/// <summary>
		/// 仕訳(決算3)
		/// </summary>
		JournalClose3 = 4,

		/// <summary>
		/// 残高(過年度実績)
		/// </summary>
		PastZan = 5,

		/// <summary>
		/// 予算(当年度当初)
		/// </summary>
		BudgetYearFirst = 6,

		/// <summary>
		/// 予算(当年度改訂)
		/// </summary>
		BudgetYearRevision = 7,

		/// <summary>
		/// 予算(当年度流用)
		/// </summary>
		BudgetYearDivert = 8,

		/// <summary>
		/// 予算(次年度)
		/// </summary>
		BudgetYearNext = 9,

		/// <summary>
		/// 予算(月度当初)
		/// </summary>
		BudgetMonthFirst = 16,

		/// <summary>
		/// 予算(月度改訂)
		/// </summary>
		BudgetMonthRevision = 17,

		/// <summary>
		/// 予算(月度流用)
		/// </summary>
		BudgetMonthDivert = 18,

		/// <summary>
		/// 予算(月度次年度)
		/// </summary>
		BudgetMonthNext=19,

        /// <summary>
        /// 開始残高仕訳
        /// </summary>
        /// <remarks>
        /// EmCodeD.DENTYO_BEGIN の追加
        /// </remarks>
        JournalBegin = 20

	}

}
