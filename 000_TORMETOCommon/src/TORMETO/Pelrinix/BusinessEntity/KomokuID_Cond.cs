/*
 * Numbers the search-condition items from 0 (none) to 52 and gives each item several alias names,
 * so every caller's spelling equals the same number. Aliases only repeat values set by literal
 * members, so ToString on a stored value may return any of its aliases.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 検索条件の項目ID（印刷条件に保存されます）。呼び出し側が使う名前ごとに別名を持ちます。
    /// 帳票が数で指定する項目（商品コード２・３、品名２）と重ならないよう、名前のある項目は下の値を使います。
    /// </summary>
    public enum KomokuID_Cond
    {
        /// <summary>指定なし</summary>
        None = 0,
        /// <summary>
        /// 0 is also default(KomokuID_Cond), so an unset condition reads as None, NONE and Nashi
        /// alike.
        /// </summary>
        NONE = None,
        Nashi = None,

        /// <summary>得意先コード</summary>
        Tokuisaki = 1,
        Tokui = Tokuisaki,
        TOKUI = Tokuisaki,
        Code = Tokuisaki,
        tms_code = Tokuisaki,
        /// <summary>
        /// KomokuID001 here is 1, and KomokuID024 and KomokuID023 below are 3 and 4. Read them by
        /// these values, not by their digits.
        /// </summary>
        KomokuID001 = Tokuisaki,

        /// <summary>仕入先コード</summary>
        Shiresaki = 2,
        SHIIRE_CODE = Shiresaki,

        /// <summary>主担当部門</summary>
        Syu_Bumon = 3,
        Syubumon = Syu_Bumon,
        Bumon = Syu_Bumon,
        BUMON = Syu_Bumon,
        BUMON_CODE = Syu_Bumon,
        KanriKbn4 = Syu_Bumon,
        KomokuID024 = Syu_Bumon,
        SyubumonKoukokuNaiyou = Syu_Bumon,
        usr_bumon = Syu_Bumon,

        /// <summary>主担当者</summary>
        Syu_Tantosya = 4,
        SyuTantosya = Syu_Tantosya,
        SyuTantou = Syu_Tantosya,
        TANTO = Syu_Tantosya,
        TANTOSYA_CODE = Syu_Tantosya,
        KanriKbn3 = Syu_Tantosya,
        KomokuID023 = Syu_Tantosya,
        SyuKoukokuTantosya = Syu_Tantosya,
        usr_tanto = Syu_Tantosya,

        /// <summary>取引先区分１～５（得意先区分・仕入先区分）</summary>
        Kubun1 = 11,
        /// <summary>
        /// Kubun1 to Kubun5 run from 11 to 15 without gaps, so the nth class is 10 + n; for
        /// example, Kubun3 is 13.
        /// </summary>
        Kubun2 = 12,
        Kubun3 = 13,
        Kubun4 = 14,
        Kubun5 = 15,
        /// <summary>
        /// Customer and supplier classes share these five values, so the ID alone does not tell
        /// which partner type is meant.
        /// </summary>
        TokuisakiKubun1 = Kubun1,
        TokuisakiKubun2 = Kubun2,
        TokuisakiKubun3 = Kubun3,
        TokuisakiKubun4 = Kubun4,
        TokuisakiKubun5 = Kubun5,
        ShiresakiKubun1 = Kubun1,
        ShiresakiKubun2 = Kubun2,
        ShiresakiKubun3 = Kubun3,
        ShiresakiKubun4 = Kubun4,
        ShiresakiKubun5 = Kubun5,
        CUST1 = Kubun1,
        CUST2 = Kubun2,
        CUST3 = Kubun3,
        CUST4 = Kubun4,
        CUST5 = Kubun5,
        usr_kubun1 = Kubun1,
        usr_kubun2 = Kubun2,
        usr_kubun3 = Kubun3,
        usr_kubun4 = Kubun4,
        usr_kubun5 = Kubun5,

        /// <summary>商品コード</summary>
        ShiyoSyohinCode = 21,
        SyohinCode_Cond = ShiyoSyohinCode,

        /// <summary>商品名</summary>
        ShiyoSyohinMeisho = 22,

        /// <summary>商品区分１～５</summary>
        ShiyoSyohinKubun1 = 31,
        /// <summary>
        /// Product classes run from 31 to 35 in the same way, so the nth class is 30 + n.
        /// </summary>
        ShiyoSyohinKubun2 = 32,
        ShiyoSyohinKubun3 = 33,
        ShiyoSyohinKubun4 = 34,
        ShiyoSyohinKubun5 = 35,
        SyohinKbn1_Cond = ShiyoSyohinKubun1,
        SyohinKbn2_Cond = ShiyoSyohinKubun2,
        SyohinKbn3_Cond = ShiyoSyohinKubun3,

        /// <summary>登録変更期間</summary>
        ShiyoKoshinbi = 50,

        /// <summary>区分（区分マスター）</summary>
        EmsKbn_Cond = 51,

        /// <summary>納品区分</summary>
        NouhinKbn_Cond = 52,
    }
}
