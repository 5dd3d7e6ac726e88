namespace TORMETO.Acc.Client.Journal.AF80
{
	/// <summary>
	/// コマンドのアイテムの名称を定義します。
	/// </summary>
	internal static class CommandItemName
	{
		#region 定数
		/// <summary>
		/// コマンド項目名【実行】
		/// </summary>
		public const string Execute = "Execute";

		/// <summary>
		/// コマンド項目名【閉じる】
		/// </summary>
		public const string Close = "Close";

		/// <summary>
		/// コマンド項目名【切り取り】
		/// </summary>
		public const string Cut = "Cut";

		/// <summary>
		/// コマンド項目名【コピー】
		/// </summary>
		public const string Copy = "Copy";

		/// <summary>
		/// コマンド項目名【貼り付け】
		/// </summary>
		public const string Paste = "Paste";

		/// <summary>
		/// コマンド項目名【メニュー】
		/// </summary>
		public const string Menu = "Menu";

		/// <summary>
		/// コマンド項目名【ヘルプ_目次】
		/// </summary>
		public const string Content = "HelpContent";

		/// <summary>
		/// コマンド項目名【ヘルプ_検索】
		/// </summary>
		public const string Search = "HelpSearch";

		/// <summary>
		/// コマンド項目名【ヘルプ_キーワード】
		/// </summary>
		public const string Keyword = "HelpKeyword";

		/// <summary>
		/// コマンド項目名【ヘルプ_バージョン情報】
		/// </summary>
		public const string Version = "Version";

		/// <summary>
		/// コマンド項目名【ヘルプ_最新バージョン情報】
		/// </summary>
		public const string Reference = "Reference";
		#endregion
	}
}
