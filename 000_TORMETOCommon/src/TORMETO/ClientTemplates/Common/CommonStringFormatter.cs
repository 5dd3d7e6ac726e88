/*
 * String helpers for screen and file output.
 */
namespace TORMETO.ClientTemplates.Common
{
    /// <summary>
    /// 画面やファイルに出す文字列の整形です。
    /// </summary>
    public static class CommonStringFormatter
    {
        /// <summary>改行を取り除き、1 行の文字列にします。</summary>
        public static string RemoveNewLine(this string value)
        {
            // Each line-break form is stripped, so "a\r\nb" and "a\nb" both become "ab"; a null
            // input comes back as null.
            return value == null ? null : value.Replace("\r\n", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
        }
    }
}
