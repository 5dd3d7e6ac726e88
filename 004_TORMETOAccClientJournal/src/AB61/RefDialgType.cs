namespace TORMETO.Acc.Client.Journal.AB61
{
	/// <summary>
	/// 参照ダイアログの種類を定義します
	/// </summary>
	internal enum RefDialgType
	{
		/// <summary>
		/// 科目補助
		/// </summary>
		KmkHojo,
		/// <summary>
		/// 税区分
		/// </summary>
		TaxClass,
		/// <summary>
		/// 会計
		/// </summary>
		Mgr,
		/// <summary>
		/// 部門
		/// </summary>
		Bu,
		/// <summary>
		/// 摘要
		/// </summary>
		Rem,
	}
}
