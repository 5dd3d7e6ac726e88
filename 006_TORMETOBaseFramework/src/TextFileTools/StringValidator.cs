/*
 * Checks the width of the trimmed item, as counted by StringTool, against a maximum and a minimum.
 */
namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>項目の桁数（全角を 2、半角を 1 と数えます）を検証します。</summary>
    public class StringValidator : TextItemValidator
    {
        private readonly int m_MaxLength;
        private readonly int m_MinLength;

        /// <param name="maxLength">最大の桁数（0 は制限なし）</param>
        /// <param name="minLength">最小の桁数</param>
        public StringValidator(int maxLength, int minLength)
        {
            m_MaxLength = maxLength;
            m_MinLength = minLength;
        }

        protected override TextFileError ValidateCore(string value)
        {
            int length = StringTool.GetStringLength(value);
            // A maximum of 0 turns the upper check off, while the minimum always applies; an empty
            // item reaches this check only when AllowEmpty is off.
            if ((m_MaxLength > 0 && length > m_MaxLength) || length < m_MinLength)
            {
                return CreateError(TextErrorCodeItem.Length, "({0})'{1}'の桁数が不正です。");
            }
            return null;
        }
    }
}
