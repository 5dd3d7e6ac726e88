namespace TORMETO.Acc.Client.Journal.A280
{
	/// <summary>
	/// A280 自動配賦コンディション種類を定義します。
	/// </summary>
	public enum A280ConditionType
	{
		/// <summary>
		/// 配賦計算
		/// </summary>
		Calc = 0,
		/// <summary>
		/// 配賦対象検索
		/// </summary>
		Search = 1,
		/// <summary>
		/// 配賦条件設定
		/// </summary>
		Condition = 2
	}
}
