namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門の参照の制限（ログインした人がその部門のデータを見られるか）です。
    /// </summary>
    public enum BumonLockType
    {
        /// <summary>制限なし</summary>
        NotLocked = 0,

        /// <summary>参照権限がない</summary>
        Invalid = 1,

        // S5300 の名前（別名・別の版の値）
        /// <summary>参照できない（Invalid の別名）</summary>
        NocanReference = Invalid,
    }
}
