/*
 * Base for the reader that keeps a list of errors; schemas report through ReportError, which goes
 * through the overridable AddError so a subclass can fill in details such as the line number.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// テキスト ファイルのエラーを集めます。項目スキーマの検証のエラーもここに集まります。
    /// </summary>
    public abstract class TextFileErrorHandler
    {
        private readonly List<TextFileError> m_Errors = new List<TextFileError>();

        /// <summary>集めたエラー</summary>
        public List<TextFileError> Errors
        {
            get { return m_Errors; }
        }

        /// <summary>最後のエラー（ないときは null）</summary>
        public TextFileError LastError
        {
            get { return m_Errors.Count == 0 ? null : m_Errors[m_Errors.Count - 1]; }
        }

        protected virtual void AddError(TextFileError error)
        {
            m_Errors.Add(error);
        }

        protected void ClearErrors()
        {
            m_Errors.Clear();
        }

        /// <summary>
        /// Internal entry point for schema validation, because AddError is protected.
        /// </summary>
        internal void ReportError(TextFileError error)
        {
            this.AddError(error);
        }
    }
}
