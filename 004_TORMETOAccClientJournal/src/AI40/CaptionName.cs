namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// フッターの文字列
	/// </summary>
	public static class CaptionName
	{
		/// <summary>
		/// 本体金額
		/// </summary>
		public const string RateMoneyName = "税率ごとの金額";
		/// <summary>
		/// 消費税額
		/// </summary>
		public const string RateTaxMoneyName = "消費税額";
	}
}
