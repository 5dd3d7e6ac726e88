/*
 * Defines two values, 1 and 2, with no member for 0, so a default-initialised field of this type
 * matches none of the named members.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 同時入力伝票の処理区分（どちらの伝票を先に入力したか）です。呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum DojiHeaderSyoriType
    {
        /// <summary>仕入・売上（仕入伝票から入力、Z4100）</summary>
        Shiuri = 1,
        /// <summary>
        /// These, and the names on the next lines, all equal Shiuri (1).
        /// </summary>
        SiireUriage = Shiuri, HacchuUriage = Shiuri,
        /// <summary>発注・受注（発注伝票から入力、Z3100）</summary>
        Hachucyumon = Shiuri, Juchu_Hachu = Shiuri,
        /// <summary>売上・仕入（売上伝票から入力、Z4200）</summary>
        Uriage = 2,
        /// <summary>
        /// These names all equal Uriage (2).
        /// </summary>
        UriageBunsek = Uriage,
        /// <summary>受注・発注（受注伝票から入力、Z3200）</summary>
        Juchucyumon = Uriage, Hachu_Juchu = Uriage,
    }
}
