/*
 * Lists the ways output can be sent, with the base values 0 to 8 running from Screen to
 * PreviewDialog. Most later members are aliases that share one of those values, so parsing or
 * comparing treats an alias and its base member as the same method. Some members carry an
 * EnumFieldText label and others carry none.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 出力方法
    /// </summary>
    public enum OutputMethodType
    {
        /// <summary>画面</summary>
        [EnumFieldText("画面")]
        Screen = 0,

        /// <summary>プリンター</summary>
        [EnumFieldText("プリンター")]
        Printer = 1,

        /// <summary>PDFファイル</summary>
        [EnumFieldText("PDFファイル")]
        PdfFile = 2,

        /// <summary>テキストファイル</summary>
        [EnumFieldText("テキストファイル")]
        TextFile = 3,

        /// <summary>Excelファイル</summary>
        [EnumFieldText("Excelファイル")]
        ExcelFile = 4,

        /// <summary>Wordファイル</summary>
        [EnumFieldText("Wordファイル")]
        WordFile = 5,

        /// <summary>HTML</summary>
        [EnumFieldText("HTML")]
        HTML = 6,

        /// <summary>伝票</summary>
        [EnumFieldText("伝票")]
        JournalSlip = 7,

        /// <summary>プレビュー</summary>
        [EnumFieldText("プレビュー")]
        PreviewDialog = 8,
        /// <summary>
        /// File equals TextFile (3) and has no EnumFieldText label of its own.
        /// </summary>
        File = TextFile,
        /// <summary>Web（HTML）</summary>
        Web = HTML,
        /// <summary>表形式の出力（テキストファイル）</summary>
        TabularOutput = TextFile,
        /// <summary>プレビュー（伝票の出力での呼び名）</summary>
        [EnumFieldText("プレビュー")]
        Preview = PreviewDialog,
        /// <summary>プリンター（伝票の出力での呼び名）</summary>
        [EnumFieldText("プリンター")]
        Print = Printer,
        /// <summary>
        /// Excel and Csv below repeat the labels of ExcelFile (4) and TextFile (3), so each alias
        /// shows the same text as its base value.
        /// </summary>
        [EnumFieldText("Excelファイル")]
        Excel = ExcelFile,
        [EnumFieldText("テキストファイル")]
        Csv = TextFile,
        /// <summary>すぐに印刷（仕訳伝票の出力での呼び名）</summary>
        [EnumFieldText("プリンター")]
        Immediate = Printer,
        // NH30 の名前（別名・別の版の値）
        ExcelSheet = ExcelFile,
        /// <summary>
        /// These aliases map onto existing values: TormetoDirectPreview is Screen (0), DirectExport
        /// is PdfFile (2), OutputPreview is PreviewDialog (8), OutputAndPrint is Printer (1) and
        /// OutputFile is TextFile (3).
        /// </summary>
        TormetoDirectPreview = Screen,
        DirectExport = PdfFile,
        OutputPreview = PreviewDialog,
        OutputAndPrint = Printer,
        OutputFile = TextFile,
        /// <summary>
        /// OutputPreviewWithPrint has its own value, 5000, which lies outside the base range 0 to
        /// 8.
        /// </summary>
        OutputPreviewWithPrint = 5000,
        // H7A00 の名前（別名・別の版の値）
        [EnumFieldText("PDFファイル")]
        PDF = PdfFile,
        // H2300 の名前（別名・別の版の値）：出力条件の画面のプレビュー
        [EnumFieldText("プレビュー")]
        View = PreviewDialog,
        /// <summary>
        /// Pdf, PDF, XPandPdf and CreatePdf all equal PdfFile (2) and repeat its label.
        /// </summary>
        [EnumFieldText("PDFファイル")]
        Pdf = PdfFile,
        // S6800 の名前（別名・別の版の値）
        Printing = Printer,
        // S6700 の名前（別名・別の版の値）
        Paper = Printer,
        /// <summary>
        /// PdfWrite equals PdfFile (2) and has no label.
        /// </summary>
        PdfWrite = PdfFile,
        // S5300 の名前（別名・別の版の値）
        /// <summary>アプリ統合の PDF（電子保存する PDF）</summary>
        [EnumFieldText("PDFファイル")]
        PdfIntegration = 12500,

        // H7300 の名前（別名・別の版の値）：PDF 出力
        [EnumFieldText("PDFファイル")]
        XPandPdf = PdfFile,
        // H2200 の名前（別名・別の版の値）
        /// <summary>印刷（伝票の印刷）</summary>
        PrintPreview = Printer,
        // H4400 の名前（別名・別の版の値）
        /// <summary>出力条件の画面の既定（初めの選択肢）</summary>
        Default = Printer,
        /// <summary>
        /// CreatePdf is PdfFile (2). SplitPDF, Delivery, PdfIntegration and TestPrint below have
        /// values of their own.
        /// </summary>
        [EnumFieldText("PDFファイル")]
        CreatePdf = PdfFile,
        /// <summary>分割PDF（伝票ごとのファイル）</summary>
        [EnumFieldText("分割PDF")]
        SplitPDF = 7300,
        /// <summary>納品書発行（送付）</summary>
        [EnumFieldText("納品書発行")]
        Delivery = 7301,
        // H5300 の名前（別名・別の版の値）
        [EnumFieldText("PDFファイル")]
        PCA出力着と連携 = PdfIntegration,
        // S3800 の名前（別名・別の版の値）
        /// <summary>印刷（伝票の印刷）</summary>
        PrintMethod = Printer,
        // C2B00 の名前（別名・別の版の値）
        /// <summary>テスト印刷（印刷の設定画面から、見本のラベルを印刷する）</summary>
        TestPrint = 25005,
    }
}
