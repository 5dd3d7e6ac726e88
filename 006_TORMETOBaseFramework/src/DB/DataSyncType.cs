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
        // Names the accounting DA classes give the one type they use both for their gateways' writes (logged per table) and for Synchronize.
        Receive = Refreshed,
        DirectWithLocal = Refreshed,
        DataAccess = Refreshed,
        Cache = Refreshed,
        All = Refreshed,
        Primary = Refreshed,
        EntryHeaderA = Refreshed,
        Download = Refreshed,
        AllRecord = Refreshed,
        TypeB = Refreshed,
        Refresh = Refreshed,
        PermaByCache = Refreshed,
        None = Refreshed,
        Master = Refreshed,
        CrudLog = Refreshed,
        Comp = Refreshed,
        GeneralMaster = Refreshed,
        Batch = Refreshed,
        AppFull = Refreshed,
        Server = Refreshed,
        Manual = Refreshed,
        Full = Refreshed,
        Normal = Refreshed,
        FullOnlyIfColdRemake = Refreshed,
        Auto = Refreshed,
        AllTableDelIns = Refreshed,
        AllData = Refreshed,
    }
}
