/*
 * Holds SF300's three column names, each identical to the same-named SF200 ColumnNames value.
 */
namespace TORMETO.Pelrinix.Client.Report.SF300
{
	/// <summary>
	/// SF300レポートのカラム(ColumnName)を定義する。
	/// </summary>
	internal static class ColumnNames
	{
		internal const string Kotei =  "KoteiColumn";
		internal const string Suryo =  "ColSuryo";
		internal const string Kingaku =  "ColKingaku";
	}
}
