namespace TORMETO.Acc.Client.Journal.A280
{
	/// <summary>
	/// A280 自動配賦コンディション画面　入力項目区分を定義します。
	/// </summary>
	internal enum InputItemType
	{
		/// <summary>
		/// 仕訳番号
		/// </summary>
		JournalNumber,
		/// <summary>
		/// 負担率
		/// </summary>
		BuRatio,
		/// <summary>
		/// 摘要コード以降の情報(並べ替えが存在する為)
		/// </summary>
		TempKmkItem
	}
}
