/*
 * Two fixed strings holding the same two words joined by "・", in opposite order.
 */
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
	internal static class SyoriMei
	{
		public const string ShireUriage	= "仕入・売上";
		public const string UriageShire	= "売上・仕入";
	}
}
