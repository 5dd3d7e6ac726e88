/*
 * Turns a postal code into the form printed on address labels, prefixed with the postal mark.
 */
namespace TORMETO.Pelrinix.Tools
{
    public static partial class PelrinixStringTool
    {
        /// <summary>
        /// 郵便番号を宛名に書く形（〒xxx-xxxx）にします。ハイフンのない７桁は３桁目の後ろにハイフンを入れます。
        /// 空なら空文字を返します。例："1234567" → "〒123-4567"、"123-4567" → "〒123-4567"。
        /// </summary>
        /// <param name="postCode">郵便番号</param>
        public static string ConvertPostCode(string postCode)
        {
            if (string.IsNullOrWhiteSpace(postCode))
            {
                return string.Empty;
            }
            // Trimming first means " 1234567 " still counts as seven characters.
            string code = postCode.Trim();
            // Only a trimmed 7-character value with no hyphen gets one inserted; any other value,
            // such as "12345", is kept as typed after the mark.
            if (code.Length == 7 && code.IndexOf('-') < 0)
            {
                code = code.Substring(0, 3) + "-" + code.Substring(3);
            }
            return "〒" + code;
        }
    }
}
