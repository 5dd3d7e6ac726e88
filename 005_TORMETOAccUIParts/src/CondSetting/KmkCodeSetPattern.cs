namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// AccCodeSetting の科目側に並べるコードセットの組み合わせです。
    /// </summary>
    public enum KmkCodeSetPattern
    {
        /// <summary>科目・補助科目（CodeSetFlag のとおり）</summary>
        All,

        /// <summary>科目だけ（補助科目を出さない）</summary>
        Kamoku,

        // 呼び出し側が使う別名
        Level = All,
        KmkHojoShoBu = All,
    }
}
