/*
 * Holds the confirmation and warning texts for the budget input screens as constant strings,
 * grouped into small static classes by the action that shows them. Every text is a plain literal
 * except the bulk-delete one, which is a composite format string.
 */
namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>予算日の変更のメッセージです。</summary>
    internal static class MessageChangeBudgetDate
    {
        public const string EqualsBudgetDate = "変更後の予算日が変更前の予算日と同じです。";
        public const string ChangeBudgetDateStart = "予算日を変更します。よろしいですか？";
    }

    /// <summary>按分方法の変更のメッセージです。</summary>
    internal static class MessageChangeDistributionMode
    {
        public const string ChangeDistributionMode = "按分方法を変更すると月次予算額を計算し直します。よろしいですか？";
    }

    /// <summary>按分方法の一括変更のメッセージです。</summary>
    internal static class MessageUpdateDistributionMode
    {
        public const string UpdateDistributionModeStart = "すべての科目の按分方法を変更し、月次予算額を計算し直します。よろしいですか？";
    }

    /// <summary>終了時のメッセージです。</summary>
    internal static class MessageClose
    {
        public const string DivertMoneyNotEqual = "事業活動損益補てん資金額と資金収支補助金額が一致していません。終了してもよろしいですか？";
        /// <summary>
        /// Matches DivertMoneyNotEqual except that it asks whether to continue rather than whether
        /// to close.
        /// </summary>
        public const string DivertMoneyNotEqualInputItemChange = "事業活動損益補てん資金額と資金収支補助金額が一致していません。続行してもよろしいですか？";
    }

    /// <summary>一括削除のメッセージです（{0}・{1} は金額の見出し）。</summary>
    internal static class MessageAllDelete
    {
        /// <summary>
        /// Needs two arguments for string.Format: {0} appears three times and {1} once, and \n line
        /// breaks separate the three answers the text lists.
        /// </summary>
        public const string AllDeleteStart = "{0}を一括削除します。\n\nはい：{0}と予算の見出しを削除します。\nいいえ：{1}だけを削除します。\nキャンセル：削除しません。";
    }

    /// <summary>予算書正味・収支科目読替のメッセージです。</summary>
    internal static class MessageBudgetAutoCopy
    {
        public const string BudgetAutoCopySyomiToSyushiStart = "正味科目の予算額を収支科目に読み替えます。よろしいですか？";
        public const string BudgetAutoCopySyushiToSyomiStart = "収支科目の予算額を正味科目に読み替えます。よろしいですか？";
        public const string BudgetAutoCopySyushiToSyomiMultiKmk = "複数の収支科目から読み替える正味科目があります。収支科目の予算額の合計で読み替えますか？\n（いいえ：前回の残高で読み替えます）";
    }

    /// <summary>一括複写のメッセージです。</summary>
    internal static class MessageBudgetAllCopy
    {
        public const string BudgetAllCopyStart = "すべての科目の予算を複写します。よろしいですか？";
    }
}
