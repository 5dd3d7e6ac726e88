namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伝票の証憑状態です（仕訳ヘッダーの State 列に入るメモ伝票の値。貸借一致チェックではメモ伝票を対象外にします）。
    /// 値は仕訳状態区分 <see cref="JournalState"/> の値と重なりません。
    /// </summary>
    public enum EvidenceState
    {
        /// <summary>メモ伝票</summary>
        Memorandum = 20,
        /// <summary>取消メモ伝票</summary>
        CancelMemorandum = 21,
    }
}
