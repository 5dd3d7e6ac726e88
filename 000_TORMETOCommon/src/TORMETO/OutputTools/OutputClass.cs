namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力項目の区分（エレメント）です。
    /// </summary>
    public enum OutputClass
    {
        Header,
        Body,
        Footer,
        Global,

        // 帳票プログラムの呼び名（見出しはヘッダ、明細はボディ）
        Title = Header,
        Report = Body,

        // 共通の見出し（ヘッダ）と一件ごとの明細（ボディ）の呼び名
        Common = Header,
        Record = Body,
        Detail = Body,

        // Excel 出力の書式の明細の呼び名
        Excel = Body,

        // 印刷・PDF の書式で呼ぶ帳票の呼び名（印刷だけの見出し、印刷にも Excel にも出る明細）
        Print = Header,
        Either = Body,

        // 項目の種類で呼ぶ帳票の呼び名（文字の見出しはヘッダ、数値の明細はボディ）
        Character = Header,
        Integer = Body,

        // 罫線の上の見出し（期間、集計項目の名前）
        SheetTitle = Header,

        // 明細の出力項目
        Normal = Body,

        // 段落（見出し）とセル（明細）で呼ぶ帳票の呼び名
        Paragraph = Header,

        // 帳票全体の見出し（条件で名前が変わる見出しの項目）
        Document = Header,
        Cell = Body,
        // 一覧（印刷）の見出しの呼び名
        Ichiran = Header,
        // 見出し文字列（ヘッダ）と明細データ（ボディ）の呼び名
        String = Header,
        Item = Body,
        // 数値の明細（ボディ）の呼び名
        Digit = Body,
        // 文字の見出し（ヘッダ）の呼び名
        Char = Header,
        // 固定の項目（データを持たない、ページ共通の項目）の呼び名：NH30 はこの区分の項目を飛ばし、見出しと明細の項目に値を入れます
        Fix = Global,
        // 文字（ヘッダ）と図形・枠の明細（ボディ）の呼び名
        Text = Header,
        Image = Body, // 在庫受払の照会（SA300）の明細の項目
        Graph = Body,
        // 見出しの文字（ヘッダ）とデータの明細（ボディ）の呼び名
        Label = Header,
        Data = Body,

        // 行（明細）の項目の呼び名
        Gyou = Body,
        // 見出しの値（タイトル・見出しの項目名）と Excel にも出す明細の呼び名
        Value = Header,
        ExcelOutput = Body,

        // ＡＢＣ分析の帳票の呼び名（罫線の上の見出し・制御行はヘッダ、明細・データ行はボディ）
        CLASS1 = Header,
        Line = Header,
        ControlLine = Header,
        Details = Body,
        DETAIL1 = Body,
        NormalData = Body,

        // 請求残高一覧表の見出しの呼び名（区分の付いていない見出しの項目）
        Undefined = Header,

        // SF200 の名前（別名・別の版の値）：表（明細の行）の項目、区分のない項目（見出し）
        Table = Body,
        None = Header,

        // 売掛金残高表の呼び名（固定の見出し項目・行ごとの明細項目）
        FixedOutputItem = Header,
        RowOutputItem = Body,

        // 帳票ファイル全体の見出し（ヘッダ）と印字仕様の明細（ボディ）の呼び名
        File = Header,
        Caption = Header,
        TITLE = Header,
        DETAIL = Body,
        PrintSpec = Body,
        // 一つの項目を段に分けて出す明細（売上行列表）の呼び名
        MultiCell = Body,
        // S4C00 の名前（別名・別の版の値）：共通項目（バナー・紙面）と明細の項目
        Banner = Header,
        Preview = Body,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>ページのヘッダ（ページ番号などのヘッダの項目）</summary>
        PageHeader = Header,
        // H3200 の名前（別名・別の版の値）：見出しの値（Parameter）と明細の列（Column）
        Parameter = Header,
        Column = Body,
        // S5500 の名前（別名・別の版の値）：日付の項目（明細）、区分のない項目（見出し）
        Date = Body,
        // S7400 の名前（別名・別の版の値）：見出し・ページの項目、金額欄の見出し（ページ共通の項目）
        HeaderFooter = Header,
        AmountHeader = Global,
        // SA200 の名前（別名・別の版の値）：ページタイトル（見出し）、データバンド（明細）
        PageTitle = Header,
        DataBand = Body,
        // S6300 の名前（別名・別の版の値）：見出し
        Head = Header,
        // S5400 の名前（別名・別の版の値）：固定の文字（見出し）、項目の値（明細）
        FixedString = Header,
        FieldValue = Body,
        // H7900 の名前（別名・別の版の値）：枠（ページ・見出しの項目）
        Fram = Header,
        // S3A00 の名前（別名・別の版の値）：罫線の上の見出し（倉庫・単位の名前）
        ZaimokuSen = Header,
        // H6C00 の名前（別名・別の版の値）：ページの見出し
        Page = Header,
        // S2400 の名前（別名・別の版の値）：明細の入力枠の項目
        Textbox = Body,
        // S6700 の名前（別名・別の版の値）：汎用項目（見出しの項目：依頼人・取扱金融機関・日付・送り番号、タイトル）、ページ番号などの単独の項目（見出し）、依頼書・一覧の行の項目（明細）
        Custom = Header,
        SpotItem = Header,
        KingakuSyoukaisyoRow = Body,
        // SA400 の名前（別名・別の版の値）：明細のデータ項目、固定の見出し項目
        DataItem = Body,
        FixedItem = Header,
        // C4200 の名前（別名・別の版の値）：ページ共通の項目（明細には出さない）、印刷だけの見出し
        NonOutput = Global,
        NoxPrint = Header,
        // S7600 の名前（別名・別の版の値）：数値の明細（ボディ）
        Number = Body,
        // H7600 の名前（別名・別の版の値）：可変の見出し（ヘッダ）、固定の明細（ボディ）
        Fixed = Body,
        Variable = Header,
        // H5300 の名前（別名・別の版の値）：項目の値（明細）
        ItemValue = Body,
        // S3200 の名前（別名・別の版の値）：明細の項目
        Field = Body,
        // S5100 の名前（別名・別の版の値）
        Param = Body,

        // H7300 の名前（別名・別の版の値）：ページの項目（メニュー・本体の帳票）は見出し、行の帳票は明細
        MenuBase = Header,
        BodyDocument = Header,
        LineDocument = Body,
        // H5100 の名前（別名・別の版の値）：請求書の見出し（鏡）、明細の行、足（合計欄）
        APP = Header,
        APPRow = Body,
        APPFooter = Footer,
        // S7300 の名前（別名・別の版の値）：行ごとの項目（明細：Any、応用紙の印刷では Midashi）、見出しの項目（応用紙の印刷では Meisai）
        Any = Body,
        Meisai = Header,
        Midashi = Body,
    }
}
