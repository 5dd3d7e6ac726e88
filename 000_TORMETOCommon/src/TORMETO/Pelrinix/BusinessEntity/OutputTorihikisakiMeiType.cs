/*
 * Picks which name fields of a delivery partner are printed: 0 for both, 1 for the first, 2 for
 * the second. Every later name is an alias of one of these three values.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 取引先（納入先）の名前の出し方です（条件ダイアログの「納入先名」の順）。
    /// </summary>
    public enum OutputTorihikisakiMeiType
    {
        /// <summary>名称１と２</summary>
        Mei1Mei2 = 0,

        /// <summary>名称１のみ</summary>
        Mei1 = 1,

        /// <summary>名称２のみ</summary>
        Mei2 = 2,

        // H7300 の名前（別名・別の版の値）：コードと名称（帳票の見出し）
        /// <summary>コード＋名称１と２</summary>
        CodePlusMei = Mei1Mei2,

        /// <summary>コード＋名称１</summary>
        CodePlusMei1 = Mei1,

        /// <summary>コード＋名称２</summary>
        CodePlusMei2 = Mei2,

        // S5100 の名前（別名・別の版の値）
        漢字名１と漢字名２ = Mei1Mei2,
        漢字名１ = Mei1,
        漢字名２ = Mei2,
        // H5100 の名前（別名・別の版の値）：名称１と２、名称１、名称２
        None = Mei1Mei2, NameAndKana = Mei1Mei2,
        /// <summary>
        /// None, just above, is 0, so it prints both names, not neither.
        /// </summary>
        Meisho1 = Mei1, OnlyName = Mei1,
        Meisho2 = Mei2, OnlyKana = Mei2,
        // S7300 の名前（別名・別の版の値）：名称１と２、名称１のみ、名称２のみ
        Kanji = Mei1Mei2,
        /// <summary>
        /// Kanji1 and Mei1Only are 1; Kanji2 and Mei2Only are 2.
        /// </summary>
        Kanji1 = Mei1,
        Kanji2 = Mei2,
        Mei1Only = Mei1,
        Mei2Only = Mei2,
        // S5200 の名前（別名・別の版の値）
        nyukasakiMei1Nyukasakimei2 = Mei1Mei2, nyukasakiMei1 = Mei1, nyukasakiMei2 = Mei2,
    }
}
