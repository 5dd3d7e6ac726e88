namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 帳票で使う文字列の拡張メソッドです。
    /// </summary>
    public static class PelrinixStringExtension
    {
        /// <summary>
        /// null、空文字、または空白だけの文字列なら true を返します（PelrinixStringTool.IsNullOrEmpty と同じ）。
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return PelrinixStringTool.IsNullOrEmpty(value);
        }
    }
}
