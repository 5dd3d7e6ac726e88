namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 日付の表示の区分（KomokuEdit.EditDate の kubun）です。
    /// </summary>
    public enum DispFormat
    {
        /// <summary>西暦で表示する</summary>
        Seireki = 0,

        /// <summary>年月日を、システム管理情報の年号の表示（和暦か西暦）に従って表示する</summary>
        ShortDay = 1,
    }
}
