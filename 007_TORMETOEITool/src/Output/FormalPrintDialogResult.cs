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
        // S6700 の名前（別名・別の版の値）
        /// <summary>恒等印字をせずに印刷に進む（NotPrint の別名。「印刷」を押した）</summary>
        Print = NotPrint,

        // S5300 の名前（別名・別の版の値）
        /// <summary>恒等印字をせずに印刷に進む（NotPrint の別名）</summary>
        Test = NotPrint,
        /// <summary>恒等印字（テスト印刷）をする（PrintNow の別名）</summary>
        FormalTest = PrintNow,

        // H5300 の名前（別名・別の版の値）：印刷（S5300 の Test）、テスト印刷（S5300 の FormalTest）
        StartUpFormalSetting = NotPrint,
        // H7300 の名前（別名・別の版の値）：恒等印字をせずに印刷する、テスト印刷（恒等印字）をする
        OK = NotPrint,
        TestPrint = PrintNow,
        // H4500 の名前（別名・別の版の値）
        SampleOutput = NotPrint,
    }
}
