namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// 汎用文字列をまとめました
	/// </summary>
	internal static class ViewItems
	{
		#region 定数

		/// <summary>
		/// 記入行を表すマーク
		/// </summary>
		public const string Rhombus = "◆";
		/// <summary>
		/// 自動計算税額
		/// </summary>
		public const string Automatic = "自動計算税額";
		/// <summary>
		/// 内税
		/// </summary>
		public const string InTaxMark = "(";
		/// <summary>
		/// 外税
		/// </summary>
		public const string OutTaxMark = ">";
		/// <summary>
		/// 複
		/// </summary>
		public const string Multi = "複";
		#endregion
	}
}
