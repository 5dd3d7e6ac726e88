namespace TORMETO.Acc.Client.Journal.AB50
{
	/// <summary>
	/// 対象の種別を定義します
	/// </summary>
	internal enum TargetType
	{
		/// <summary>
		/// 全て
		/// </summary>
		Both = 0,

		/// <summary>
		/// 出金
		/// </summary>
		Contribute,

		/// <summary>
		/// 入金
		/// </summary>
		Receive,
	}
}
