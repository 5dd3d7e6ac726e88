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

        /// <summary>PDF</summary>
        Pdf = 2,
        PDF = Pdf,

        /// <summary>テキストファイル</summary>
        Text = 3,
        TEXT = Text,
        TextFile = Text,

        /// <summary>Excel</summary>
        Excel = 4,
        ExcelDirect = Excel,
        EXCEL = Excel,
        XLS = Excel,
        ExcelBook = Excel,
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

        /// <summary>電子保存</summary>
        EDOC = 8,
        Journal = 9,
        Create = TextFile,
    }
}
