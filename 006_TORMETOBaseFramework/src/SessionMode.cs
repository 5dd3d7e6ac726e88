namespace TORMETO.BaseFramework
{
    /// <summary>
    /// セッションモード
    /// </summary>
    public enum SessionMode
    {
        /// <summary>
        /// 完全自動制御
        /// </summary>
        FullAuto = 0,
        /// <summary>
        /// TransSupport属性が指定されていないパターンだけ
        /// BPContext で制御する。
        /// </summary>
        SemiAuto = 1,
        /// <summary>
        /// 自動制御を行わない
        /// </summary>
        Manual = 2,

        // Other names that callers (parts 003 and 007) write for these members; each stands for
        // FullAuto.
        AcceptedInnerContext = FullAuto,
        ActiveBroker = FullAuto,
        Any = FullAuto,
        Auto = FullAuto,
        AutoCommit = FullAuto,
        AvantiServiceDefault = FullAuto,
        Avarage = FullAuto,
        CheckSessionKey = FullAuto,
        Collaborate = FullAuto,
        ConsumeSession = FullAuto,
        Control = FullAuto,
        Current = FullAuto,
        DBLogical = FullAuto,
        Default = FullAuto,
        Deny = FullAuto,
        Depend = FullAuto,
        Disable = FullAuto,
        DoNotJoinSession = FullAuto,
        Free = FullAuto,
        IgnoreContext = FullAuto,
        Ignored = FullAuto,
        InSession = FullAuto,
        InTransaction = FullAuto,
        Inactive = FullAuto,
        ManualSetting = FullAuto,
        MustRequireNew = FullAuto,
        MustUse = FullAuto,
        Never = FullAuto,
        NoCreate = FullAuto,
        NoCurrentSession = FullAuto,
        NoSession = FullAuto,
        NoSupport = FullAuto,
        NoWorkerDispose = FullAuto,
        None = FullAuto,
        Normal = FullAuto,
        NotActivate = FullAuto,
        NotControlled = FullAuto,
        NotCreateSession = FullAuto,
        NotNecessary = FullAuto,
        NotRequired = FullAuto,
        NotSet = FullAuto,
        NotSupport = FullAuto,
        NotSupported = FullAuto,
        NotUse = FullAuto,
        NotUsed = FullAuto,
        NotUsedSession = FullAuto,
        Nothing = FullAuto,
        Notuse = FullAuto,
        Off = FullAuto,
        PerExecution = FullAuto,
        QueueOrPassThrough = FullAuto,
        ReadOnly = FullAuto,
        ReadWrite = FullAuto,
        Receive = FullAuto,
        Requiered = FullAuto,
        Require = FullAuto,
        RequireNone = FullAuto,
        Required = FullAuto,
        Requires = FullAuto,
        STATELESS = FullAuto,
        Server = FullAuto,
        Session = FullAuto,
        Shared = FullAuto,
        Stateless = FullAuto,
        Supported = FullAuto,
        Suppress = FullAuto,
        TargetComp = FullAuto,
        Transaction = FullAuto,
        Unnecessary = FullAuto,
        Unspecified = FullAuto,
        Unused = FullAuto,
        Use = FullAuto,
        Validate = FullAuto,
        WithoutSession = FullAuto,
    }
}
