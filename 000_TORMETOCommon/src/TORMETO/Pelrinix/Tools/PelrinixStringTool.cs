namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 文字列のツールです。
    /// </summary>
    public static partial class PelrinixStringTool
    {
        /// <summary>
        /// null、空文字、または空白（全角空白を含む）だけの文字列なら true を返します。
        /// データベースの固定長項目は空白で埋められているため、空白だけの値も未入力とみなします。
        /// </summary>
        public static bool IsNullOrEmpty(string value)
        {
            return value == null || value.Trim(' ', '\u3000').Length == 0;
        }
    }
}
