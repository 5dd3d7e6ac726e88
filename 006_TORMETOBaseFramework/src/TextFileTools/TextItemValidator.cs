/*
 * Base for item validators: Validate trims padding, lets empty items pass while AllowEmpty is set
 * (except for RequiredValidator), and hands the rest to the subclass's ValidateCore, which builds
 * errors through CreateError.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// 項目の検証の基底クラスです。メッセージは {0} に列番号、{1} に項目名を入れて表示します。
    /// </summary>
    public abstract class TextItemValidator
    {
        private static readonly char[] s_Padding = { ' ', '\u3000' };
        /// <summary>
        /// A message set for a code replaces the subclass's default message for that code only.
        /// </summary>
        private readonly Dictionary<Enum, string> m_CustomErrorMessages = new Dictionary<Enum, string>();

        protected TextItemValidator()
        {
            this.AllowEmpty = true;
        }

        /// <summary>空（空白だけを含む）の項目を検証せずに通すか</summary>
        public bool AllowEmpty { get; set; }

        /// <summary>エラーの種類 code のメッセージを message にします。</summary>
        public void PrepareCustomErrorMessage(Enum code, string message)
        {
            m_CustomErrorMessages[code] = message;
        }

        /// <summary>text を検証し、エラーがあればそれを、なければ null を返します。</summary>
        public TextFileError Validate(string text)
        {
            string value = (text ?? string.Empty).Trim(s_Padding);
            if (value.Length == 0 && this.AllowEmpty && !(this is RequiredValidator))
            {
                return null;
            }
            return this.ValidateCore(value);
        }

        /// <summary>前後の空白を除いた value を検証します。</summary>
        protected abstract TextFileError ValidateCore(string value);

        protected TextFileError CreateError(Enum code, string defaultMessage)
        {
            string message;
            if (!m_CustomErrorMessages.TryGetValue(code, out message))
            {
                message = defaultMessage;
            }
            // Every error is created as an Error, never a Warning; column, item name and line
            // number are filled in later by the schema and the reader.
            return new TextFileError { ErrorType = TextErrorType.Error, ErrorCode = code, ErrorMessage = message };
        }
    }
}
