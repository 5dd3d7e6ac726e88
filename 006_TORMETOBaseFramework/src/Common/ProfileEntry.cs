using System.Globalization;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プロファイルの 1 項目です。
    /// </summary>
    public class ProfileEntry
    {
        private readonly XElement m_Element;

        internal ProfileEntry(XElement element)
        {
            m_Element = element;
        }

        /// <summary>値を bool として返します。値がないか bool でないときは defaultValue です。</summary>
        public bool GetBool(bool defaultValue)
        {
            bool value;
            return bool.TryParse(m_Element.Value, out value) ? value : defaultValue;
        }

        /// <summary>値を10進数として返します。読めないときは既定値を返します。</summary>
        public decimal GetDecimal(decimal defaultValue)
        {
            decimal value;
            return decimal.TryParse(m_Element.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>値を文字列として返します。値がないときは既定値を返します。</summary>
        public string GetString(string defaultValue)
        {
            return string.IsNullOrEmpty(m_Element.Value) ? defaultValue : m_Element.Value;
        }
    }
}
