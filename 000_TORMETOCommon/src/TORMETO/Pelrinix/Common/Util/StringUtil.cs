using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Common.Util
{
    /// <summary>
    /// 帳票で使う文字列の拡張メソッドです。
    /// </summary>
    public static class StringUtil
    {
        /// <summary>文字列の右を空白で埋めて、表示幅（全角は２、半角は１）を長さに揃えます（StringTool.PadRightSpace）。</summary>
        public static string PadRightSpace(this string value, int length)
        {
            return StringTool.PadRightSpace(value, length);
        }
    }
}
