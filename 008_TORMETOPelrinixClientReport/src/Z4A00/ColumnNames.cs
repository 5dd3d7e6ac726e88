/*
 * Lists the Z4A00 report's column names as string constants, each formed by putting the private
 * Prefix "Col" before a stem. Member names match CellNames one for one, and the stems match too
 * except for ShireTanka. For every other member, the column is "Col" plus the stem and the cell is
 * the stem plus "Cell". Keep both classes in step when a field changes.
 */
namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
	internal static class ColumnNames
	{
		/// <summary>
		/// Prefix and the stems are constants, so Prefix + stem expressions are folded at compile
		/// time and each member is itself a constant. Changing Prefix renames every column but no
		/// cell.
		/// </summary>
		private const string Prefix = "Col";

		/// <summary>
		/// General columns. This report has ColDisplaySeikyusakiCode, ColBunruiCode and
		/// ColDenpyoKubun, which the Z3A00 list lacks.
		/// </summary>
		public const string UriageShireKubun	= Prefix + "UriageShireKubun" ;
		public const string Uriagebi			= Prefix + "Uriagebi" ;
		public const string Shirebi			= Prefix + "Shirebi" ;
		public const string SyoriMei		= Prefix + "SyoriMei" ;
		public const string DenpyoNo		= Prefix + "DenpyoNo" ;
		public const string UriageMaisu		= Prefix + "UriageMaisu" ;
		public const string ShireMaisu		= Prefix + "ShireMaisu" ;
		public const string UriageNo			= Prefix + "UriageNo" ;
		public const string ShireNo			= Prefix + "ShireNo" ;
		/// <summary>
		/// Code columns use Display-prefixed stems and Mei columns use stems ending in 1, for
		/// example "ColDisplayTokuisakiCode" and "ColTokuisakiMei1".
		/// </summary>
		public const string TokuisakiCode	= Prefix + "DisplayTokuisakiCode";
		public const string TokuisakiMei	= Prefix + "TokuisakiMei1" ;
		public const string ShiresakiCode	= Prefix + "DisplayShiresakiCode";
		public const string ShiresakiMei	= Prefix + "ShiresakiMei1" ;
		/// <summary>
		/// The Zeikomi members name "ColUriageZeikomiGokei" and "ColShireZeikomiGokei".
		/// </summary>
		public const string UriageKingakuZeikomi= Prefix + "UriageZeikomiGokei" ;
		public const string ShireKingakuZeikomi= Prefix + "ShireZeikomiGokei" ;
		public const string SeikyusakiCode	= Prefix + "DisplaySeikyusakiCode";
		public const string SeikyusakiMei	= Prefix + "SeikyusakiMei1" ;
		public const string BunruiCode	= Prefix + "BunruiCode";
		public const string DenpyoKubun	= Prefix + "DenpyoKubun";
		/// <summary>
		/// The only Chokusosaki column, with no Uriage or Shire prefix:
		/// "ColDisplayChokusousakiCode".
		/// </summary>
		public const string ChokusosakiCode= Prefix + "DisplayChokusousakiCode" ;
		public const string UriageNo2		= Prefix + "UriageNo2" ;
		/// <summary>
		/// Stems here and in the Shire run read Tantousya, Tekiyomei and ProjectCode, so
		/// ShireTantosyaCode is "ColShireTantousyaCode".
		/// </summary>
		public const string UriageTantosyaCode= Prefix + "UriageTantousyaCode" ;
		public const string UriageBumonCode	= Prefix + "UriageBumonCode" ;
		public const string UriageTekiyoMei	= Prefix + "UriageTekiyomei" ;
		public const string UriageProCode	= Prefix + "UriageProjectCode" ;
		public const string ShireNo2		= Prefix + "ShireNo2" ;
		public const string ShireTantosyaCode= Prefix + "ShireTantousyaCode" ;
		public const string ShireBumonCode	= Prefix + "ShireBumonCode" ;
		public const string ShireTekiyoMei	= Prefix + "ShireTekiyomei" ;
		public const string ShireProCode	= Prefix + "ShireProjectCode" ;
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
		/// Eleven Uriage detail columns, lot columns included.
		/// </summary>
		public const string UriageTaniKubun		= Prefix + "UriageTaniKubun" ;
		public const string UriageLotNo			= Prefix + "UriageLotNo" ;
		public const string UriageLotYukoKigen	= Prefix + "UriageLotYukoKigen" ;
		public const string UriageIrisu			= Prefix + "UriageIrisu" ;
		public const string UriageHakosu		= Prefix + "UriageHakosu" ;
		public const string UriageSuryo			= Prefix + "UriageSuryo" ;
		public const string UriageTani			= Prefix + "UriageTani" ;
		public const string UriageTaniKubun1Suryo= Prefix + "UriageTaniKubun1Suryo" ;
		public const string UriageTaniKubun1Tani	= Prefix + "UriageTaniKubun1Tani" ;
		public const string UriageTanka			= Prefix + "UriageTanka" ;
		public const string UriageKingaku		= Prefix + "UriageKingaku" ;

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
		/// Eleven Shire detail columns, the same set as the Uriage group.
		/// </summary>
		public const string ShireTaniKubun		= Prefix + "ShireTaniKubun" ;
		public const string ShireLotNo			= Prefix + "ShireLotNo" ;
		public const string ShireLotYukoKigen	= Prefix + "ShireLotYukoKigen" ;
		public const string ShireIrisu			= Prefix + "ShireIrisu" ;
		public const string ShireHakosu			= Prefix + "ShireHakosu" ;
		public const string ShireSuryo			= Prefix + "ShireSuryo" ;
		public const string ShireTani			= Prefix + "ShireTani" ;
		public const string ShireTaniKubun1Suryo= Prefix + "ShireTaniKubun1Suryo" ;
		public const string ShireTaniKubun1Tani	= Prefix + "ShireTaniKubun1Tani" ;
		/// <summary>
		/// The stem here is DojiShireTanka, so this member is "ColDojiShireTanka" while
		/// CellNames.ShireTanka is "ShireTankaCell". Swapping prefix and suffix does not turn one
		/// into the other for this member.
		/// </summary>
		public const string ShireTanka			= Prefix + "DojiShireTanka" ;
		public const string ShireKingaku		= Prefix + "ShireKingaku" ;

		/// <summary>
		/// Numbered item columns. UriageKomoku1 resolves to "ColUriageKomoku1".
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
		public const string UriageBiko			= Prefix + "UriageBiko";
		public const string ShireBiko			= Prefix + "ShireBiko";

	}
}
