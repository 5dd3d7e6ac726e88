/*
 * Lists the Z3A00 report's cell names as string constants, each formed by appending the private
 * Suffix "Cell" to a stem. Every member has a same-named ColumnNames member built as "Col" plus
 * the same stem, so a cell and its column pair up by member name: JuchuSuryo is "JuchuSuryoCell"
 * here and "ColJuchuSuryo" there. The stem is often not the member name, so match layouts by the
 * string value.
 */
namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
	internal static class CellNames
	{
		/// <summary>
		/// Suffix and each stem are constants, so every concatenation is folded at compile time and
		/// the members stay constants usable in switch cases. Editing Suffix renames every cell in
		/// this class.
		/// </summary>
		private const string Suffix = "Cell";

		public const string JuchuHachuKubun		= "JuchuHachuKubun" + Suffix;
		public const string Juchubi				= "Juchubi" + Suffix;
		public const string Hachubi				= "Hachubi" + Suffix;
		public const string SyoriMei			= "SyoriMei" + Suffix;
		public const string DenpyoNo			= "DenpyoNo" + Suffix;
		public const string JuchuMaisu			= "JuchuMaisu" + Suffix;
		public const string HachuMaisu			= "HachuMaisu" + Suffix;
		public const string JuchuNo				= "JuchuNo" + Suffix;
		public const string ChumonNo			= "ChumonNo" + Suffix;
		/// <summary>
		/// TokuisakiCode and HachusakiCode take Display-prefixed stems, and the two Mei members
		/// take stems ending in 1, giving for example "TokuisakiMei1Cell".
		/// </summary>
		public const string TokuisakiCode		= "DisplayTokuisakiCode" + Suffix;
		public const string TokuisakiMei		= "TokuisakiMei1" + Suffix;
		public const string HachusakiCode		= "DisplayHachusakiCode" + Suffix;
		public const string HachusakiMei		= "HachusakiMei1" + Suffix;
		/// <summary>
		/// The Zeikomi members name the ZeikomiGokei cells, for example "JuchuZeikomiGokeiCell".
		/// </summary>
		public const string JuchuKingakuZeikomi	= "JuchuZeikomiGokei" + Suffix;
		public const string HachuKingakuZeikomi	= "HachuZeikomiGokei" + Suffix;
		/// <summary>
		/// Here and in the Hachu run below, the stems are spelled Chokusousaki, Tantousya,
		/// Tekiyomei and ProjectCode rather than as the member names read.
		/// </summary>
		public const string JuchuChokusosakiCode= "JuchuChokusousakiCode" + Suffix;
		public const string JuchuNo2			= "JuchuNo2" + Suffix;
		public const string JuchuTantosyaCode	= "JuchuTantousyaCode" + Suffix;
		public const string JuchuBumonCode		= "JuchuBumonCode" + Suffix;
		public const string JuchuTekiyoMei		= "JuchuTekiyomei" + Suffix;
		public const string JuchuProCode		= "JuchuProjectCode" + Suffix;
		public const string HachuChokusosakiCode= "HachuChokusousakiCode" + Suffix;
		public const string ChumonNo2			= "ChumonNo2" + Suffix;
		public const string HachuTantosyaCode	= "HachuTantousyaCode" + Suffix;
		public const string HachuBumonCode		= "HachuBumonCode" + Suffix;
		public const string HachuTekiyoMei		= "HachuTekiyomei" + Suffix;
		public const string HachuProCode		= "HachuProjectCode" + Suffix;
		/// <summary>
		/// Fusen, SyohinCode and KikakuKataban map to the stems FusenText, DisplaySyohinCode and
		/// Kikaku.
		/// </summary>
		public const string Fusen				= "FusenText" + Suffix;
		public const string SyohinCode			= "DisplaySyohinCode" + Suffix;
		public const string SyohinMei			= "SyohinMei" + Suffix;
		public const string SyohinMei2			= "SyohinMei2" + Suffix;
		public const string KikakuKataban		= "Kikaku" + Suffix;
		public const string Color				= "Color" + Suffix;
		public const string Size				= "Size" + Suffix;
		public const string SokoCode			= "SokoCode" + Suffix;

		/// <summary>
		/// The Juchu detail group has eleven members, including the two lot cells.
		/// </summary>
		public const string JuchuTaniKubun		= "JuchuTaniKubun" + Suffix;
		public const string JuchuLotNo			= "JuchuLotNo" + Suffix;
		public const string JuchuLotYukoKigen	= "JuchuLotYukoKigen" + Suffix;
		public const string JuchuIrisu			= "JuchuIrisu" + Suffix;
		public const string JuchuHakosu			= "JuchuHakosu" + Suffix;
		public const string JuchuSuryo			= "JuchuSuryo" + Suffix;
		public const string JuchuTani			= "JuchuTani" + Suffix;
		public const string JuchuTaniKubun1Suryo= "JuchuTaniKubun1Suryo" + Suffix;
		public const string JuchuTaniKubun1Tani	= "JuchuTaniKubun1Tani" + Suffix;
		public const string JuchuTanka			= "JuchuTanka" + Suffix;
		public const string JuchuKingaku		= "JuchuKingaku" + Suffix;

		/// <summary>
		/// Six members with no Juchu or Hachu prefix. RiekiRitsu uses the stem Riekiritsu.
		/// </summary>
		public const string GenTanka			= "GenTanka" + Suffix;
		public const string Genka				= "Genka" + Suffix;
		public const string Ararieki			= "Ararieki" + Suffix;
		public const string RiekiRitsu			= "Riekiritsu" + Suffix;
		public const string BaiTanka			= "BaiTanka" + Suffix;
		public const string BaikaKingaku		= "BaikaKingaku" + Suffix;

		/// <summary>
		/// The Hachu detail group has nine members and, unlike the Juchu group, no LotNo or
		/// LotYukoKigen cell.
		/// </summary>
		public const string HachuTaniKubun		= "HachuTaniKubun" + Suffix;
		public const string HachuIrisu			= "HachuIrisu" + Suffix;
		public const string HachuHakosu			= "HachuHakosu" + Suffix;
		public const string HachuSuryo			= "HachuSuryo" + Suffix;
		public const string HachuTani			= "HachuTani" + Suffix;
		public const string HachuTaniKubun1Suryo= "HachuTaniKubun1Suryo" + Suffix;
		public const string HachuTaniKubun1Tani	= "HachuTaniKubun1Tani" + Suffix;
		public const string HachuTanka			= "HachuTanka" + Suffix;
		public const string HachuKingaku		= "HachuKingaku" + Suffix;

		/// <summary>
		/// The digit is part of the stem, so SyohinKomoku1 yields "SyohinKomoku1Cell".
		/// </summary>
		public const string SyohinKomoku1		= "SyohinKomoku1" + Suffix;
		public const string SyohinKomoku2		= "SyohinKomoku2" + Suffix;
		public const string SyohinKomoku3		= "SyohinKomoku3" + Suffix;
		public const string UriageKomoku1		= "UriageKomoku1" + Suffix;
		public const string UriageKomoku2		= "UriageKomoku2" + Suffix;
		public const string UriageKomoku3		= "UriageKomoku3" + Suffix;
		public const string ShireKomoku1		= "ShireKomoku1" + Suffix;
		public const string ShireKomoku2		= "ShireKomoku2" + Suffix;
		public const string ShireKomoku3		= "ShireKomoku3" + Suffix;

		public const string JuchuBiko			= "JuchuBiko" + Suffix;
		public const string HachuBiko			= "HachuBiko" + Suffix;
	}
}
