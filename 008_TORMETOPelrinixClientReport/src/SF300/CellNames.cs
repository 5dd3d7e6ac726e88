/*
 * Holds the SF300 report's cell names. All five values are the same strings as the SF200 CellNames
 * members of the same name.
 */
namespace TORMETO.Pelrinix.Client.Report.SF300
{
	/// <summary>
	/// SF300レポートのセル(CellName)を定義する。
	/// </summary>
	internal static class CellNames
	{
		internal const string Key2Mei = "Key2MeiCell_KOTEI";
		internal const string AiteSokoCode =  "AiteSokoCodeCell";
		internal const string Syohin =  "SyohinCell";
		internal const string Suryo =  "SuryoCell";
		internal const string Kingaku =  "KingakuCell";
	}
}
