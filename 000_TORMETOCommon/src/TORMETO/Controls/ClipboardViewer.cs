using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// クリップボードの内容を見る
    /// </summary>
    public class ClipboardViewer
    {
        // HasText asks the clipboard again only after a window message (input, paint, ...; not WM_ENTERIDLE, which Mono's
        // loop returns when it found nothing to do): Mono raises Idle some 65 times a second, and each question to a
        // clipboard that has an owner sends an X selection request for every format, so commands updated on Idle kept the
        // CPU busy.
        private static int s_Messages;
        private int m_AskedAt = -1;
        private bool m_HasText;

        static ClipboardViewer()
        {
            Application.AddMessageFilter(new MessageCounter());
        }

        /// <summary>クリップボードの文字列（なければ空）</summary>
        public string Text
        {
            get
            {
                try { return Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty; }
                catch (System.Runtime.InteropServices.ExternalException) { return string.Empty; }
            }
        }

        /// <summary>クリップボードに文字列があるか</summary>
        public bool HasText
        {
            get
            {
                if (m_AskedAt != s_Messages)
                {
                    m_AskedAt = s_Messages;
                    try { m_HasText = Clipboard.ContainsText(); }
                    catch (System.Runtime.InteropServices.ExternalException) { m_HasText = false; }
                }
                return m_HasText;
            }
        }

        private sealed class MessageCounter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x0121)
                {
                    s_Messages++;
                }
                return false;
            }
        }
    }
}
