namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 全銀協の文字に直す項目の種類です。
    /// </summary>
    public enum ZenginkyoItemType
    {
        /// <summary>レコードに書く項目（英小文字は大文字に直します）</summary>
        Normal,

        /// <summary>登録された項目（英小文字は直さず、使えない文字のままにします）</summary>
        Input,

        // S6700 の名前（別名・別の版の値）
        /// <summary>数字の項目（Normal と同じ）</summary>
        Numeric = Normal,

        /// <summary>英数字の項目（Normal と同じ）</summary>
        Alphabet = Normal,

        /// <summary>カナの項目（Normal と同じ）</summary>
        Katakana = Normal,

        /// <summary>名前などカナ・記号の混ざる項目（Normal と同じ）</summary>
        DangerousKana = Normal,

        /// <summary>レコードに書く項目（Normal と同じ）</summary>
        All = Normal,

        /// <summary>登録された項目（Input と同じ）</summary>
        KanaKanji = Input,
    }
}
