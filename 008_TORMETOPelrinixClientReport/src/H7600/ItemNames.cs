/*
 * Names the output items of the H7600 report, as strings that mostly equal their identifiers.
 * Items for the slip page come first, including tax adjustment totals and a breakdown section. In
 * that section, nested classes name each breakdown amount by joining a detail name from the 詳細
 * region with a tax category name. Names for the product page, short name, distribution class,
 * details and profit follow.
 */
namespace TORMETO.Pelrinix.Client.Report.H7600
{
    /// <summary>
    /// 出力項目の名称を保持します。
    /// </summary>
    internal static class ItemNames
    {
        /// <summary>サブタイトル</summary>
        public const string SubTitle = "SubTitle";

        /// <summary>仕訳基本項目</summary>
        public const string Key1Title = "Key1Title";

        /// <summary>その他項目</summary>
        public const string TitleOther = "TitleOther";

        #region 伝票ごとページ

        /// <summary>区</summary>
        public const string Ku = "Ku";

        /// <summary>
        /// These hold the caption cell for the slip page header, then the total title and the slip
        /// count item.
        /// </summary>
        public const string DenpyoHeaderCaption = "DenpyoHeaderCaption";

        public const string TotalTitle = "TotalTitle";
        public const string DenpyoMaisu = "DenpyoMaisu";

        /// <summary>入数</summary>
        public const string Irisu = "Irisu";

        /// <summary>箱数</summary>
        public const string Hakosu = "Hakosu";

        /// <summary>数量</summary>
        public const string Suryo = "Suryo";

        /// <summary>単位</summary>
        public const string Tani = "Tani";

        /// <summary>単価</summary>
        public const string Tanka = "Tanka";

        /// <summary>
        /// Both the identifier and the value start with a lower-case k, unlike the other members of
        /// this class.
        /// </summary>
        public const string kingaku = "kingaku";

        /// <summary>税率</summary>
        public const string ZeiRitsu = "ZeiRitsu";

        public const string Syohizei = "Syohizei";

        /// <summary>備考</summary>
        public const string Biko = "Biko";

        /// <summary>
        /// Hosei items come in pairs, with the UchiZei variant beside the plain one. Their
        /// out-of-period (KikanGai) totals follow, then the overall HoseiGokei.
        /// </summary>
        public const string Hosei = "Hosei";
        public const string UchiZeiHosei = "UchiZeiHosei";
        public const string HoseiKikanGaiGokei = "HoseiKikanGaiGokei";
        public const string UchiZeiHoseiKikanGaiGokei = "UchiZeiHoseiKikanGaiGokei";
        public const string HoseiGokei = "HoseiGokei";

        #region 内訳

        /// <summary>
        /// These are breakdown items by tax category. Each ...Uriage value here is also the suffix
        /// of the members of the matching nested class below, and Gokei is the suffix used by
        /// UchiwakeGokei.
        /// </summary>
        public const string MenZeiUriage = "MenZeiUriage";
        public const string SotoZeiUriage = "SotoZeiUriage";
        /// <summary>
        /// The two _CyoseigakuFla items have no nested class of their own.
        /// </summary>
        public const string SotoZeigaku_CyoseigakuFla = "SotoZeigaku_CyoseigakuFla";
        public const string UchiZeiUriage = "UchiZeiUriage";
        public const string UchiZeigaku_CyoseigakuFla = "UchiZeigaku_CyoseigakuFla";
        public const string HiKazeiUriage = "HiKazeiUriage";
        public const string Gokei = "Gokei";

        /// <summary>
        /// These values are written out in full, not built at run time. Each is a detail name plus
        /// a category suffix, so UchiwakeGokei.Henpin is Henpin plus Gokei, giving HenpinGokei.
        /// Changing a base constant does not update these strings.
        /// </summary>
        public static class UchiwakeGokei
        {
            public const string Uriage = "UriageGokei";
            public const string Henpin = "HenpinGokei";
            public const string Nebiki = "NebikiGokei";
            public const string ZatsuUriage = "ZatsuUriageGokei";
            public const string Syozapi = "SyozapiGokei";
        }

        public static class UchiwakeHiKazei
        {
            public const string Uriage = "UriageHiKazeiUriage";
            public const string Henpin = "HenpinHiKazeiUriage";
            public const string Nebiki = "NebikiHiKazeiUriage";
            public const string ZatsuUriage = "ZatsuUriageHiKazeiUriage";
            public const string Syozapi = "SyozapiHiKazeiUriage";
        }

        public static class UchiwakeMenZei
        {
            public const string Uriage = "UriageMenZeiUriage";
            public const string Henpin = "HenpinMenZeiUriage";
            public const string Nebiki = "NebikiMenZeiUriage";
            public const string ZatsuUriage = "ZatsuUriageMenZeiUriage";
            public const string Syozapi = "SyozapiMenZeiUriage";
        }

        /// <summary>
        /// For example, UchiwakeSotoZei.Nebiki is Nebiki joined to SotoZeiUriage, giving
        /// NebikiSotoZeiUriage.
        /// </summary>
        public static class UchiwakeSotoZei
        {
            public const string Uriage = "UriageSotoZeiUriage";
            public const string Henpin = "HenpinSotoZeiUriage";
            public const string Nebiki = "NebikiSotoZeiUriage";
            public const string ZatsuUriage = "ZatsuUriageSotoZeiUriage";
            public const string Syozapi = "SyozapiSotoZeiUriage";
        }

        public static class UchiwakeUchiZei
        {
            public const string Uriage = "UriageUchiZeiUriage";
            public const string Henpin = "HenpinUchiZeiUriage";
            public const string Nebiki = "NebikiUchiZeiUriage";
            public const string ZatsuUriage = "ZatsuUriageUchiZeiUriage";
            public const string Syozapi = "SyozapiUchiZeiUriage";
        }

        #endregion

        #endregion

        #region 商品ごとページ

        /// <summary>商品名</summary>
        public const string SyohinMei = "SyohinMei";
        #endregion

        /// <summary>商品名２</summary>
        public const string SyohinMei2 = "SyohinMei2";
        /// <summary>規格型番</summary>
        public const string KikakuKataban = "KikakuKataban";

        /// <summary>伝票No</summary>
        public const string DenpyoNo = "DenpyoNo";

        /// <summary>略名</summary>
        public const string Raikan_Mei1 = "Raikan_Mei1";

        #region 流通区分
        /// <summary>名称２</summary>
        public const string Mei2 = "Mei2";
        #endregion

        #region 詳細
        /// <summary>
        /// These detail names supply the prefixes of every Uchiwake nested member, in the same
        /// order: Uriage, Henpin, Nebiki, ZatsuUriage, Syozapi.
        /// </summary>
        public const string Uriage = "Uriage";
        public const string Henpin = "Henpin";
        public const string Nebiki = "Nebiki";
        public const string ZatsuUriage = "ZatsuUriage";
        public const string Syozapi = "Syozapi";
        #endregion

        #region 対象、合計金額、利益

        /// <summary>粗利益</summary>
        public const string Ararieki = "Ararieki";

        /// <summary>利益率</summary>
        public const string RiekiRitsu = "RiekiRitsu";
        #endregion
    }
}
