/*
 * Holds the SF200 report's column names as string constants. Every member except Kotei is "Col"
 * plus a stem and has a same-named CellNames member.
 */
namespace TORMETO.Pelrinix.Client.Report.SF200
{
	/// <summary>
	/// SF200レポートのカラム(ColumnName)を定義する。
	/// </summary>
	internal static class ColumnNames
	{
		private const string ColCap = "Col";

		/// <summary>
		/// "KoteiColumn" is the only value without the "Col" prefix, and Kotei is the only member
		/// with no CellNames counterpart.
		/// </summary>
		internal const string Kotei =  "KoteiColumn";
		internal const string LotNo =  "ColLotNo";
		internal const string LotYukoKigen =  "ColLotYukoKigen";
		internal const string Iri =  "ColIrisu";
		internal const string Hako =  "ColHakosu";
		internal const string Suryo =  "ColSuryo";
		internal const string Tani =  "ColTani";
		internal const string Tanka =  "ColTanka";
		internal const string Kingaku =  "ColKingaku";
		internal const string Biko =  "ColBiko";
		internal const string SyohinMei2 =  "ColSyohinMei2";
		internal const string Kikaku =  "ColKikaku";
		internal const string Color =  "ColColor";
		internal const string Size =  "ColSize";
	}
}
