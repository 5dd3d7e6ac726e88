/*
 * Lists the Z4A00 report's cell names as string constants, each formed by appending the private
 * Suffix "Cell" to a stem. Each member has a same-named ColumnNames member, and all but ShireTanka
 * share the stem, so UriageSuryo is "UriageSuryoCell" here and "ColUriageSuryo" there. The groups
 * follow the Z3A00 layout, with Uriage and Shire in place of Juchu and Hachu.
 */
namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
	internal static class CellNames
	{
		/// <summary>
		/// Suffix and the stems are constants, so every concatenation is folded at compile time and
		/// the members remain usable as constants. Editing Suffix renames every cell in this class.
		/// </summary>
		private const string Suffix = "Cell";

		/// <summary>
		/// Compared with Z3A00, the general group adds Seikyusaki, BunruiCode and DenpyoKubun
		/// members and has a single ChokusosakiCode without an Uriage or Shire prefix.
		/// </summary>
		public const string UriageShireKubun		= "UriageShireKubun" + Suffix;
		public const string Uriagebi				= "Uriagebi" + Suffix;
		public const string Shirebi				= "Shirebi" + Suffix;
		public const string SyoriMei			= "SyoriMei" + Suffix;
		public const string DenpyoNo			= "DenpyoNo" + Suffix;
		public const string UriageMaisu			= "UriageMaisu" + Suffix;
		public const string ShireMaisu			= "ShireMaisu" + Suffix;
		public const string UriageNo				= "UriageNo" + Suffix;
		public const string ShireNo				= "ShireNo" + Suffix;
		/// <summary>
		/// Code members take Display-prefixed stems and Mei members take stems ending in 1, giving
		/// for example "DisplayShiresakiCodeCell" and "ShiresakiMei1Cell".
		/// </summary>
		public const string TokuisakiCode		= "DisplayTokuisakiCode" + Suffix;
		public const string TokuisakiMei		= "TokuisakiMei1" + Suffix;
		public const string ShiresakiCode		= "DisplayShiresakiCode" + Suffix;
		public const string ShiresakiMei		= "ShiresakiMei1" + Suffix;
		/// <summary>
		/// The Zeikomi members name the ZeikomiGokei cells, for example "UriageZeikomiGokeiCell".
		/// </summary>
		public const string UriageKingakuZeikomi= "UriageZeikomiGokei" + Suffix;
		public const string ShireKingakuZeikomi	= "ShireZeikomiGokei" + Suffix;
		public const string SeikyusakiCode		= "DisplaySeikyusakiCode" + Suffix;
		public const string SeikyusakiMei		= "SeikyusakiMei1" + Suffix;
		public const string BunruiCode			= "BunruiCode" + Suffix;
		public const string DenpyoKubun			= "DenpyoKubun" + Suffix;
		/// <summary>
		/// The stem is DisplayChokusousakiCode, spelled differently from the member name.
		/// </summary>
		public const string ChokusosakiCode		= "DisplayChokusousakiCode" + Suffix;
		public const string UriageNo2			= "UriageNo2" + Suffix;
		/// <summary>
		/// Here and in the Shire run below, the stems read Tantousya, Tekiyomei and ProjectCode, so
		/// UriageProCode is "UriageProjectCodeCell".
		/// </summary>
		public const string UriageTantosyaCode	= "UriageTantousyaCode" + Suffix;
		public const string UriageBumonCode		= "UriageBumonCode" + Suffix;
		public const string UriageTekiyoMei		= "UriageTekiyomei" + Suffix;
		public const string UriageProCode		= "UriageProjectCode" + Suffix;
		public const string ShireNo2			= "ShireNo2" + Suffix;
		public const string ShireTantosyaCode	= "ShireTantousyaCode" + Suffix;
		public const string ShireBumonCode		= "ShireBumonCode" + Suffix;
		public const string ShireTekiyoMei		= "ShireTekiyomei" + Suffix;
		public const string ShireProCode		= "ShireProjectCode" + Suffix;
		/// <summary>
		/// Fusen, SyohinCode and KikakuKataban map to FusenText, DisplaySyohinCode and Kikaku.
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
		/// Eleven Uriage detail cells, including UriageLotNo and UriageLotYukoKigen.
		/// </summary>
		public const string UriageTaniKubun		= "UriageTaniKubun" + Suffix;
		public const string UriageLotNo			= "UriageLotNo" + Suffix;
		public const string UriageLotYukoKigen	= "UriageLotYukoKigen" + Suffix;
		public const string UriageIrisu			= "UriageIrisu" + Suffix;
		public const string UriageHakosu		= "UriageHakosu" + Suffix;
		public const string UriageSuryo			= "UriageSuryo" + Suffix;
		public const string UriageTani			= "UriageTani" + Suffix;
		public const string UriageTaniKubun1Suryo= "UriageTaniKubun1Suryo" + Suffix;
		public const string UriageTaniKubun1Tani= "UriageTaniKubun1Tani" + Suffix;
		public const string UriageTanka			= "UriageTanka" + Suffix;
		public const string UriageKingaku		= "UriageKingaku" + Suffix;

		/// <summary>
		/// Six unprefixed cells. RiekiRitsu uses the stem Riekiritsu.
		/// </summary>
		public const string GenTanka			= "GenTanka" + Suffix;
		public const string Genka				= "Genka" + Suffix;
		public const string Ararieki			= "Ararieki" + Suffix;
		public const string RiekiRitsu			= "Riekiritsu" + Suffix;
		public const string BaiTanka			= "BaiTanka" + Suffix;
		public const string BaikaKingaku		= "BaikaKingaku" + Suffix;

		/// <summary>
		/// The Shire detail group has the same eleven members as the Uriage group, lot cells
		/// included, unlike the nine-member Hachu group in Z3A00.
		/// </summary>
		public const string ShireTaniKubun		= "ShireTaniKubun" + Suffix;
		public const string ShireLotNo			= "ShireLotNo" + Suffix;
		public const string ShireLotYukoKigen	= "ShireLotYukoKigen" + Suffix;
		public const string ShireIrisu			= "ShireIrisu" + Suffix;
		public const string ShireHakosu			= "ShireHakosu" + Suffix;
		public const string ShireSuryo			= "ShireSuryo" + Suffix;
		public const string ShireTani			= "ShireTani" + Suffix;
		public const string ShireTaniKubun1Suryo= "ShireTaniKubun1Suryo" + Suffix;
		public const string ShireTaniKubun1Tani	= "ShireTaniKubun1Tani" + Suffix;
		/// <summary>
		/// The cell is "ShireTankaCell", but ColumnNames.ShireTanka is "ColDojiShireTanka". This is
		/// the only pair in this report whose stems differ, so swapping prefix and suffix does not
		/// turn one name into the other here.
		/// </summary>
		public const string ShireTanka			= "ShireTanka" + Suffix;
		public const string ShireKingaku		= "ShireKingaku" + Suffix;

		/// <summary>
		/// The digit is part of the stem, so ShireKomoku3 yields "ShireKomoku3Cell".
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

		public const string UriageBiko			= "UriageBiko" + Suffix;
		public const string ShireBiko			= "ShireBiko" + Suffix;
	}
}
