namespace TORMETO.Pelrinix
{
    /// <summary>
    /// 日付の編集区分（KomokuEdit.EditDate の区分）です。
    /// </summary>
    public static class DateDigit
    {
        /// <summary>西暦（一覧の木の見出しなど）</summary>
        public const int Year = 0;

        /// <summary>年号の表示に従う年月日（明細のセル）</summary>
        public const int Day = 1;
    }
}
