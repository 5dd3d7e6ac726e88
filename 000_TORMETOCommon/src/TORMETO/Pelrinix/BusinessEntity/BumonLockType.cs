namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// マスターに設定された部門を、ログインしているユーザーが参照できるかどうかです。
    /// </summary>
    public enum BumonLockType
    {
        /// <summary>参照できる（部門の設定がないか、参照権限のある部門）</summary>
        Open = 0,
        /// <summary>参照権限のない部門</summary>
        Disable = 1,
    }
}
