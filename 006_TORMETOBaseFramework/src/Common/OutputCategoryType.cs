namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 条件設定画面の用途
    /// </summary>
    public enum OutputCategoryType
    {
        /// <summary>出力</summary>
        [EnumFieldText("出力")]
        OutputEnable = 0,
        Screen = OutputEnable, // 画面出力（在庫の照会での呼び名）
        Estimate = OutputEnable, // 在庫表での呼び名

        /// <summary>入力</summary>
        [EnumFieldText("入力")]
        InputEnable = 1,
        CSVData = InputEnable, // 在庫受払の照会（SA300）の CSV 出力

        /// <summary>未選択（出力先を選んでいない）</summary>
        Undefined = -1,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>出力先を選ばず画面に表示する（残高表での呼び名）</summary>
        None = OutputEnable,
        // H2300 の名前（別名・別の版の値）
        /// <summary>マクロ（一括出力）：画面を使わず、条件で読み直して出力する</summary>
        Batch = 12800,
        // S6800 の名前（別名・別の版の値）。帳票の印刷条件画面は出力先の項目の位置を値にするため、３つ目の「データ」は 2 です。
        /// <summary>印刷する（出力先の２つ目の項目）</summary>
        Print = InputEnable,
        /// <summary>データ（全銀協の請求データなど）を作る（出力先の３つ目の項目）</summary>
        [EnumFieldText("データ")]
        Data = 2,
        // S6700 の名前（別名・別の版の値）。振込一覧表の条件画面は表示・ファイル（印刷）・振込データ作成の３つです。
        /// <summary>画面に表示する（出力先の１つ目の項目）</summary>
        Display = OutputEnable,
        /// <summary>ファイル（印刷・PDF）に出力する（出力先の２つ目の項目）</summary>
        File = Print,
        /// <summary>振込データを作る（出力先の３つ目の項目）</summary>
        ATJournalization = Data,
        /// <summary>帳票（一覧表）を印刷する</summary>
        Report = Print,
        /// <summary>帳票のほか（振込依頼書など）を印刷する</summary>
        Others = Print,
        /// <summary>振込依頼書など（Others）を印刷する（S6700 の出力ドキュメントの呼び名）</summary>
        KingakuSyoukaisyo = Others,
        // H6200 の名前（別名・別の版の値）：領収書発行の出力先（画面で選んでから印刷する・そのまま印刷する）
        /// <summary>画面に出して選んでから印刷する（出力先の１つ目の項目）</summary>
        Output = OutputEnable,
        /// <summary>そのまま印刷する（社内帳票、出力先の２つ目の項目）</summary>
        Company = InputEnable,
        // S5300 の名前（別名・別の版の値）
        Auto = InputEnable, // 宛名ラベル（S5300）の２つ目の出力先：画面を出さずに出力する

        // H7300 の名前（別名・別の版の値）：条件ダイアログを PDF 出力のために開いた
        Pdf = 7200,
        // H2200 の名前（別名・別の版の値）
        /// <summary>画面を出さずに伝票（見積書）の様式で出力する</summary>
        FrmOutput = 7600,
        /// <summary>書式なしで Excel に出力する</summary>
        ExcelOutput = 7601,
        // H4400 の名前（別名・別の版の値）
        /// <summary>条件の伝票をそのまま印刷する（納品書発行の２つ目の出力先）</summary>
        Basic = InputEnable,
        // H5300 の名前（別名・別の版の値）
        通常 = Auto, // 宛名ラベル（H5300）の２つ目の出力先：画面を出さずに出力する
        // S3800 の名前（別名・別の版の値）
        /// <summary>画面を出さずに伝票（注文書）の様式で出力する（条件で読み直して出力する）</summary>
        Detail = FrmOutput,
        // H4500 の名前（別名・別の版の値）
        Test = InputEnable, // 出荷ラベル（H4500）の２つ目の出力先：画面を出さずに出力する
        // C2B00 の名前（別名・別の版の値）
        List = InputEnable, // バーコードラベル（C2B00）の２つ目の出力先：画面を出さずに条件の商品を出力する
        // S7300 の名前（別名・別の版の値）：条件ダイアログをプレビューのために開いた
        Preview = 22030,
    }
}
