namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>文字列の左を <paramref name="paddingChar"/> で埋めて <paramref name="totalWidth"/> 文字にします。null は空文字として埋めます。</summary>
        public static string PadLeft(string text, int totalWidth, char paddingChar)
        {
            return (text ?? string.Empty).PadLeft(totalWidth, paddingChar);
        }
    }
}
