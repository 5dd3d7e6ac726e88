/*
 * Gives the document header's calendar mode, or the enum's default value when no header is set.
 */
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class DocumentContext
    {
        /// <summary>出力の暦（和暦・西暦）。出力の見出し（DocumentHeader）のものです。</summary>
        public KoyomiMode KoyomiMode
        {
            get { return m_DocumentHeader != null ? m_DocumentHeader.KoyomiMode : default(KoyomiMode); }
        }
    }
}
