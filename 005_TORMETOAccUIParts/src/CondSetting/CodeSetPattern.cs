/*
 * Names three code-set layouts. Every later member is an alias that shares a base member's value.
 */
namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// AccLabeledCodeSetting が並べるコードセットの組み合わせです。
    /// </summary>
    public enum CodeSetPattern
    {
        /// <summary>会計区分</summary>
        Mgr,

        /// <summary>会計区分・事業（部門）</summary>
        MgrBu,

        /// <summary>科目・補助（中）科目・小科目</summary>
        KmkHojo,

        // 呼び出し側が使う別名
        MGR = Mgr,
        /// <summary>
        /// An alias compares equal to its base member, so a switch cannot list both as separate
        /// cases.
        /// </summary>
        OnlyMgr = Mgr,
        Mgr_Bu = MgrBu,
        OnlyMgrBu = MgrBu,
        BU = MgrBu,
        Bm = MgrBu,
        Bumon = MgrBu,
        KmkHojoSho = KmkHojo,
        SHm = KmkHojo,
    }
}
