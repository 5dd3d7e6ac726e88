using System.Text;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// テキスト ファイルの文字列の扱いです。
    /// </summary>
    public static class StringUtility
    {
        /// <summary>テキスト ファイルの文字コードの <see cref="Encoding"/> を返します。</summary>
        public static Encoding GetEncoding(TextEncodingType encodingType)
        {
            return encodingType == TextEncodingType.ShiftJIS ? Encoding.GetEncoding(932) : Encoding.Default;
        }
    }
}
