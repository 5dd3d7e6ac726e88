/*
 * Forwards to the two-argument PrepareDocument with null settings, so the current PrintSettings
 * stay in use.
 */
using System.Windows.Forms;

namespace TORMETO.OutputTools
{
    public partial class OutputEngine
    {
        /// <summary>持ち主の画面を指定して、今の印刷条件（PrintSettings）で出力の準備をします。</summary>
        /// <param name="owner">持ち主の画面</param>
        public bool PrepareDocument(IWin32Window owner)
        {
            return this.PrepareDocument(owner, null);
        }
    }
}
