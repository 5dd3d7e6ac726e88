namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 日付の編集の区分です（KomokuEdit.EditDate の kubun：0 は西暦、それ以外は年号の表示に従います）。
    /// </summary>
    public enum DateType : short
    {
        /// <summary>年月日（年号の表示に従います）</summary>
        YMD = 1,
    }
}
