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
    }
}
