/*
 * Counts 1 to 12 past closings, with P01001 to P01012 as aliases of the same numbers.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高一覧表に出す過去の締め（精算）の回数です。呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum OutPutRireki
    {
        /// <summary>
        /// No member is 0, so default(OutPutRireki) has no name and ToString gives "0".
        /// </summary>
        Rireki1 = 1,
        Rireki2 = 2,
        Rireki3 = 3,
        Rireki4 = 4,
        Rireki5 = 5,
        Rireki6 = 6,
        Rireki7 = 7,
        Rireki8 = 8,
        Rireki9 = 9,
        Rireki10 = 10,
        Rireki11 = 11,
        Rireki12 = 12,
        /// <summary>
        /// For example, P01010 is Rireki10, with the value 10.
        /// </summary>
        P01001 = Rireki1,
        P01002 = Rireki2,
        P01003 = Rireki3,
        P01004 = Rireki4,
        P01005 = Rireki5,
        P01006 = Rireki6,
        P01007 = Rireki7,
        P01008 = Rireki8,
        P01009 = Rireki9,
        P01010 = Rireki10,
        P01011 = Rireki11,
        P01012 = Rireki12,
    }
}
