/*
 * Fails the trimmed item when the pattern matches nowhere in it.
 */
using System.Text.RegularExpressions;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>項目が正規表現に合うことを検証します。</summary>
    public class RegexValidator : TextItemValidator
    {
        private readonly Regex m_Regex;

        public RegexValidator(string pattern)
        {
            // The pattern is parsed once here, so an invalid pattern throws at construction.
            m_Regex = new Regex(pattern);
        }

        protected override TextFileError ValidateCore(string value)
        {
            return m_Regex.IsMatch(value) ? null : CreateError(TextErrorCodeItem.Regex, "({0})'{1}'が不正です。");
        }
    }
}
