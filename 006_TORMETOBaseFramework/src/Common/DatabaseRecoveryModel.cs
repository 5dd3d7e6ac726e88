namespace TORMETO.BaseFramework
{
    /// <summary>
    /// SQL Server のデータベースの復旧モデルです。
    /// </summary>
    public enum DatabaseRecoveryModel
    {
        Simple = 0,
        Full = 1,
        BulkLogged = 2,
    }
}
