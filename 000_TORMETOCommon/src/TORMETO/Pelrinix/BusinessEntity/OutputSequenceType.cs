namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 通し番号（ページ番号）の印字のしかたです。
    /// </summary>
    public enum OutputSequenceType
    {
        /// <summary>必ず印字</summary>
        Always = 0,
        /// <summary>２枚以上になる場合（１枚なら省略）</summary>
        Omission = 1,
        // S5100 の名前（別名・別の版の値）
        /// <summary>支払先ごと（ページの通し番号を支払先ごとに振る）</summary>
        Shiharaisaki = 8000,
        // H5100 の名前（別名・別の版の値）：いつも出す
        Csv = Always,
    }
}
