/*
 * Reads the client configuration on each call. The TextFileEncoding value is matched to an enum
 * name ignoring case, and a missing or unmatched value falls back to ShiftJIS.
 */
using TORMETO.BaseFramework.TextFileTools;

namespace TORMETO.BaseFramework
{
    public partial class ClientProcessInfo
    {
        /// <summary>
        /// 書き出すテキスト ファイルの文字コードです。設定 (client の TextFileEncoding) がなければシフト JIS です。
        /// </summary>
        public TextEncodingType GetTextFileEncoding()
        {
            using (ApplicationConfigReader reader = ApplicationConfigReader.FromClient())
            {
                TextEncodingType value;
                return System.Enum.TryParse(reader.GetString("TextFileEncoding"), true, out value) ? value : TextEncodingType.ShiftJIS;
            }
        }
    }
}
