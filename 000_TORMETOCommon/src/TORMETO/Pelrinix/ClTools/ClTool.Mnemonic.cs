namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ClTool
    {
        /// <summary>
        /// 画面の見出しに出す名称の「&amp;」を、ニーモニックにならないよう「&amp;&amp;」にします。
        /// </summary>
        public static string EscapeUseMnemonic(string text)
        {
            return text == null ? null : text.Replace("&", "&&");
        }
    }
}
