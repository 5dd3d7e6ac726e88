namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>スキーマのエラー</summary>
    public enum TextErrorCodeSchema
    {
        /// <summary>スキーマが設定されていない</summary>
        Unset,
    }

    /// <summary>行のエラー</summary>
    public enum TextErrorCodeLine
    {
        /// <summary>項目の数が足りない</summary>
        Count,
        /// <summary>行の桁数が違う</summary>
        Length,
        /// <summary>読み込めなかった</summary>
        Read,
    }

    /// <summary>項目のエラー</summary>
    public enum TextErrorCodeItem
    {
        /// <summary>必須の項目が空</summary>
        Required,
        /// <summary>数値でない</summary>
        Nnumeric,
        /// <summary>整数部の桁数が多い</summary>
        IntDigit,
        /// <summary>マイナスは入力できない</summary>
        Minus,
        /// <summary>値が範囲外か、許された値でない</summary>
        Range,
        /// <summary>日付でない</summary>
        Date,
        /// <summary>文字列の桁数が違う</summary>
        Length,
        /// <summary>正規表現に合わない</summary>
        Regex,
    }
}
