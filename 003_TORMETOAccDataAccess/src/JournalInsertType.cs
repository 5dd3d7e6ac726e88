namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 仕訳の追加区分
	/// </summary>
	public enum JournalInsertType
	{
		/// <summary>
		/// 通常追加
		/// </summary>
		Normal,
		/// <summary>
		/// 経理モード
		/// </summary>
		Keiri,
		/// <summary>
		/// 按分仕訳生成（経理モード相当）
		/// </summary>
		Allocation
	}
}
