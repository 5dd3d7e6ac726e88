namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 日付の編集（KomokuEdit.EditDate）に渡す日付の区分です。0 でない区分は、暦の設定が和暦なら和暦で編集します。
    /// </summary>
    public enum FormDateType : short
    {
        /// <summary>年月日</summary>
        YearMonthDay = 1,

        /// <summary>年月</summary>
        YearMonth = 2,
    }
}
