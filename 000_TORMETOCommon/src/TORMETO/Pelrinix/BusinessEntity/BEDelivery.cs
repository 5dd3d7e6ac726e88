namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 納品書の様式と印字の種類です。
    /// </summary>
    public static class BEDelivery
    {
        /// <summary>
        /// 納品書の様式（納品書余白）。1000 以上はシリーズ余白（帳票設定マスターの余白グループ、コード + 1000）です。
        /// </summary>
        public enum PrintType : short
        {
            /// <summary>未設定</summary>
            None = 0,
            /// <summary>品名で出力する（A4 白紙の納品書）</summary>
            Hinmei = 1,
            /// <summary>納品書（単票）</summary>
            Tanpyo = 2,
            /// <summary>納品書（連続）</summary>
            Renzoku = 3,
            /// <summary>コンビニ払込票付き納品書</summary>
            Conveni = 6,
            /// <summary>郵便振替払込票付き納品書</summary>
            Postal = 7,
            /// <summary>品名で出力する（カラー）</summary>
            ColorHinmei = 101,
        }

        /// <summary>
        /// 明細の行の区切り方です。
        /// </summary>
        public enum PrintRowType : short
        {
            /// <summary>罫線なし</summary>
            NoLine = 0,
            /// <summary>罫線あり</summary>
            Line = 1,
            /// <summary>伝票ごとに切り取り線</summary>
            CutLine = 2,
        }

        /// <summary>
        /// 便利帳票のフォントの大きさです（画面の選択肢の並び）。
        /// </summary>
        public enum ClientFontType : short
        {
            /// <summary>標準</summary>
            Normal = 0,
            /// <summary>小</summary>
            Small = 1,
            /// <summary>大</summary>
            Large = 2,
        }

        /// <summary>
        /// お客様郵便バーコードの幅の微調整（画面の数値そのまま）です。
        /// </summary>
        public enum AdjustModuleWidth
        {
            /// <summary>調整しない</summary>
            None = 0,
        }
    }
}
