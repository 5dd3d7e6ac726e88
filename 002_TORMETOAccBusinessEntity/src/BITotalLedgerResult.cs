/*
 * Result object carrying the ledger rows along with the previous-month balance and the budget
 * previous-month balance.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
	[Serializable]
	public class BITotalLedgerResult : BusinessResult {
		/// <summary>デフォルトコンストラクタ</summary>
		public BITotalLedgerResult() {
			// Starts with an empty list so callers can add rows without a null check.
			TotalLedgerList = new List<BETotalLedger>();
		}

		/// <summary>
		/// 合計元帳リストプロパティ
		/// </summary>
		public List<BETotalLedger> TotalLedgerList { get; set; }

		/// <summary>
		/// 前月残高を取得または設定します。
		/// </summary>
		public decimal ZenZan { get; set; }

		/// <summary>
		/// 予算前月残高を取得または設定します。
		/// </summary>
		public decimal BudgetZenZan { get; set; }
	}
}
