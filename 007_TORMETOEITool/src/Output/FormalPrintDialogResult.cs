namespace TORMETO.OutputTools
{
    /// <summary>
    /// 正式印刷の設定画面の結果です。
    /// </summary>
    public enum FormalPrintDialogResult
    {
        /// <summary>取り消した（出力しない）</summary>
        Canceled = 0,
        /// <summary>恒等印字（テスト印刷）をする</summary>
        PrintNow = 1,
        /// <summary>恒等印字をせずに印刷に進む</summary>
        NotPrint = 2,

        // H7300 の名前（別名・別の版の値）：印刷する、テスト印刷（位置合わせ）をする
        OK = PrintNow,
        Test = 12910,
    }
}
