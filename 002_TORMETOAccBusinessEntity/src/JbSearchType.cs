namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 内部実装上の科目検索ダイアログタイプ.
    /// </summary>
    internal enum JbSearchType
    {
        /// <summary>
        /// 科目分類
        /// </summary>
        KmkGroup = 0,
        /// <summary>
        /// 勘定科目
        /// </summary>
        Kmk = 1,
        /// <summary>
        /// 補助科目
        /// </summary>
        Hojo = 2,
        /// <summary>
        /// 中分類科目
        /// </summary>
        Cyu = 3,
        /// <summary>
        /// 小分類科目
        /// </summary>
        Sho = 4,
        /// <summary>
        /// 科目分類なし
        /// </summary>
        None = 5,
        DrKmk = Kmk,
        CrKmk = 6,
        DrHojo = Hojo,
        CrHojo = 7,
    }
}
