namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 月次予算入力ダイアログの文言の種類です（予算の種類ごとに文言を切り替えます）。
    /// </summary>
    public enum SentenceType
    {
        /// <summary>画面の標題</summary>
        Title,
        /// <summary>見出し</summary>
        Header,
        /// <summary>反映</summary>
        Reflection,
        /// <summary>月次の見出し1</summary>
        Monthly1,
        /// <summary>月次の見出し2</summary>
        Monthly2,
        /// <summary>内部取引</summary>
        InTran,
        /// <summary>内部取引の差額</summary>
        InTranDifference,
    }
}
