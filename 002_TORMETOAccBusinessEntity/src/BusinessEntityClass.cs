namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 実体クラスに共通の定数です。
    /// </summary>
    public static class BusinessEntityClass
    {
        /// <summary>ID を持たない（未設定の）ことを表す値です。</summary>
        public const int NoId = 0;
    }
}
