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

        // H7300 の名前（別名・別の版の値）：条件ダイアログを印刷・PDF 出力のために開いた
        Print = 12908,
        Pdf = 12909,
    }
}
