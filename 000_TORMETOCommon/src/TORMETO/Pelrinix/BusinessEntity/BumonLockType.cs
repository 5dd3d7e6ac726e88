namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門の制限です（得意先の請求先を担当部門の外から見られるか）。
    /// </summary>
    public enum BumonLockType
    {
        /// <summary>制限なし</summary>
        Open = 0,

        /// <summary>担当部門の外からは見られない</summary>
        Kinshi = 1,
    }
}
