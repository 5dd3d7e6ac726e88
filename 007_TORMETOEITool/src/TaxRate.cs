namespace TORMETO.EITool
{
    /// <summary>
    /// 消費税の税率（百分率、<see cref="BETaxBreakdown.TaxRate"/> の値）です。
    /// </summary>
    public static class TaxRate
    {
        /// <summary>軽減税率 8%</summary>
        public const decimal Eight = 8m;
        /// <summary>標準税率 10%</summary>
        public const decimal Ten = 10m;
    }
}
