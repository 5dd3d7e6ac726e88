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

    /// <summary>
    /// 納品書の様式の番号の決まりです。
    /// </summary>
    public static class PrintTypeConst
    {
        /// <summary>アドオンの様式の始まり（この値から PRINT_FORM_TOU の前まで）</summary>
        public const short PRINT_FORM_SPECIAL = 201;

        /// <summary>アドオンの様式の終わり（この値は含みません）</summary>
        public const short PRINT_FORM_TOU = 300;

        /// <summary>アドオンの様式の名前の頭（番号は PRINT_FORM_SPECIAL からの順）</summary>
        public const string PRINT_FORM_ADON = "Adon";

        /// <summary>シリーズ余白の始まり（余白グループのコード + この値）</summary>
        public const short PRINT_FORM_SERIES = 1000;
    }

    /// <summary>
    /// 納品書に印字する自社名です（画面の選択肢の並び）。
    /// </summary>
    public enum CompNameTypeOutput : short
    {
        /// <summary>印字しない</summary>
        None = 0,
        /// <summary>得意先の設定で印字する（自社名の登録の一つ目）</summary>
        Tokuisaki = 1,
        /// <summary>自社名の登録の一つ目</summary>
        Syamei1 = 2,
        /// <summary>自社名の登録の二つ目</summary>
        Syamei2 = 3,
        /// <summary>自社名の登録の三つ目</summary>
        Syamei3 = 4,
    }

    /// <summary>
    /// 明細の備考の印字のしかたです。
    /// </summary>
    public enum MeisaiBikoType : short
    {
        /// <summary>印字しない</summary>
        NoOutput = 0,
        /// <summary>本文に印字する</summary>
        Honbun = 1,
        /// <summary>小見出しに印字する</summary>
        Komidashi = 2,
        /// <summary>区分１だけ</summary>
        Kubun1 = 3,
        /// <summary>区分２だけ</summary>
        Kubun2 = 4,
        /// <summary>区分１と本文</summary>
        Kubun1Honbun = 5,
        /// <summary>区分２と本文</summary>
        Kubun2Honbun = 6,
        /// <summary>区分１と小見出し</summary>
        Kubun1Komidashi = 7,
        /// <summary>区分２と小見出し</summary>
        Kubun2Komidashi = 8,
    }
}
