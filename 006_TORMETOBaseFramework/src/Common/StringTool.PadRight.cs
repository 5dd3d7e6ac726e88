namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>
        /// 文字列の右を半角空白で埋めて、表示幅（全角を2、半角を1）を <paramref name="totalWidth"/> にします。
        /// null は空文字として埋めます。表示幅が既に足りていればそのまま返します。
        /// </summary>
        public static string PadRightSpace(string text, int totalWidth)
        {
            string value = text ?? string.Empty;
            int width = GetStringWidth(value);
            return width < totalWidth ? value + new string(' ', totalWidth - width) : value;
        }
    }
}
