namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// 設計書名の定数
    /// </summary>
    static class DesignFileName
    {
        /// <summary>
        /// 明細表(工程・商品単位)
        /// </summary>
        public const string Hinmei = "TORMETO.Pelrinix.S7600.Hinmei.OutputDesign";

        /// <summary>
        /// 増減点検表(工程・伝票単位)
        /// </summary>
        public const string Denpyo = "TORMETO.Pelrinix.S7600.Denpyo.OutputDesign";

        /// <summary>
        /// 明細表(工程・日単位)
        /// </summary>
        public const string Nikkei = "TORMETO.Pelrinix.S7600.Nikkei.OutputDesign";
    }
}
