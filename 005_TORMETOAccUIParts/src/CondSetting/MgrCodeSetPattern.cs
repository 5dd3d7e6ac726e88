namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// AccCodeSetting の会計区分・事業（部門）側に並べるコードセットの組み合わせです。
    /// </summary>
    public enum MgrCodeSetPattern
    {
        /// <summary>部門を出す（CodeSetFlag のとおり）</summary>
        All,

        /// <summary>部門を出さない</summary>
        Off,

        // 呼び出し側が使う別名
        Mg = All,
        MgrKmk = All,
        BuKmk = All,
    }
}
