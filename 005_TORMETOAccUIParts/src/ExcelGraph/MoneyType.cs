namespace TORMETO.Acc.UIParts.ExcelGraph
{
    /// <summary>
    /// グラフにする金額の種類です。
    /// </summary>
    public enum MoneyType
    {
        /// <summary>未指定（金額の種類を選ばない出力）</summary>
        UnInput,

        /// <summary>未設定（金額の種類の選択肢がない）</summary>
        Undefined,

        /// <summary>残高金額</summary>
        Zan,

        /// <summary>前残</summary>
        Zenzan,

        /// <summary>借方金額</summary>
        Dr,

        /// <summary>貸方金額</summary>
        Cr,
    }
}
