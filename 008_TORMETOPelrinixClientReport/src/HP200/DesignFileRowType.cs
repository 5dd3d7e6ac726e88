namespace TORMETO.Pelrinix.Client.Report.HP200
{
    /// <summary>
    /// 行属性値を保持します。
    /// </summary>
    internal static class DesignFileRowType
    {
        /// <summary>明細</summary>
        internal const string RowDefault = "RowDefault";
        /// <summary>明細（商品）</summary>
        internal const string RowDefault_Syohin = "RowDefault_Syohin";
        /// <summary>明細（３行）</summary>
        internal const string RowDefault_3Line = "RowDefault_3Line";
        /// <summary>商品コードの下の商品名</summary>
        internal const string RowSyohinMei2 = "RowSyohinMei2";
        /// <summary>明細（規格・型番）</summary>
        internal const string RowKikakuKataban = "RowKikakuKataban";
        /// <summary>空白行</summary>
        internal const string RowBlank = "RowBlank";
    }
}
