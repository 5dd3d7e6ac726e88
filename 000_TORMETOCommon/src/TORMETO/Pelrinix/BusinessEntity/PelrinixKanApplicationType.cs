/*
 * Selects which business a closing-date reference screen serves: 0 for sales and collection, 1 for
 * purchasing and payment. Every other member is an alias of one of these two, so comparisons and
 * switches only ever see 0 or 1.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 締日の参照画面の業務（売上・回収か仕入・支払か）です。
    /// 呼び出し側は一つの値をいくつかの名前で呼びます（別名は同じ値です）。
    /// </summary>
    public enum PelrinixKanApplicationType
    {
        /// <summary>売上・回収</summary>
        Uriage = 0,
        /// <summary>
        /// All names from here down to UriageSiharai equal 0, so C# rejects a switch that uses two
        /// of them as case labels.
        /// </summary>
        None = Uriage,
        Tokui = Uriage,
        Receipt = Uriage,
        KeiQUASAVEXSeikan = Uriage,
        URIKAKE = Uriage,
        Tokuisaki = Uriage,
        AR = Uriage,
        Sales = Uriage,
        GL = Uriage,
        Kanjo = Uriage,
        Pelrinix = Uriage,
        UriageKanri = Uriage,
        HALLY = Uriage,
        TypeUriageSiire = Uriage,
        UriageSiharai = Uriage,
        /// <summary>仕入・支払</summary>
        Shiharai = 1,
        /// <summary>
        /// Every name from here down equals 1.
        /// </summary>
        KAIKAKE = Shiharai,
        Kyuuyo = Shiharai,
        Shiharaisaki = Shiharai,
        AP = Shiharai,
        Purchase = Shiharai,
        Shire = Shiharai,
        Siharai = Shiharai,
        TORMETO = Shiharai, // S5200（仕入先精算一覧表）の名前：支払締日と支払の精算履歴を読みます
    }
}
