/*
 * Two fixed strings holding the same two words joined by "・", in opposite order.
 */
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
	internal static class SyoriMei
	{
		public const string HachuJuchu	= "発注・受注";
		public const string JuchuHachu	= "受注・発注";
	}
}
