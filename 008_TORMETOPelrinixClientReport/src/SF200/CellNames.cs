/*
 * Holds the SF200 report's cell names as string constants. Key2Mei, Furikaebi, DenpyoNo,
 * AiteSokoCode and Syohin have no same-named ColumnNames member, while the rest do.
 */
namespace TORMETO.Pelrinix.Client.Report.SF200
{
	/// <summary>
	/// SF200レポートのセル(CellName)を定義する。
	/// </summary>
	internal static class CellNames
	{
		/// <summary>
		/// The only value here that does not end in "Cell".
		/// </summary>
		internal const string Key2Mei = "Key2MeiCell_KOTEI";
		internal const string Furikaebi = "FurikaebiCell";
		internal const string DenpyoNo =  "DenpyoNoCell";
		internal const string AiteSokoCode =  "AiteSokoCodeCell";
		internal const string Syohin =  "SyohinCell";
		internal const string LotNo =  "LotNoCell";
		internal const string LotYukoKigen =  "LotYukoKigenCell";
		/// <summary>
		/// Iri and Hako are "IriCell" and "HakoCell", while the matching ColumnNames values are
		/// "ColIrisu" and "ColHakosu", so a column name cannot be derived from the cell stem for
		/// these two.
		/// </summary>
		internal const string Iri =  "IriCell";
		internal const string Hako =  "HakoCell";
		internal const string Suryo =  "SuryoCell";
		internal const string Tani =  "TaniCell";
		internal const string Tanka =  "TankaCell";
		internal const string Kingaku =  "KingakuCell";
		internal const string Biko =  "BikoCell";
		internal const string SyohinMei2 =  "SyohinMei2Cell";
		internal const string Kikaku =  "KikakuCell";
		internal const string Color =  "ColorCell";
		internal const string Size =  "SizeCell";
	}
}
