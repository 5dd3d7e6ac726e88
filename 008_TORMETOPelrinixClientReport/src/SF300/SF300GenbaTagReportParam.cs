/*
 * Defines SF300's DefCellHeight of 1.0F and three FootRowCellNames that end in "GotoCell" rather
 * than SF200's "Cell1", for example "SuryoGotoCell".
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report;
using TORMETO.OutputTools;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.SF300
{
	internal static class CellTextHeight
	{
		public const float DefCellHeight = 1.0F;
	}

	internal static class FootRowCellNames
	{
		internal const string Kotei = "KoteiGotoCell";
		internal const string Suryo = "SuryoGotoCell";
		internal const string Kingaku = "KingakuGotoCell";
	}
}
