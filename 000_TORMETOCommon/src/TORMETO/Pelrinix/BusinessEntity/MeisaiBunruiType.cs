namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先元帳（H7300）の明細欄の分類です（条件ダイアログの「明細欄分類」の順）。
    /// </summary>
    public enum MeisaiBunruiType
    {
        /// <summary>納入先別・日付順</summary>
        Nonyusaki = 0,

        /// <summary>全日付順</summary>
        Kikan = 1,

        // S5100 の名前（別名・別の版の値）：入荷先ごと（納入先別）、支払先ごと（日付順）
        Nyukasaki = Nonyusaki,
        Shiharaisaki = Kikan,
        // H5100 の名前（別名・別の版の値）：得意先ごと（日付順）
        Tokisaki = Kikan,
        // S7300 の名前（別名・別の版の値）：入荷先別・日付順
        TegakiNyukaSaki = Nonyusaki,
    }
}
