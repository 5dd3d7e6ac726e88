namespace TORMETO.Pelrinix.Client.Report.HP300
{
    /// <summary>
    /// 行属性値を保持します。
    /// </summary>
    internal static class DesignFileRowType
    {
        /// <summary>Ｋｅｙ２</summary>
        public const string Key2 = "RowKey2";
        /// <summary>Ｋｅｙ２（３行）</summary>
        public const string Key2_3Line = "RowKey2_3Line";
        /// <summary>明細（商品）</summary>
        public const string RowDefault_Syohin = "RowDefault_Syohin";
        /// <summary>明細</summary>
        public const string RowDefault = "RowDefault";
        /// <summary>明細（３行）</summary>
        public const string RowDefault_3Line = "RowDefault_3Line";
        /// <summary>商品コードの下の商品名</summary>
        public const string RowSyohinMei2 = "RowSyohinMei2";
        /// <summary>明細（規格・型番）</summary>
        public const string RowKikakuKataban = "RowKikakuKataban";
    }
}
