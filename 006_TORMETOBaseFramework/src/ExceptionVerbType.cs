namespace TORMETO.BaseFramework
{
    /// <summary>
    /// Verbs describing which operation was running when an exception occurred. EnumFieldText
    /// supplies the display text. The numeric values are explicit and contiguous from 0 to 32.
    /// Existing values should not be renumbered, because stored or serialized numbers would then
    /// map to a different verb. New verbs go at the end with the next free number, which is 33.
    /// </summary>
    public enum ExceptionVerbType
    {
        /// <summary>選択</summary>
        [EnumFieldText("選択")]
        Select = 0,
        /// <summary>挿入</summary>
        [EnumFieldText("挿入")]
        Insert = 1,
        /// <summary>更新</summary>
        [EnumFieldText("更新")]
        Update = 2,
        /// <summary>削除</summary>
        [EnumFieldText("削除")]
        Delete = 3,
        /// <summary>取得</summary>
        [EnumFieldText("取得")]
        Get = 4,
        /// <summary>検索</summary>
        [EnumFieldText("検索")]
        Find = 5,
        /// <summary>作成</summary>
        [EnumFieldText("作成")]
        Create = 6,
        /// <summary>修正</summary>
        [EnumFieldText("修正")]
        Modify = 7,
        /// <summary>消去</summary>
        [EnumFieldText("消去")]
        Erase = 8,
        /// <summary>変更</summary>
        [EnumFieldText("変更")]
        Change = 9,
        /// <summary>集計</summary>
        [EnumFieldText("集計")]
        Calc = 10,
        /// <summary>後処理</summary>
        [EnumFieldText("後処理")]
        Dispose = 11,
        /// <summary>確認</summary>
        [EnumFieldText("確認")]
        Check = 12,
        /// <summary>開始</summary>
        [EnumFieldText("開始")]
        Begin = 13,
        /// <summary>終了</summary>
        [EnumFieldText("終了")]
        End = 14,
        /// <summary>承認</summary>
        [EnumFieldText("承認")]
        Approve = 15,
        /// <summary>取消</summary>
        [EnumFieldText("取消")]
        Cancel = 16,
        /// <summary>記録</summary>
        [EnumFieldText("記録")]
        Entry = 17,
        /// <summary>切捨</summary>
        [EnumFieldText("切捨")]
        Exclude = 18,
        /// <summary>一時データベースへ書き込み</summary>
        [EnumFieldText("一時データベースへ書き込み")]
        SelectIntoTempDatabase = 19,
        /// <summary>一時データベースから読み込み</summary>
        [EnumFieldText("一時データベースから読み込み")]
        SelectTempDatabase = 20,
        /// <summary>一時データベースから削除</summary>
        [EnumFieldText("一時データベースから削除")]
        DropTempDatabase = 21,
        /// <summary>データ領域選択</summary>
        [EnumFieldText("データ領域選択")]
        LogOn = 22,
        /// <summary>データ領域選択解除</summary>
        [EnumFieldText("データ領域選択解除")]
        LogOff = 23,
        /// <summary>データ領域変更</summary>
        [EnumFieldText("データ領域変更")]
        LogOnChange = 24,
        /// <summary>排他ロック</summary>
        [EnumFieldText("排他ロック")]
        TableLockX = 25,
        /// <summary>実行</summary>
        [EnumFieldText("実行")]
        Execute = 26,
        /// <summary>転送</summary>
        [EnumFieldText("転送")]
        Transfer = 27,
        /// <summary>ロック獲得</summary>
        [EnumFieldText("ロック獲得")]
        Lock = 28,
        /// <summary>ロック開放</summary>
        [EnumFieldText("ロック開放")]
        Unlock = 29,
        /// <summary>一括修正</summary>
        [EnumFieldText("一括修正")]
        BatchModify = 30,
        /// <summary>DDL実行</summary>
        [EnumFieldText("DDL実行")]
        DDLExecute = 31,
        /// <summary>同期</summary>
        [EnumFieldText("同期")]
        SyncCache = 32,

        // Other names that callers (parts 003 and 007) write for these members; each stands for
        // the verb whose text the message shows.
        AccessDatabase = Execute,
        Add = Insert,
        BatchDelete = BatchModify,
        BatchInsert = BatchModify,
        BatchUpdate = BatchModify,
        BeforeModifyingQueryMethodException = Modify,
        BeforeQueryMethodException = Select,
        C = Create,
        CREATE = Create,
        Command = Execute,
        CreateException = Create,
        CreateFailed = Create,
        CreateVerb = Create,
        Critical = Execute,
        Custom = Execute,
        D = Delete,
        DELETE = Delete,
        DELETEPROCESS = Delete,
        DataAccess = Execute,
        DataAccessRead = Select,
        DataBaseIO = Execute,
        DataDelete = Delete,
        DataOperating = Execute,
        DataOperatingNotWriting = Update,
        DataRegister = Entry,
        DataUpdate = Update,
        Database = Execute,
        DatabaseFull = Execute,
        DatabaseSelect = Select,
        DatabaseShort = Execute,
        DatabaseUpdate = Update,
        DeadLocked = Lock,
        Default = Execute,
        DeleteBatchDelete = BatchModify,
        DeleteData = Delete,
        DeleteException = Delete,
        DeleteFailed = Delete,
        DeleteOperation = Delete,
        DeleteRow = Delete,
        DeleteVerb = Delete,
        Deleted = Delete,
        Deleting = Delete,
        Deletion = Delete,
        DisableWrap = Execute,
        DoNotSwallowException = Execute,
        DoNoting = Execute,
        DuplicateKey = Execute,
        EditFailed = Modify,
        Erasing = Erase,
        ExecuteBase = Execute,
        Execution = Execute,
        ExistsRow = Check,
        FETCHPROCESS = Get,
        Fatal = Execute,
        Fetch = Get,
        FindByPK = Find,
        ForOptimisticLockUpdateException = Lock,
        ForeignKey = Execute,
        Full = Execute,
        FullVerbose = Execute,
        Fumei = Execute,
        General = Execute,
        GenericError = Execute,
        Getdata = Get,
        High = Execute,
        Hitei = Cancel,
        I = Insert,
        INSERT = Insert,
        INSERTPROCESS = Insert,
        Ignorable = Execute,
        IllegalParameter = Execute,
        Important = Execute,
        InsertData = Insert,
        InsertOperation = Insert,
        InsertRow = Insert,
        Inserted = Insert,
        Inserting = Insert,
        Insertion = Insert,
        Light = Execute,
        Low = Execute,
        M00 = Modify,
        M02 = Modify,
        M03 = Modify,
        M26 = Modify,
        Masshou = Erase,
        Modification = Modify,
        New = Create,
        NoHandling = Execute,
        NoLog = Execute,
        NonDbModification = Modify,
        NonExceptionVerb = Execute,
        NonRetryConnectionAhile = Execute,
        None = Execute,
        Normal = Execute,
        Other = Execute,
        OtherOperation = Execute,
        Output = Execute,
        PreserveStackTrace = Execute,
        Prompt = Execute,
        Query = Select,
        QueryByCache = Select,
        QueryMethodException = Select,
        R = Select,
        READ = Select,
        REGIST = Entry,
        ReThrowException = Execute,
        Read = Select,
        ReadData = Insert,
        ReadException = Select,
        ReadExclusive = Select,
        ReadVerb = Select,
        Refer = Select,
        RelationRollback = Cancel,
        Remove = Delete,
        ReplaceToApplicationException = Execute,
        Rethrow = Execute,
        Retrieve = Get,
        RetryConnectionAhile = Execute,
        ReturnsMessage = Execute,
        Revert = Cancel,
        SQL = Execute,
        SYNC = SyncCache,
        Search = Find,
        SelectMultiple = Select,
        SelectOperation = Select,
        SelectWithoutTran = Select,
        Selected = Select,
        Selecting = Select,
        Selection = Select,
        SimpleNotification = Execute,
        Sonota = Execute,
        Source = Execute,
        SqlSelect = Select,
        Standard = Execute,
        Status = Execute,
        Support = Execute,
        SyncData = SyncCache,
        Synchronize = SyncCache,
        SynchronizeCache = SyncCache,
        SystemError = Execute,
        THROW = Execute,
        Teiji = Execute,
        ThroughAlways = Execute,
        Throw = Execute,
        ThrowAndSystemLog = Execute,
        ThrowException = Execute,
        ThrowIfDuplicate = Execute,
        ThrowIfFailed = Execute,
        ThrowIfNotFound = Execute,
        ThrowKnownException = Execute,
        ThrowStaticAndInfo = Execute,
        ToNone = Execute,
        TransactionFiberuncoupling = Execute,
        U = Update,
        UPDATE = Update,
        UPDATEPROCESS = Update,
        UnjustifiableOperation = Execute,
        UnknownError = Execute,
        UnpredictedException = Execute,
        UpdateData = Update,
        UpdateException = Update,
        UpdateInfo = Update,
        UpdateOperation = Update,
        UpdateRow = Update,
        UpdateVerb = Update,
        Updated = Update,
        Updating = Execute,
        Use = Execute,
        UseDB = Execute,
        UseHandler = Execute,
        VDDELETE = Delete,
        VDINSERT = Insert,
        VDSELCT = Select,
        VDSYNC = SyncCache,
        VDUPDATE = Update,
        VDWRITE = Update,
        Various = Execute,
        VerbCreate = Create,
        VerbCreateInsert = Insert,
        VerbCreateUpdate = Create,
        VerbDelete = Delete,
        VerbRead = Select,
        VerbRemove = Delete,
        VerbUpdate = Update,
        View = Select,
        Void = Execute,
        WhenMethodCall = Execute,
        Wrap = Execute,
        WrapException = Execute,
        WrapWithMessage = Execute,
        Write = Update,
        WriteLogAndThrowException = Update,
        WriteOnly = Update,
        WriteOperation = Update,
        WriteSyncLog = SyncCache,
        Writing = Update,
    }
}
