/*
 * Holds a document URL as evidence, with null turned into an empty string. HasEvidence is true
 * only when the URL has at least one character, and the dialog checks this before showing the URL.
 */
namespace TORMETO.Acc.UIParts.Dialogs.AccEvidencePreviewDialog
{
    /// <summary>
    /// eDOC に保存した文書（その URL）の証憑です。URL が空なら表示する文書はありません。
    /// </summary>
    public class EDocEvidence : EvidenceBase
    {
        /// <summary>作成します。</summary>
        /// <param name="url">文書の URL（なければ空）</param>
        public EDocEvidence(string url)
        {
            this.Url = url ?? string.Empty;
        }

        /// <summary>文書の URL</summary>
        public string Url { get; private set; }

        public override string KindName
        {
            get { return "eDOC"; }
        }

        public override bool HasEvidence
        {
            get { return this.Url.Length > 0; }
        }
    }
}
