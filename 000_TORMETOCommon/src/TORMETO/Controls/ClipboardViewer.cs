using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// クリップボードの内容を見る
    /// </summary>
    public class ClipboardViewer
    {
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
                try { return Clipboard.ContainsText(); }
                catch (System.Runtime.InteropServices.ExternalException) { return false; }
            }
        }
    }
}
