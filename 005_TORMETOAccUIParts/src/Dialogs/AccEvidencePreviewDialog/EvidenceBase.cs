namespace TORMETO.Acc.UIParts.Dialogs.AccEvidencePreviewDialog
{
    /// <summary>
    /// 証憑ダイアログ（AccEvidenceDialog）に表示する証憑です（受信したデジタルインボイス、または eDOC の文書）。
    /// </summary>
    public abstract class EvidenceBase
    {
        /// <summary>証憑の種類の名前</summary>
        public abstract string KindName { get; }

        /// <summary>表示する証憑があるか</summary>
        public abstract bool HasEvidence { get; }
    }
}
