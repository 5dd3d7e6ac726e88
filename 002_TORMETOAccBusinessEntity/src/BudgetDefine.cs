namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>予算関連の定義値です。</summary>
	public static class BudgetDefine
	{
		/// <summary>プラス側の最大桁数</summary>
		public const int MaxDigitPlus = 12;
		/// <summary>マイナス側の最大桁数</summary>
		public const int MaxDigitMinus = 11;
		/// <summary>修正の最大回数</summary>
		public const short RevisionMaxNumber = 12;
		/// <summary>流用の最大回数</summary>
		public const short DivertMaxNumber = 99;
		/// <summary>金額の最大値</summary>
		public const decimal MaximumMoney = 999999999999m;
		/// <summary>金額の最小値</summary>
		public const decimal MinimumMoney = -99999999999m;
		/// <summary>数量の最大値</summary>
		public const decimal MaximumQuantity = 9999.99m;
		/// <summary>数量の最小値</summary>
		public const decimal MinimumQuantity = -999.99m;
	}
}
