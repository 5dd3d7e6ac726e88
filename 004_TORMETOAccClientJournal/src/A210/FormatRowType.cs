namespace TORMETO.Acc.Client.Journal.A210
{
	/// <summary>
	/// 定義情報を提供します。
	/// </summary>
	internal static class FormatRowType
	{
		#region 定数

		/// <summary>
		/// 通常
		/// </summary>
		public const string Default= "Default";

		/// <summary>
		/// 合計
		/// </summary>
		public const string Total = "Total";
		#endregion
	}
}
