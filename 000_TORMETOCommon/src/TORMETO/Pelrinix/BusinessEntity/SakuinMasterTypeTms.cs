/*
 * Chooses the customer reference screen mode: 0 for customers, 1 for billing destinations. Every
 * alias equals 0, including TORIHIKISAKI_ALL_IN at the end, so Seikyusaki is the only name that
 * opens billing destinations.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先の参照画面の種類です。
    /// 呼び出し側は一つの値をいくつかの名前で呼びます（別名は同じ値です）。
    /// </summary>
    public enum SakuinMasterTypeTms
    {
        /// <summary>得意先</summary>
        Tokuisaki = 0,
        TorihikisakiCode = Tokuisaki,
        TokuisakiCode = Tokuisaki,
        TorihikisakiMaster = Tokuisaki,
        JuchuchoTokuisakiCode = Tokuisaki,
        TmsOutput = Tokuisaki,
        CodeIkkatsu = Tokuisaki,
        TokuisakiKoshin = Tokuisaki,
        Torihikisaki = Tokuisaki,
        EigyoMojiKana = Tokuisaki,
        Concrete = Tokuisaki,
        Tms = Tokuisaki,
        Daihyo = Tokuisaki,
        All = Tokuisaki,
        TokuisakiTms = Tokuisaki,
        TokuisakiAll = Tokuisaki,
        Sansyo = Tokuisaki,
        Sakuin = Tokuisaki,
        TokuiSakuin = Tokuisaki,
        /// <summary>請求先</summary>
        Seikyusaki = 1,
        // H6300 の名前（別名・別の版の値）
        TORIHIKISAKI_ALL_IN = Tokuisaki,
    }
}
