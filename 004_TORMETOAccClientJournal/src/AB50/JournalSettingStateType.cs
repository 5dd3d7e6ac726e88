namespace TORMETO.Acc.Client.Journal.AB50
{
	/// <summary>
	/// 銀行別の仕訳生成設定ダイアログの状態を定義します。
	/// </summary>
	internal enum JournalSettingStateType
	{
		/// <summary>
		/// None is 0 and is the default state before New or Modify is chosen.
		/// </summary>
		None,
		/// <summary>
		/// 新規登録
		/// </summary>
		New,
		/// <summary>
		/// 修正
		/// </summary>
		Modify
	}
}
