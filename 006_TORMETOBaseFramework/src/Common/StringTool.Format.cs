using System.Globalization;

namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>書式の {0} などに値を入れた文字列を返します（string.Format と同じ）。</summary>
        /// <param name="format">書式</param>
        /// <param name="args">値</param>
        public static string Fmt(this string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
