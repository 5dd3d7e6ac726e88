namespace TORMETO.OutputTools
{
    using System;
    using System.Linq;

    using TORMETO.BaseFramework;

    /// <summary>
    /// A formatter for format items like "{0,5B}": it pads to a width measured by
    /// StringTool.GetStringLength rather than by character count.
    /// </summary>
    internal class StringByteFormat : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// System.ICustomFormatter インターフェイスを実装するオブジェクト、
        /// または指定された書式指定を実装する Object のインスタンスを返します。
        /// </summary>
        /// <param name="formatType">取得する書式指定の System.Type。</param>
        /// <returns>System.ICustomFormatter へのインターフェイス参照。
        /// このメソッドの実装で指定された書式指定を提供できない場合は、null。
        /// 引数 formatType は、書式指定の取得先フォーマットのオブジェクトを指定する場合があります。
        /// </returns>
        public Object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 指定された書式および System.IFormatProdvider を使用して、
        /// 指定された Object の値を、等価の System.String 表現に変換します。
        /// </summary>
        /// <param name="fmt">値の書式表現内でサポートされている書式指定文字列。
        /// 書式が "5B" なら、文字列の長さが 5 より小さいときは半角スペースを左側に追加し、それ以上であれば変更しません。
        /// 書式が "-5B" なら、文字列の長さが 5 より小さいときは半角スペースを右側に追加し、それ以上であれば変更しません。
        /// </param>
        /// <param name="arg">書式設定するオブジェクト。</param>
        /// <param name="formatProvider">IFormatProvider を実装するオブジェクト。</param>
        /// <returns>arg の値の System.String 表現。ただし書式は拡張されます。
        /// </returns>
        public string Format(string fmt, object arg, IFormatProvider formatProvider)
        {
            // arg must not be null, because ToString is called before any check.
            string retStr = arg.ToString();

            // With no format string the value is returned unpadded.
            if (fmt == null)
            {
                return retStr;
            }

            int strLength = StringTool.GetStringLength(retStr);
            // The trailing 'B' is removed and the sign is dropped through Math.Abs. Example: "-5B"
            // with a width-3 value gives 2 spaces. Any non-numeric remainder makes int.Parse
            // throw.
            int count = Math.Abs(int.Parse(fmt.TrimEnd('B'))) - strLength;
            if (0 < count)
            {
                string s = new string(' ', count);
                // A '-' anywhere in the format pads on the right (left-justify); otherwise padding
                // goes on the left.
                var symbol = fmt.Contains('-');
                if (symbol == true)
                {
                    retStr += s;
                }
                else
                {
                    retStr = s + retStr;
                }
            }

            return retStr;
        }
    }
}
