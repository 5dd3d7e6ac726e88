/*
 * Picks which accounts are totalled: 0 for purchases only, 1 for other accounts only, and 2 for
 * both, split by account. Every later name is an alias of one of these three values.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入順位表で集計する科目（条件画面の「科目」のラジオボタンの並び順）です。
    /// </summary>
    public enum KmkFlg
    {
        /// <summary>仕入の科目だけ</summary>
        仕入 = 0,

        /// <summary>仕入以外の科目だけ</summary>
        仕入以外 = 1,

        /// <summary>両方（科目ごとに分けて出します）</summary>
        勘定科目別 = 2,

        // S4D00 の名前（別名・別の版の値）
        Shire = 仕入, Kwk = 仕入,
        /// <summary>
        /// Shiire here is 1 (仕入以外), not 0, unlike Shire above.
        /// </summary>
        ShireIgai = 仕入以外, Shiire = 仕入以外,
        Auto = 勘定科目別, KmkY = 勘定科目別,

        // S4B00 の名前（別名・別の版の値）：科目を選べる（両方）、仕入以外
        Kamoku = 勘定科目別,
        Kamoku2 = 仕入以外,
        // S4A00 の名前（別名・別の版の値）：科目別、仕入のみ、仕入以外のみ
        PerKamoku = 勘定科目別,
        ShireKamokuOnly = 仕入,
        OtherOnly = 仕入以外,
        // C4200 の名前（別名・別の版の値）：仕入、仕入以外、両方
        Sir = 仕入,
        SIK = 仕入以外,
        Kai = 勘定科目別,
    }
}
