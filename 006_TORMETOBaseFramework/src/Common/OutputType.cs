namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 出力ドキュメントが出力する先の種類です。呼び出し元が同じ種類を別の名前で呼ぶので、別名は同じ値です。
    /// </summary>
    public enum OutputType
    {
        /// <summary>プレビュー</summary>
        Preview = 0,
        Prev = Preview,
        Screen = Preview,
        View = Preview,

        /// <summary>プリンター</summary>
        Print = 1,
        Printer = Print,
        /// <summary>帳票（用紙）への印刷</summary>
        OutputForm = Print,
        FormPrint = Print, // 売上集計表（H4B00）での呼び名
        Reporter = Print, // 在庫受払の照会（SA300）での呼び名

        /// <summary>PDF</summary>
        Pdf = 2,
        PDF = Pdf,
        /// <summary>しおり付きの文書（PDF）。これ以下の値は Excel 以外の出力です</summary>
        RichEdit = Pdf,
        /// <summary>印刷・プレビュー（PDF を通ります）</summary>
        PrintAndPreview = Pdf,
        /// <summary>しおりを付ける出力（PDF）</summary>
        SecurityCheck = Pdf,

        /// <summary>テキストファイル</summary>
        Text = 3,
        TEXT = Text,
        TextFile = Text,

        /// <summary>Excel</summary>
        Excel = 4,
        ExcelDirect = Excel,
        EXCEL = Excel,
        XLS = Excel,
        Edit = Excel,
        ExcelConvert = Excel,
        ExcelBook = Excel,
        DataBase = Excel,
        Excel_Csv = Excel,

        /// <summary>Word</summary>
        Word = 5,

        /// <summary>HTML</summary>
        Html = 6,
        HTML = Html,

        /// <summary>CSV</summary>
        Csv = 7,
        CSV = Csv,
        csv = Csv,
        CsvFile = Csv,
        /// <summary>表形式（計の行を出さない出力。CSV と同じ）</summary>
        Tabular = Csv,

        /// <summary>電子保存</summary>
        EDOC = 8,
        Journal = 9,
        Create = TextFile,
        /// <summary>ファイル（PDF）</summary>
        File = Pdf,
        /// <summary>Excel（選んだセルへの出力）</summary>
        EXCELSelectCell = Excel,
        /// <summary>CSV</summary>
        OutputCSV = Csv,
        /// <summary>画面を通さず呼ぶ出力（印刷の付け足しの行を作りません）</summary>
        API = 10,
        // S4C00 の名前（別名・別の版の値）：しおりを付ける標準の出力（PDF）
        Standard = Pdf,
        // S4D00 の名前（別名・別の版の値）：表計算への出力、二次利用の出力（どちらも Excel）
        ExportTable = Excel,
        Forwarding = Excel,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>しおり付きの印刷（PDF）。残高表での呼び名</summary>
        Bookmark = Pdf,
        /// <summary>Excel への書き出し。残高表での呼び名</summary>
        Export = Excel,
        /// <summary>メモリー上への出力（ファイル・画面を通さない）</summary>
        MemoryStream = 7000,
        // S7400 の名前（別名・別の版の値）：データと結び付けない Excel への出力
        ExcelNoDataBinding = Excel,
        // SA200 の名前（別名・別の版の値）：固定長のテキスト、複数部数の印刷
        FIXED = Text,
        MultiDuplicate = 9962,
        // S6C00 の名前（別名・別の版の値）
        /// <summary>納品書の様式での出力</summary>
        Nohinsyo = 9930,
        // S2400 の名前（別名・別の版の値）：画面から Excel への出力
        DisplayForExcel = Excel,
        // S4A00 の名前（別名・別の版の値）：CSV の出力、しおり付きの帳票（PDF）
        ButtonSetCsvType = Csv,
        Report = Pdf,
        // S6700 の名前（別名・別の版の値）
        PdfWrite = Pdf,
        // SA400 の名前（別名・別の版の値）
        /// <summary>表への書き出し（Excel）</summary>
        toTable = Excel,
        // H5200 の名前（別名）：CSV のダウンロード
        CsvDownload = Csv,
        // SAB00 の名前（別名・別の版の値）：しおり付きの Excel の表示、印刷 XLS（RD 方式の Excel への印刷）、校正印刷
        /// <summary>Excel への表示（しおりを付けます）</summary>
        ExcelView = Excel,
        /// <summary>印刷 XLS（RD 方式で印刷の形のまま Excel に出す出力）</summary>
        PrintExcel = 7900,
        /// <summary>校正印刷（明細の１行目だけを出す確かめの印刷）</summary>
        ProofPrint = 7901,
        // H6300 の名前（別名・別の版の値）：表計算への出力（ページを分けず、小計の行を入れません）
        CSVAndExcel = Excel,
    }

}
