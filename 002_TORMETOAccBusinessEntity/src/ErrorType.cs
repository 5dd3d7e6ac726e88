namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// エラー種別（SystemFramework.BLL以下のEntityException＜エラーコード＞）
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// コードユニークエラー
        /// </summary>
        CodeUnique = 0,

        /// <summary>
        /// ロックエラー
        /// </summary>
        Lock = 1,

        /// <summary>
        /// 存在エラー
        /// </summary>
        Exist = 2,

        /// <summary>
        /// 更新件数エラー
        /// </summary>
        NotUpdate = 3,

        /// <summary>
        /// 参照制限エラー
        /// </summary>
        RefBy = 4,

        /// <summary>
        /// 参照制限エラー（参照先）
        /// </summary>
        RefTo = 5,

        /// <summary>
        /// コードユニークエラー（拡張）
        /// </summary>
        ExCodeUnique = 6,

        /// <summary>
        /// 名称ユニークエラー
        /// </summary>
        NameUnique = 7,

        /// <summary>
        /// IDユニークエラー
        /// </summary>
        IdUnique = 8,

        /// <summary>
        /// マスタロックエラー
        /// </summary>
        MasterLock = 9,

        /// <summary>
        /// マスタロックエラー（参照先）
        /// </summary>
        RefMasterLock = 10,

        /// <summary>
        /// 部門管理モードエラー
        /// </summary>
        BuManageMode = 11,

        /// <summary>
        /// 削除済みエリアユーザエラー
        /// </summary>
        DeletedAreaUser = 12,

        /// <summary>
        /// 廃止済み集計パターンエラー
        /// </summary>
        DeletedCalculatePattern = 13,

        /// <summary>
        /// Kept between 13 and 15 with no description; the number must not be reused.
        /// </summary>
        ChainCompTerm = 14,

        /// <summary>
        /// 総合データエリア存在エラー
        /// </summary>
        ExistsDataArea = 15,

        /// <summary>
        /// エリアユーザエラー
        /// </summary>
        NotAreaUser = 16,

        /// <summary>
        /// グループ会社集計コードエラー
        /// </summary>
        CompanyChainId = 17,

        /// <summary>
        /// 主管設定エラー
        /// </summary>
        NotChief = 18,

        /// <summary>
        /// データエリアステータスエラー
        /// </summary>
        DataAreaStatus = 19,

        /// <summary>
        /// データバージョンエラー（マイグレーションエラー）
        /// </summary>
        OldVersion = 20,

        /// <summary>
        /// ロックエラー2(他ログオン)
        /// </summary>
        Locked = 21,

        /// <summary>
        /// グループ管理モード設定エラー
        /// </summary>
        MgrGroupManageMode = 22,

        /// <summary>
        /// 科目ID連携エラー
        /// </summary>
        InvalidKmkId = 23,

        /// <summary>
        /// 共通補助設定エラー
        /// </summary>
        CommonHojo = 24,

        /// <summary>
        /// 整合性エラー
        /// </summary>
        Consistency = 25,//決算数値変換

        /// <summary>
        /// 副科目IDエラー
        /// </summary>
        Unsetting = 26,//決算数値変換

        /// <summary>
        /// 紐付け科目エラー
        /// </summary>
        ConnectionKmk = 27,

        /// <summary>
        /// 締日エラー
        /// </summary>
        JournalLockDate = 28,

        /// <summary>
        /// 未使用科目エラー
        /// </summary>
        UnusedKmk = 29,

        /// <summary>
        /// 仕訳データ存在エラー
        /// </summary>
        ExistsJournalData = 30,

        /// <summary>
        /// 他ユーザーログオンエラー
        /// </summary>
        OtherUserLogOn = 31,

        /// <summary>
        /// 他ユーザーログオンエラー（共有フォルダー使用中に仕訳伝票処理を行い、エラー発生した場合）
        /// </summary>
        OtherUserLogOn2 = 32,

        /// <summary>
        /// コード桁数エラー
        /// </summary>
        CodeLength = 33,

        /// <summary>
        /// 一時ファイル書き出しエラー
        /// </summary>
        WriteTempFile = 34,

        /// <summary>
        /// 一時ファイル読み込みエラー
        /// </summary>
        ReadTempFile = 35,

        /// <summary>
        /// マスタロックエラー（連携科目更新）
        /// </summary>
        RefMasterLockUpdateArea = 36,

        /// <summary>
        /// 入力締日エラー
        /// </summary>
        JournalDateRestriction = 37,

        /// <summary>
        /// 予実管理エラー（退避）
        /// </summary>
        InvalidRemBudgetManagement = 38,

        /// <summary>
        /// 予実管理エラー（補助）
        /// </summary>
        InvalidHojoBudgetManagement = 39,

        /// <summary>
        /// ラベルエラー
        /// </summary>
        LockLabelAndInTranName = 40,

        /// <summary>
        /// 参照期間内使用科目エラー
        /// </summary>
        ExistsKmk = 41,

        /// <summary>
        /// 税区分エラー
        /// </summary>
        TaxClass = 42,

        /// <summary>
        /// 親科目エラー
        /// </summary>
        KmkHasHojo = 43,

        /// <summary>
        /// マスタロックエラー（全社）
        /// </summary>
        RefMasterLockCorporation = 44,

        /// <summary>
        /// マスタロックエラー（部門）
        /// </summary>
        RefMasterLockBu = 45,

        /// <summary>
        /// 記文詳細データ存在エラー
        /// </summary>
        NotExistsInputSlip = 46,

        /// <summary>
        /// 記文ヘッダ存在エラー
        /// </summary>
        NotExistsInputSlipDetail = 47,

        /// <summary>
        /// Each code is an explicit number, so insert no value and renumber none when adding new
        /// codes.
        /// </summary>
        NotValidFileUrl = 48,

        /// <summary>
        /// 未知のDB例外（一意制約違反・チェック制約違反）
        /// </summary>
        UnknownDBConstraints = 49,

        /// <summary>
        /// 入力項目変更エラー
        /// </summary>
        ChangeItem = 50,

        /// <summary>
        /// Delete state error; the value fixes the code reported for this case.
        /// </summary>
        DeleteState = 51,

        /// <summary>
        /// 権限エラー
        /// </summary>
        UnAuthority = 52,

        /// <summary>
        /// 権限レベルエラー
        /// </summary>
        LowLevelAuthority = 53,

        /// <summary>
        /// 科目属性－ＰＬエラー
        /// </summary>
        KmkAttributePL = 54,

        /// <summary>
        /// 削除エラー（スペシャルショクチ項目）
        /// </summary>
        DeleteItem = 55,

        /// <summary>
        /// 参照変更エラー
        /// </summary>
        RefChanged = 56,

        /// <summary>
        /// 変更済み集計パターンエラー
        /// </summary>
        ModifiedCalculatePattern = 57,

        /// <summary>
        /// 削除管理者エラー
        /// </summary>
        DeleteAdministrator = 58,

        /// <summary>
        /// LogOnエラー
        /// </summary>
        LogOn = 59,

        /// <summary>
        /// データベース使用中エラー
        /// </summary>
        DBUsed = 60,

        /// <summary>
        /// 間違い追加エラー
        /// </summary>
        WrongAdd = 61,

        /// <summary>
        /// バージョンアップ後の場合エラー
        /// </summary>
        UsedProductionCost = 62,

        /// <summary>
        /// Counterpart of UsedProductionCost, holding the next code number.
        /// </summary>
        UnusedProductionCost = 63,


        /// <summary>
        /// 口座区分／口座番号の一意制約エラー
        /// </summary>
        BankBranchIdAccountKindAccountNumberUnique = 64,


        /// <summary>
        /// 内部取引内訳科目の補助科目の一意制約エラー
        /// </summary>
        BankTransferHojoUnionId = 65,


        /// <summary>
        /// （記文詳細）間違い訂正で循環参照エラー
        /// </summary>
        CircularReference = 66,


        /// <summary>
        /// Codes from here on carry no summary; the member name is the only description.
        /// </summary>
        JournalNumberUnique = 67,

        /// <summary>
        /// Numbers stay dense and ascending; a new code takes the next unused value after
        /// Exception.
        /// </summary>
        DataVersion = 68,

        ExemptEnterprises = 69,

        LedgerTypeAndKmk = 70,


        /// <summary>
        /// Blank lines between members carry no meaning; only the numeric value identifies the
        /// code.
        /// </summary>
        DisagreementHojoUnionId = 71,

        RegisteredBankTransfer = 72,

        ChangeCodeLengthCommonHojo = 73,

        ChangeKmkAttribute = 74,
        TransferNotAddKmkAttribute = 75,
        TransferNotChangeKmkAttribute = 76,

        /// <summary>
        /// Codes 77 to 90 follow in order with no gaps.
        /// </summary>
        UnspecifiedLockId = 77,

        SetReferenceMasterLock = 78,

        ExistsUnappliedTaxData = 79,

        UnspecifiedKmkId = 80,

        UnspecifiedInputSlipData = 81,

        UsedAreaUser = 82,

        Unused = 83,

        ChangeDecimalPlaces = 84,

        DuplicateKmkAttribute = 85,

        KmkWindLockUnique = 86,

        SameTransferSourceAndDestination = 87,

        NotExistTransferHojo = 88,

        RelationalKmkReference = 89,

        ChildKmk = 90,

        /// <summary> 脚注科目が固有</summary>
        FootNotesUnique = 91,

        /// <summary> 予算固有</summary>
        BudgetUnique = 92,

        /// <summary> 予算権限</summary>
        BudgetAuthority = 93,

        /// <summary> 予算管理の連携先使用科目エラー </summary>
        RelationalTargetList = 94,

        /// <summary> 予算補助経理部門エラー</summary> 
        BEHojoOrg = 95,

        /// <summary> 予算権限エラー </summary>
        BudgetUnAuthority = 96,

        /// <summary> 予算細目細節月科目が存在 </summary>
        BudgetItemizeItemMonth = 97,

        /// <summary> 予算細目科目 </summary>
        NotExistItemizeItem = 98,

        /// <summary> 予算細目科目存在 </summary>
        BudgetItemizeItemMoney = 99,

        /// <summary> 予算細目科目への転記元金額 </summary>
        NotExistBudgetSorce = 100,

        /// <summary> 予算日付チェックエラー </summary>
        BudgeDate = 101,

        /// <summary> 上司か部下チェック </summary>
        ApprovalRankCompare = 102,

        /// <summary> 事前集計日付 </summary>
        CollectionBudgetDate = 103,

        /// <summary> 期首残高確定時の区分科目存在チェック </summary>
        BeginningBalanceKmkGroupLevel = 104,

        /// <summary> 予算数値反映時のエラー。存在チェックエラー等。 </summary>
        BudgetReflectMoney = 105,
        /// <summary>
        /// BudgetCopy and BudgetKmk sit between 105 and 108 and need their values kept.
        /// </summary>
        BudgetCopy = 106,
        BudgetKmk = 107,

        /// <summary> 財・活仕訳登録時の重複チェック </summary>
        BusinessAnalysisElementEntryDuplicate = 108,
        /// <summary> 財・活仕訳変更時の参照エラー </summary>
        BusinessAnalysisElementEntryRefTo_Update = 109,
        /// <summary> 財・活仕訳削除時の参照エラー </summary>
        BusinessAnalysisElementEntryRefTo_Erase = 110,

        /// <summary> 原本の予算に反映エラー </summary>
        MoveToMasterBudget = 111,

        /// <summary> 脚注科目が存在 </summary>
        FootNotesExist = 112,

        /// <summary> 伺書番号ユニーク </summary>
        UkagaiNumberUnique = 113,

        /// <summary> 転記済み変更エラー </summary>
        ModifyTransferredUkagai = 114,

        /// <summary> 転記済み削除エラー </summary>
        DeleteTransferredUkagai = 115,

        /// <summary> 伺書項目存在 </summary>
        UkagaiItem = 116,

        /// <summary> 伺書への入力日付チェック </summary>
        InputUkagaiDate = 117,

        /// <summary> 棚卸資産科目のユニークチェック </summary>
        UniqueInventoryEdit = 118,

        /// <summary> マスタ追加数制限 </summary>
        MasterCountLimit = 119,

        /// <summary> 配賦仮受科目 が未設定エラー </summary>
        UnspecifiedAllocationTempKmk = 120,

        /// <summary>資金計画書科目存在エラー(積立金設定用)</summary>
        NotExistShikinKmk = 121,

        /// <summary>区分科目以外変更エラー</summary>
        ModifyKmkGroupLevel = 122,

        /// <summary>指定の部門エントリが存在しないエラー</summary>
        NotExistBuEntry = 123,

        /// <summary>集計パターン詳細のユニークチェック</summary>
        UniqueMgrBuGroupBuId = 124,

        /// <summary>科目／区分コードの一意制約エラー</summary>
        UniqueKmkHojoIdItemCode = 125,

        /// <summary>承認済み仕訳エラー</summary>
        ApprovedJournal = 126,

        /// <summary>過去残高部門集計種別エラー。</summary>
        WamBuGroupBuType = 127,

        /// <summary>例外エラー</summary>
        Exception = 128,
        /// <summary>他のユーザーによって削除されている（存在しない）</summary>
        HasBeenDeleted = Exist,
        /// <summary>他のユーザーによって変更されている（更新できない）</summary>
        HasBeenEdit = NotUpdate,
        // 他の版の名前
        DataConsistency = HasBeenDeleted,
        // 他の版の名前
        BusinessAlert = HasBeenDeleted,
        // 他の版の名前
        FailedToAcquire = HasBeenDeleted,
        // 他の版の名前 (A160)
        Exclusive = Lock,
        // 他の版の名前 (N310/N810)
        Closed = 129, Logic = 130, CacheSize = 131,
        // 別の版の名前（A210）
        UniqueError = CodeUnique,
        SoftExclusiveErrorWithMessage = Lock,
        Normal = 132,
        // N810 の名前（別名・別の版の値）
        UnMatch = 2000,
        Find = 2001,
        // N210 の名前（別名・別の版の値）
        UpdateConflict = NotUpdate, NoRecord = NotExistsInputSlip,
        // A280 の名前（別名・別の版の値）
        /// <summary>エラー（処理できない）</summary>
        Error = 4000,
        /// <summary>警告（確かめて続けられる）</summary>
        Alert = 4001,
        // A270 の名前（別名・別の版の値）
        Business = 4002,
    }
}
