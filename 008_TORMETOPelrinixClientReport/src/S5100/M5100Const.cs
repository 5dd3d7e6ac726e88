namespace TORMETO.Pelrinix.Client.Report.S5100
{
    /// <summary>
    /// 支払明細書のテスト印刷で欄の幅を見るための最大の値です。
    /// </summary>
    internal static class M5100Const
    {
        /// <summary>消費税率の最大桁（99.9%）</summary>
        public const decimal SHOHIZEI_RITSU_MAX_KETA = 99.9m;

        /// <summary>単価の最大値（整数７桁）</summary>
        public const decimal TANKA_MAX_KETA = 9999999m;

        /// <summary>単価の最大値（半角の様式）</summary>
        public const decimal TANKA_MAX_KETA_HANKAKU = 9999999.99m;

        /// <summary>金額の最大値（半角の様式）</summary>
        public const decimal KINGAKUMAX_HANKAKU = 9999999999m;
    }
}
