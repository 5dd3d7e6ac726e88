/*
 * Defines two targets: 0 for sales slips and 1 for purchase slips. The other names are aliases.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 集計の対象とする伝票（条件画面のラジオボタンの並び順）です。呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum DenpyoTarget
    {
        /// <summary>売上伝票</summary>
        Uriage = 0,
        UriageOnly = Uriage,
        Sales = Uriage,

        /// <summary>仕入伝票</summary>
        Shire = 1,
        ShireOnly = Shire,
    }
}
