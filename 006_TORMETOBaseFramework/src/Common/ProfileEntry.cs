/*
 * Wraps one Entry XML element and reads or writes its text as strings, booleans, decimals,
 * integers, enums and sizes. Every getter takes a fallback and returns it when the text does not
 * parse. Setters store text in a form the matching getter reads back, and Remove detaches the
 * element from its section.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    public partial class ProfileEntry
    {
        /// <summary>
        /// The element lives in the profile tree, so changes here reach the file only when
        /// ProfileSettings.Save runs.
        /// </summary>
        private readonly XElement m_Element;

        internal ProfileEntry(XElement element)
        {
            m_Element = element;
        }

        /// <summary>値。項目に値がなければ null。</summary>
        public string GetString()
        {
            // Returns null after Remove (no parent) or when the element has no content, as with an
            // entry that the collection indexer has just created.
            return (m_Element.Parent == null || m_Element.IsEmpty) ? null : m_Element.Value;
        }

        public void SetString(string value)
        {
            m_Element.Value = value ?? string.Empty;
        }

        public bool GetBool(bool defaultValue)
        {
            bool value;
            // bool.TryParse ignores case, so "True" from SetBool and "false" both parse.
            return bool.TryParse(m_Element.Value, out value) ? value : defaultValue;
        }

        /// <summary>値を10進数として返します。読めないときは既定値を返します。</summary>
        public decimal GetDecimal(decimal defaultValue)
        {
            decimal value;
            // NumberStyles.Number allows a sign, thousands separators and a decimal point in the
            // invariant culture, so "1,234.5" reads as 1234.5.
            return decimal.TryParse(m_Element.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public void SetDecimal(decimal value)
        {
            m_Element.Value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>値を文字列として返します。値がないときは既定値を返します。</summary>
        public string GetString(string defaultValue)
        {
            return string.IsNullOrEmpty(m_Element.Value) ? defaultValue : m_Element.Value;
        }

        /// <summary>値を列挙型の名前または数値として返します。読めないときは既定値を返します。</summary>
        public T GetEnum<T>(T defaultValue) where T : struct
        {
            T value;
            // Names are matched without regard to case, and numeric text is also parsed. IsDefined
            // then turns an undefined number such as "99" into defaultValue.
            return Enum.TryParse(m_Element.Value, true, out value) && Enum.IsDefined(typeof(T), value) ? value : defaultValue;
        }

        public void SetBool(bool value)
        {
            m_Element.Value = value.ToString();
        }

        public int GetInt(int defaultValue)
        {
            int value;
            // This parse takes no culture argument, so it uses the current culture.
            return int.TryParse(m_Element.Value, out value) ? value : defaultValue;
        }

        /// <summary>項目を消します。</summary>
        public void SetInt(int value)
        {
            m_Element.Value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>"幅,高さ" の形で保存した大きさを返します。読めないときは defaultValue。</summary>
        public System.Drawing.Size GetSize(System.Drawing.Size defaultValue)
        {
            // XElement.Value is an empty string for an empty element, which splits into one part
            // and gives defaultValue.
            string[] parts = m_Element.Value.Split(',');
            int width, height;
            if (parts.Length == 2
                && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out width)
                && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out height))
            {
                return new System.Drawing.Size(width, height);
            }
            return defaultValue;
        }

        public void SetSize(System.Drawing.Size value)
        {
            // Writes "width,height" with invariant digits, in the form GetSize expects.
            m_Element.Value = value.Width.ToString(CultureInfo.InvariantCulture) + "," + value.Height.ToString(CultureInfo.InvariantCulture);
        }

        public void Remove()
        {
            // An already detached entry is left alone, so calling Remove twice does no harm.
            if (m_Element.Parent != null)
            {
                m_Element.Remove();
            }
        }
    }
}
