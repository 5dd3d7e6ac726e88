namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売掛金残高表に出す売上の金額の欄です（条件画面の選択肢の順）。
    /// </summary>
    public enum AmountDisplayType
    {
        /// <summary>税抜売上高、消費税等、税込売上高</summary>
        ZeiNuki = 0,
        Inclusive = ZeiNuki, Zeinuki = ZeiNuki,
        /// <summary>税抜売上高、消費税等</summary>
        ZeiKomi = 1,
        Zeikomi = ZeiKomi,
        /// <summary>税込売上高、内消費税等</summary>
        Both = 2,
        ZeikomiZeinuki = Both, Zeihikumi = Both,
        /// <summary>税込売上高</summary>
        None = 3,
    }
}
