/*
 * Lists the Z3A00 report's column names as string constants, each formed by putting the private
 * Prefix "Col" before a stem. Member names and stems match CellNames one for one, so for any
 * member the column is "Col" plus the stem and the cell is the stem plus "Cell". To keep that
 * pairing, a field added, removed or renamed here needs the same change in CellNames.
 */
namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
	internal static class ColumnNames
	{
		/// <summary>
		/// Prefix and the stems are constants, so each Prefix + stem is folded at compile time and
		/// the members remain constants. Changing Prefix renames every column here but no cell.
		/// </summary>
		private const string Prefix = "Col";


		public const string JuchuHachuKubun	= Prefix + "JuchuHachuKubun" ;
		public const string Juchubi			= Prefix + "Juchubi" ;
		public const string Hachubi			= Prefix + "Hachubi" ;
		public const string SyoriMei		= Prefix + "SyoriMei" ;
		public const string DenpyoNo		= Prefix + "DenpyoNo" ;
		public const string JuchuMaisu		= Prefix + "JuchuMaisu" ;
		public const string HachuMaisu		= Prefix + "HachuMaisu" ;
		public const string JuchuNo			= Prefix + "JuchuNo" ;
		public const string ChumonNo		= Prefix + "ChumonNo" ;
		/// <summary>
		/// The code members use Display-prefixed stems and the Mei members stems ending in 1, so
		/// TokuisakiCode is "ColDisplayTokuisakiCode" and TokuisakiMei is "ColTokuisakiMei1".
		/// </summary>
		public const string TokuisakiCode	= Prefix + "DisplayTokuisakiCode";
		public const string TokuisakiMei	= Prefix + "TokuisakiMei1" ;
		public const string HachusakiCode	= Prefix + "DisplayHachusakiCode";
		public const string HachusakiMei	= Prefix + "HachusakiMei1" ;
		/// <summary>
		/// The Zeikomi members name the ZeikomiGokei columns, for example "ColHachuZeikomiGokei".
		/// </summary>
		public const string JuchuKingakuZeikomi= Prefix + "JuchuZeikomiGokei" ;
		public const string HachuKingakuZeikomi= Prefix + "HachuZeikomiGokei" ;
		/// <summary>
		/// Stems in this run and its Hachu counterpart are spelled Chokusousaki, Tantousya,
		/// Tekiyomei and ProjectCode, so JuchuProCode is "ColJuchuProjectCode".
		/// </summary>
		public const string JuchuChokusosakiCode= Prefix + "JuchuChokusousakiCode" ;
		public const string JuchuNo2		= Prefix + "JuchuNo2" ;
		public const string JuchuTantosyaCode= Prefix + "JuchuTantousyaCode" ;
		public const string JuchuBumonCode	= Prefix + "JuchuBumonCode" ;
		public const string JuchuTekiyoMei	= Prefix + "JuchuTekiyomei" ;
		public const string JuchuProCode	= Prefix + "JuchuProjectCode" ;
		public const string HachuChokusosakiCode= Prefix + "HachuChokusousakiCode" ;
		public const string ChumonNo2		= Prefix + "ChumonNo2" ;
		public const string HachuTantosyaCode= Prefix + "HachuTantousyaCode" ;
		public const string HachuBumonCode	= Prefix + "HachuBumonCode" ;
		public const string HachuTekiyoMei	= Prefix + "HachuTekiyomei" ;
		public const string HachuProCode	= Prefix + "HachuProjectCode" ;
		/// <summary>
		/// Fusen gives "ColFusenText" and KikakuKataban gives "ColKikaku".
		/// </summary>
		public const string Fusen			= Prefix + "FusenText" ;
		public const string SyohinCode		= Prefix + "DisplaySyohinCode" ;
		public const string SyohinMei		= Prefix + "SyohinMei" ;
		public const string SyohinMei2		= Prefix + "SyohinMei2" ;
		public const string KikakuKataban	= Prefix + "Kikaku" ;
		public const string Color			= Prefix + "Color" ;
		public const string Size			= Prefix + "Size" ;
		public const string SokoCode		= Prefix + "SokoCode" ;

		/// <summary>
		/// The Juchu detail columns number eleven, including JuchuLotNo and JuchuLotYukoKigen,
		/// which the Hachu group lacks.
		/// </summary>
		public const string JuchuTaniKubun		= Prefix + "JuchuTaniKubun" ;
		public const string JuchuLotNo			= Prefix + "JuchuLotNo" ;
		public const string JuchuLotYukoKigen	= Prefix + "JuchuLotYukoKigen" ;
		public const string JuchuIrisu			= Prefix + "JuchuIrisu" ;
		public const string JuchuHakosu			= Prefix + "JuchuHakosu" ;
		public const string JuchuSuryo			= Prefix + "JuchuSuryo" ;
		public const string JuchuTani			= Prefix + "JuchuTani" ;
		public const string JuchuTaniKubun1Suryo= Prefix + "JuchuTaniKubun1Suryo" ;
		public const string JuchuTaniKubun1Tani	= Prefix + "JuchuTaniKubun1Tani" ;
		public const string JuchuTanka			= Prefix + "JuchuTanka" ;
		public const string JuchuKingaku		= Prefix + "JuchuKingaku" ;

		/// <summary>
		/// Six unprefixed columns. RiekiRitsu resolves to "ColRiekiritsu".
		/// </summary>
		public const string GenTanka			= Prefix + "GenTanka" ;
		public const string Genka				= Prefix + "Genka" ;
		public const string Ararieki			= Prefix + "Ararieki" ;
		public const string RiekiRitsu			= Prefix + "Riekiritsu" ;
		public const string BaiTanka			= Prefix + "BaiTanka" ;
		public const string BaikaKingaku		= Prefix + "BaikaKingaku" ;

		/// <summary>
		/// Nine Hachu detail columns, mirroring the Juchu group without its two lot columns.
		/// </summary>
		public const string HachuTaniKubun		= Prefix + "HachuTaniKubun" ;
		public const string HachuIrisu			= Prefix + "HachuIrisu" ;
		public const string HachuHakosu			= Prefix + "HachuHakosu" ;
		public const string HachuSuryo			= Prefix + "HachuSuryo" ;
		public const string HachuTani			= Prefix + "HachuTani" ;
		public const string HachuTaniKubun1Suryo= Prefix + "HachuTaniKubun1Suryo" ;
		public const string HachuTaniKubun1Tani	= Prefix + "HachuTaniKubun1Tani" ;
		public const string HachuTanka			= Prefix + "HachuTanka" ;
		public const string HachuKingaku		= Prefix + "HachuKingaku" ;

		/// <summary>
		/// Numbered item columns, three each for Syohin, Uriage and Shire. SyohinKomoku2 resolves
		/// to "ColSyohinKomoku2".
		/// </summary>
		public const string SyohinKomoku1		= Prefix + "SyohinKomoku1";
		public const string SyohinKomoku2		= Prefix + "SyohinKomoku2";
		public const string SyohinKomoku3		= Prefix + "SyohinKomoku3";
		public const string UriageKomoku1		= Prefix + "UriageKomoku1";
		public const string UriageKomoku2		= Prefix + "UriageKomoku2";
		public const string UriageKomoku3		= Prefix + "UriageKomoku3";
		public const string ShireKomoku1		= Prefix + "ShireKomoku1";
		public const string ShireKomoku2		= Prefix + "ShireKomoku2";
		public const string ShireKomoku3		= Prefix + "ShireKomoku3";

		/// <summary>
		/// The two Biko columns end the list, matching the last two CellNames members.
		/// </summary>
		public const string JuchuBiko			= Prefix + "JuchuBiko";
		public const string HachuBiko			= Prefix + "HachuBiko";
	}
}
