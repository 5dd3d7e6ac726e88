/*
 * Defines the string keys for H4G00 row types and the InvisibleColumns keys. Callers pass the
 * literal text, so changing a value changes what is matched, while renaming a member does not.
 */
namespace TORMETO.Pelrinix.Client.Report.H4G00 {
    /// <summary>
    /// 出力物デザインの行種別
    /// </summary>
    internal static class DesignRowType {
        public const string Key2Mei              = "RowKey2";                // かな名（2行）
        public const string Key2Mei_3Line        = "RowKey2_3Line";          // かな名（3行）(H4G010のみ)
        public const string Default              = "RowDefault";             // 標準（2行）
        public const string Default_3Line        = "RowDefault_3Line";       // 標準（3行）
        public const string Default_1Line        = "RowDefault_1Line";       // 標準（1行）
        public const string RowSyohinMei2        = "RowSyohinMei2";          // 商品明細2(H4G010のみ)
        public const string RowKikakuKataban     = "RowKikakuKataban";       // 規格型番　(H4G010のみ)
    }

    internal static class InvisibleColumns {
        /// <summary>
        /// Every InvisibleColumns key starts with Col. TelFax maps to one column, ColTel_Fax, not
        /// two.
        /// </summary>
        internal const string YubinBango = "ColYubinBango";
        internal const string Jyusyo = "ColJyusyo";
        internal const string TelFax = "ColTel_Fax";
        internal const string SeikyusakiCode = "ColSeikyusaki";
        internal const string SyuShiresakiCode = "ColSyuShiresaki";
    }
}
