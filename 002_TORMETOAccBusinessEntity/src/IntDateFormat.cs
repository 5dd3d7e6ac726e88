namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 西暦・和暦共に利用できる日付の文字列フォーマット
    /// </summary>
    public static class IntDateFormat
    {
        /// <summary>
        /// システム設定をの年号区分に依存する
        /// </summary>
        public const string Default = null;

        /// <summary>
        /// 和暦(0000年00月00日)
        /// </summary>
        public const string Wareki = "{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日";

        /// <summary>
        /// 西暦(0000年00月00日)
        /// </summary>
        public const string Seireki = "{0:yyyy}年{0,2:%M}月{0,2:%d}日";

        /// <summary>
        /// 通常日付形式(0000/00/00)
        /// </summary>
        public const string Normal = "yyyy/MM/dd";
    }
}
