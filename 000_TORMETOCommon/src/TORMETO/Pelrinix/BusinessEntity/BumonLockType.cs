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
        // H6200 の名前（別名・別の版の値）：参照権限のない部門が設定されている
        Disable = Kinshi,

        // S5300 の名前（別名・別の版の値）
        /// <summary>制限なし（Open の別名）</summary>
        NotLocked = Open,

        /// <summary>参照権限がない（Kinshi の別名）</summary>
        Invalid = Kinshi,

        /// <summary>参照できない（Kinshi の別名）</summary>
        NocanReference = Kinshi,
        // H2200 の名前（別名・別の版の値）
        /// <summary>参照権限のない部門が設定されている</summary>
        Trampled = Kinshi,

        // H4400 の名前（別名・別の版の値）
        /// <summary>参照を禁止している（Kinshi の別名）</summary>
        RefLock = Kinshi,
        // H5300 の名前（別名・別の版の値）：参照権限のない部門
        参照権限なし = Kinshi,
        Permission = Kinshi,

        // H4500 の名前（別名・別の版の値）：参照権限のない部門が設定されている
        InvisibleBumon = Kinshi,

        // H4600 の名前（別名・別の版の値）：参照権限のない部門が設定されている
        BumonRefLock = Kinshi,

        // S7300 の名前（別名・別の版の値）：参照権限のない部門が設定されている
        暗黙アクセス参照不可 = Kinshi,
    }
}
