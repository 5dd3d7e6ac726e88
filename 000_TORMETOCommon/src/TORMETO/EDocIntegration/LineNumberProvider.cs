/*
 * Implements the line-number interface by delegating each member to a delegate supplied by the
 * screen. Any delegate may be null, and each getter then falls back to a fixed default, so the
 * popup can be used without a voucher that has lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 画面が渡す処理で行番号の情報を返します。
    /// </summary>
    public class LineNumberProvider : ILineNumberProvider
    {
        /// <summary>
        /// Each field may be null. The matching getter checks it on every call, so a handler's
        /// result is recomputed each time.
        /// </summary>
        private readonly Func<IEnumerable<int>> m_GetLineNumbers;
        private readonly Func<LineNumberFormatPurpose, int, string> m_FormatLineNumber;
        /// <summary>
        /// Despite its name, this delegate returns the current selection.
        /// </summary>
        private readonly Func<IEnumerable<int>> m_NumberSelectionChanged;
        private readonly Func<IEnumerable<UploadLinkLineInfo>> m_GetUploadLinkLines;

        public LineNumberProvider(
            Func<IEnumerable<int>> getLineNumbersHandler,
            Func<LineNumberFormatPurpose, int, string> formatLineNumberHandler,
            string lineNumberColumnHeader,
            Func<IEnumerable<int>> numberSelectionChangedHandler,
            Func<IEnumerable<UploadLinkLineInfo>> getUploadLinkLinesHandler)
        {
            m_GetLineNumbers = getLineNumbersHandler;
            m_FormatLineNumber = formatLineNumberHandler;
            this.LineNumberColumnHeader = lineNumberColumnHeader;
            m_NumberSelectionChanged = numberSelectionChangedHandler;
            m_GetUploadLinkLines = getUploadLinkLinesHandler;
        }

        public string LineNumberColumnHeader { get; private set; }

        public IEnumerable<int> GetLineNumbers()
        {
            // A null handler gives an empty sequence, so callers can enumerate without a null
            // check.
            return m_GetLineNumbers == null ? Enumerable.Empty<int>() : m_GetLineNumbers();
        }

        public string FormatLineNumber(LineNumberFormatPurpose purpose, int lineNumber)
        {
            // Without a handler the number is written as plain decimal text whatever the purpose,
            // for example 3 gives "3".
            return m_FormatLineNumber == null ? lineNumber.ToString() : m_FormatLineNumber(purpose, lineNumber);
        }

        public IEnumerable<int> GetSelectedLineNumbers()
        {
            // A null handler gives null, which the interface treats as "no row selected", unlike
            // an empty sequence.
            return m_NumberSelectionChanged == null ? null : m_NumberSelectionChanged();
        }

        public IEnumerable<UploadLinkLineInfo> GetUploadLinkLines()
        {
            // A null handler gives no menu entries.
            return m_GetUploadLinkLines == null ? Enumerable.Empty<UploadLinkLineInfo>() : m_GetUploadLinkLines();
        }
    }
}
