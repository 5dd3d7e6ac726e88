namespace TORMETO.BaseFramework
{
    /// <summary>
    /// サーバーのレイヤータイプを表す。
    /// </summary>
    public enum ServerLayerType
    {
        /// <summary>
        /// ビジネスプロセス
        /// </summary>
        BusinessProcess,
        /// <summary>
        /// ビジネスコンポーネント
        /// </summary>
        BusinessComponent,
        /// <summary>
        /// データアクセス
        /// </summary>
        DataAccess,
        /// <summary>
        /// データベース
        /// </summary>
        Database,

        // Other names that the DA classes of part 003 write for these members; each stands for the
        // layer the class is in (data access, or business component for the Business* names).
        AccLayer = DataAccess,
        AccessLayer = DataAccess,
        Application = DataAccess,
        BUSINESSLAYER = BusinessComponent,
        Business = BusinessComponent,
        BusinessAccess = BusinessComponent,
        BusinessLayer = BusinessComponent,
        BusinessLogic = BusinessComponent,
        DA = DataAccess,
        DAO = DataAccess,
        DATA = DataAccess,
        Da = DataAccess,
        Data = DataAccess,
        DataAccessLayer = DataAccess,
        DataAccessObject = DataAccess,
        DataAccessRemote = DataAccess,
        DataAccessWrapper = DataAccess,
        DataSource = DataAccess,
        Dataaccess = DataAccess,
        Default = DataAccess,
        Primitive = DataAccess,
        REP = DataAccess,
        RemoteObject = DataAccess,
        Server = DataAccess,
        Service = DataAccess,
        TORMETO_LOGIC = DataAccess,
        Unsettled = DataAccess,
        UseCaseModel = DataAccess,

        // The client window layer, and the short name of the business process layer (part 006).
        Backend = BusinessComponent,
        BusinessLogicLayer = BusinessComponent,
        Window = 4,
        BP = BusinessProcess,
    }
}
