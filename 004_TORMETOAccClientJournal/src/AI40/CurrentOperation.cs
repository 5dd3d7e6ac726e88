namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
    /// 現在の操作を定義します。
	/// </summary>
	public enum CurrentOperation
	{
		/// <summary>
		/// 行切り替え
		/// </summary>
		Switch,

		/// <summary>
		/// 再取得
		/// </summary>
		Refresh,
	    // AI40 の名前（別名・別の版の値）
	    /// <summary>条件画面</summary>
	    Condition = 3000,
	}
}
