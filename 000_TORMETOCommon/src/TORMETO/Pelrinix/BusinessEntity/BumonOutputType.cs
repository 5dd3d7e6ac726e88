/*
 * Defines two filter values: 0 means no department filter and 1 means filtering to the departments
 * the user may view. Every other member is an alias of one of these two, so comparisons and switch
 * statements only ever see 0 or 1.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 参照画面で部門を絞るかどうかの指定です。
    /// 呼び出し側は一つの値をいくつかの名前で呼びます（別名は同じ値です）。
    /// </summary>
    public enum BumonOutputType
    {
        /// <summary>部門で絞らない</summary>
        All = 0,
        /// <summary>
        /// Each name from here up to Use equals All (0). Because they share one value, a switch can
        /// use only one of them as a case label, and ToString on 0 may return any of these names.
        /// </summary>
        ALL = All,
        すべて = All,
        None = All,
        Nashi = All,
        Off = All,
        No = All,
        Hide = All,
        Disabled = All,
        Normal = All,
        UseDefault = All,
        Master = All,
        ToStringValue = All,
        First = All,
        Type2 = All,
        Hankanai = All,
        SaikinIN = All,
        OutputSubTotal = All,
        Target = All,
        Tokuisaki = All,
        Shimebi = All,
        Shiire = All,
        Pelrinix = All,
        ConditionDialog = All,
        Fushi = All,
        KomokuOnPrinter = All,
        Output = All,
        Hyoji = All,
        Ari = All,
        Check = All,
        YesSelect = All,
        Linked = All,
        PartAndConcrete = All,
        Include = All,
        Parent = All,
        BumonAndKamoku = All,
        BumonYukoAll = All,
        BumonRiyu = All,
        UsedBumon = All,
        TokuisakiBumonMi = All,
        BumonGroup = All,
        支払先参照 = All,
        /// <summary>利用者の参照できる部門で絞る</summary>
        Use = 1,
        /// <summary>
        /// These names all equal Use (1).
        /// </summary>
        UseUserSetting = Use,
        Kengen = Use,
        OnlyKengen = Use,
        LoginBumon = Use,
        Bumon = Use,
        SyuTanto = Use,
        EigyoBumon = Use,
        UriageBumon = Use,
        参照可能部門 = Use,
        // H6300 の名前（別名・別の版の値）
        TAN_ITEM = All,
    }
}
