/*
 * A 0/1 switch whose many names are all aliases of Off or On, so an unset field is Off.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// オン・オフの区分です（0 がオフ、1 がオン）。
    /// 呼び出し側は一つの値をいくつかの名前で呼びます（別名は同じ値です）。
    /// </summary>
    public enum OnOffType
    {
        /// <summary>オフ</summary>
        Off = 0,
        OFF = Off,
        オフ = Off,
        Nashi = Off,
        None = Off,
        Zero = Off,
        NA = Off,
        ZenBuOff = Off,
        OutputOff = Off,
        Ignore = Off,
        No = Off,
        /// <summary>オン</summary>
        On = 1,
        /// <summary>
        /// Keisan and SeikyusakiOn are 1, like On; ALL below is 0.
        /// </summary>
        ON = On,
        オン = On,
        Yes = On,
        Keisan = On,
        SeikyusakiOn = On,
        // H6300 の名前（別名・別の版の値）：絞らない
        ALL = Off,
    }
}
