namespace TORMETO.OutputTools
{
    /// <summary>
    /// 金額書式の指定です。
    /// </summary>
    [System.Flags]
    public enum MoneyFlags
    {
        None = 0,
        /// <summary>前置文字列あり</summary>
        Prefix = 0x0001,
        /// <summary>後置文字列あり</summary>
        Suffix = 0x0002,
        /// <summary>通貨記号</summary>
        CurrencySymbol = 0x0004,
        /// <summary>負数を▲で表す</summary>
        NegativeSignTriangle = 0x0008,
        /// <summary>桁区切り</summary>
        Comma = 0x0100,
        /// <summary>小数部あり</summary>
        Decimal = 0x0200,
        /// <summary>小数点を出さない</summary>
        DecimalNoSeparator = 0x0040,
        /// <summary>小数部が0のとき出さない</summary>
        DecimalZeroInvisible = 0x0080,
        /// <summary>空白で桁埋め（StringConverter.ToMoneyString は 0x10 で読みます）</summary>
        FillSpace = 0x0010,
        /// <summary>0で桁埋め（StringConverter.ToMoneyString は 0x20 で読みます）</summary>
        FillZero = 0x0020,
        /// <summary>0のとき出さない</summary>
        ZeroInvisible = 0x0400,
    }
}
