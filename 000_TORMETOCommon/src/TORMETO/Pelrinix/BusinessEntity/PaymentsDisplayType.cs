/*
 * Two display modes under many screen names: 0 gives one column per payment kind, and 1 gives a
 * shared column.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 回収予定表などの入金額の表示のしかた（入金種別ごとの列か、同じ列か）です。
    /// </summary>
    public enum PaymentsDisplayType
    {
        /// <summary>入金種別ごとの列に表示</summary>
        Syubetsu = 0,
        /// <summary>
        /// Every name on this line is 0, including 詳細.
        /// </summary>
        Category = Syubetsu, SyubetuAnother = Syubetsu, SyubetsuBetu = Syubetsu, ByType = Syubetsu, KindDisplay = Syubetsu, Type = Syubetsu, 詳細 = Syubetsu,
        /// <summary>同じ列（回収予定額）に表示</summary>
        Doretsu = 1,
        /// <summary>
        /// Every name on this line is 1, including 合計.
        /// </summary>
        SameRow = Doretsu, SameColumn = Doretsu, KaisyuYoteigaku = Doretsu, SBMikomi = Doretsu, 合計 = Doretsu,
        // S6300 の名前（別名・別の版の値）
        Goto = Syubetsu, SetteiKomoku = Syubetsu, MeisaiHyoji = Doretsu,
        // S5400 の名前（別名・別の版の値）：支払予定額の列（同じ列）
        Yotei = Doretsu, ListDisplay = Doretsu,
        // H6300 の名前（別名・別の版の値）：種別毎表示（内訳）、同列表示（全体）
        Uchiwake = Syubetsu, Subject = Syubetsu, する = Syubetsu, STANDARD_DISPLAY = Syubetsu,
        /// <summary>
        /// Zentai and ITEM_LIST_DISPLAY are 1, while the names just above are 0.
        /// </summary>
        Zentai = Doretsu, ITEM_LIST_DISPLAY = Doretsu,
    }
}
