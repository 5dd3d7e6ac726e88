using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// クリップボードの内容を見る
    /// </summary>
    public class ClipboardViewer
    {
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
