namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// 仕訳の明細を読む画面（ReportController.GetInputSlip の formStyle に名前を渡します）。
    /// </summary>
    internal enum MainFormStyle
    {
        /// <summary>メイン画面の明細</summary>
        AI40MainFormGetInputSlip,

        /// <summary>選択仕訳ダイアログの明細</summary>
        AI40SelectedJournalDialogGetInputSlip,
    }
}
