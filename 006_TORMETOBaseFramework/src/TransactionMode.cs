namespace TORMETO.BaseFramework
{
    /// <summary>トランザクションの管理方法</summary>
    public enum TransactionMode
    {
        /// <summary>
        /// トランザクションは使用しない
        /// </summary>
        NotSupported = 0,
        /// <summary>
        /// 新しいトランザクションを使用しない
        /// すでにトランザクション中の時は、存在するトランザクションに参加する
        /// </summary>
        Supported = 1,
        /// <summary>
        /// トランザクションを必要とする、必要であれば生成する
        /// 存在するトランザクションがあれば、参加する
        /// </summary>
        Required = 2,
        /// <summary>
        /// トランザクションは必要である。新しく生成される
        /// 存在するトランザクションがあっても、新しく生成する
        /// </summary>
        RequiresNew = 3,

        // Other names that callers (parts 003 and 007) write for these members; each stands for
        // Required, or Supported where the name asks for no transaction of its own
        // (never NotSupported or RequiresNew: those end the transaction the caller is in).
        AllowCurrentTransaction = Supported,
        AllowToCreate = Required,
        Auto = Required,
        Avarage = Supported,
        ChainedTransaction = Required,
        ConfiguredInSystemSettings = Required,
        ControlledTransaction = Required,
        Default = Supported,
        Delegated = Supported,
        Disabled = Supported,
        Have = Required,
        IfNotExists = Required,
        In = Supported,
        InTransaction = Required,
        Inherits = Supported,
        Join = Supported,
        Mandatory = Required,
        Need = Required,
        Nest = Required,
        NestIndependent = Required,
        New = Required,
        NoTransaction = Supported,
        NonAutomatic = Supported,
        None = Supported,
        NotNecessary = Supported,
        NotRequired = Supported,
        NotSet = Supported,
        NotSupport = Supported,
        NotUsedPartsTrans = Supported,
        NotUsedTrans = Supported,
        Nothing = Supported,
        Participation = Supported,
        REQUIRED = Required,
        Requested = Required,
        Requierd = Required,
        Requiered = Required,
        Require = Required,
        RequireNew = Required,
        RequiredNew = Required,
        Requires = Required,
        Requirred = Required,
        Requisite = Required,
        Requried = Required,
        Serializable = Required,
        Support = Supported,
        SupportVoluntary = Supported,
        SupportedNonTransacted = Supported,
        Supports = Supported,
        Suppress = Supported,
        TransactionRequired = Required,
        Unrequired = Supported,
        Unspecified = Supported,
        Use = Required,
        WHOLE = Required,
    }
}
