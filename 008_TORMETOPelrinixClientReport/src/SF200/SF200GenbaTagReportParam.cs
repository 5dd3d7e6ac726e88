/*
 * Defines, for the SF200 report, the float constant DefCellHeight of 1.0F and the FootRowCellNames
 * cell names. Each FootRowCellNames value is the matching CellNames stem plus "Cell1": LotNo gives
 * "LotNoCell1" beside CellNames.LotNo "LotNoCell". Kotei, "KoteiCell1", has no CellNames member.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using System.Drawing;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.SF200
{
	internal static class CellTextHeight
	{
		public const float DefCellHeight = 1.0F;
	}

	internal static class FootRowCellNames
	{
		internal const string Kotei = "KoteiCell1";
		internal const string LotNo = "LotNoCell1";
		internal const string LotYukoKigen = "LotYukoKigenCell1";
		internal const string Iri = "IriCell1";
		internal const string Hako = "HakoCell1";
		internal const string Suryo = "SuryoCell1";
		internal const string Tani = "TaniCell1";
		internal const string Tanka = "TankaCell1";
		internal const string Kingaku = "KingakuCell1";
		internal const string Biko = "BikoCell1";
		internal const string SyohinMei2 = "SyohinMei2Cell1";
		internal const string Kikaku = "KikakuCell1";
		internal const string Color = "ColorCell1";
		internal const string Size = "SizeCell1";
	}
}
