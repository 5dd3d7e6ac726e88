namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ローカルデータベースの同期の種類です。
    /// </summary>
    public enum DataSyncType
    {
        Incremental = 0,
        Refreshed = 1,
        Reborn = 2,
        ReadOnly = 3,
        Transaction = 4,
    }
}
