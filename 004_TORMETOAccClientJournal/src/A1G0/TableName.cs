namespace TORMETO.Acc.Client.Journal.A1G0
{
	/// <summary>
	/// テーブル名
	/// </summary>
	internal enum TableName
	{
		/// <summary>
		/// None is 0, the default value of the enum, so an unassigned field reads as None.
		/// </summary>
		None = 0,
		TableBu,
		TableKmk,
	}
}
