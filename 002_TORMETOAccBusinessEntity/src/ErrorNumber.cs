/*
 * Defines the error codes shared by accounting and business code as three-digit string constants
 * on one struct, and callers refer to them by name, such as ErrorNumber.Lock. The codes fall into
 * numeric bands: 0xx for uniqueness, lock and reference conflicts, 3xx for structure, consistency
 * and file errors, 499 for an unexpected database constraint, 5xx and 614 for state, permission
 * and feature-specific rules, and 900 for an unexpected exception. Because every member is a
 * const, its value is copied into each caller when that caller is compiled, so changing a value
 * only reaches callers that are rebuilt. Some values are assigned to more than one name, so a code
 * string alone cannot always tell those names apart. The struct holds no instance data, and its
 * equality members and operators pass everything through to the System.ValueType implementation.
 */
using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 会計・業務共通のエラーNoをまとめた構造体
    /// </summary>
    public struct ErrorNumber
    {
        // 001 一意制約違反(同一コードチェック)
        public const string CodeUnique = "001";
        // 002 ロックされているデータの更新・削除
        public const string Lock = "002";
        // 003 存在するデータの追加
        public const string Exist = "003";
        // 004 更新・削除対象データが存在しない
        public const string NotUpdate = "004";
        // 005 被参照データが存在する削除
        public const string RefBy = "005";
        // 007 参照先データが存在しない更新・保存
        public const string RefTo = "007";
        // 008 会計拡張コードの一意制約違反
        public const string ExCodeUnique = "008";
        // 009 名称の一意制約違反（企業DB）
        public const string NameUnique = "009";
        // 010 ID情報の一意制約違反
        public const string IdUnique = "010";
        // 011 ロックされているため操作(更新・削除)不可
        public const string MasterLock = "011";
        // 012 ロック情報が登録時と異なるので操作(更新・削除)不可
        public const string RefMasterLock = "012";
        // 013  部門の管理方法制約エラー
        public const string BuManageMode = "013";
        // 014 Areaユーザマスタが削除された
        public const string DeletedAreaUser = "014";
        // 015 取引補助グループ/種類が削除された
        public const string DeletedCalculatePattern = "015";
        // 016 連結会社間科目が削除された
        public const string ChainCompTerm = "016";
        // 017 使用中の月次試算表が存在する
        public const string ExistsDataArea = "017";
        // 018 指定したユーザは、連結会社の利用権限を持っていない
        public const string NotAreaUser = "018";
        // 019 連結会社IDの一意制約違反
        public const string CompanyChainId = "019";
        // 020 補助金管理で、本部以外の企業は重複で登録
        public const string NotChief = "020";
        // 021 一括再計算不能エラー
        public const string DataAreaStatus = "021";
        // 022  楽楽会社を使用している旧バージョンの商管１３で登録した企業から企業登録機能を使って新バージョンである商管１４へのインポートできないエラー
        public const string OldVersion = "022";
        // 023 ある項目が他のユーザによりロックされている場合
        public const string Locked = "023";
        // 024 補助金グループ管理方法の制約エラー（区分グループの管理方法よりも厳しくない）
        public const string MgrGroupManageMode = "024";
        // 025 科目IDが不正
        public const string InvalidKmkId = "025";
        // 026 分析パターンの整合性違反
        public const string AnalysisPatternConsistency = "026";
        // 027 商管１２と商管１４の製品区分が違う
        public const string DifferenceProductType = "027";

        // 300 項目編成エラー（共通補助１、共通補助２、共通補助３が重複してもOK）
        public const string CommonHojo = "300";
        // 301 補助科目整合エラー（マスターと各テーブルの該当データが整合していない場合）
        public const string Consistency = "301";
        // 302 未設定エラー
        public const string Unsetting = "302";
        // 303 企業会計科目上下関係エラー（上下関係を作れない科目のエラー）
        public const string ConnectionKmk = "303";
        // 304 仕訳ロック日付エラー（指定日付以前の仕訳はロック状態）
        public const string JournalLockDate = "304";
        // 305 未使用科目
        public const string UnusedKmk = "305";
        // 306 仕訳データが存在する
        public const string ExistsJournalData = "306";
        // 307 他のユーザがログオン中のため処理を行えない(会計ユーザマスタ)
        public const string OtherUserLogOn = "307";
        // 308 他のユーザがログオン中のため処理を行えない（全コンテンツ統一、企業ユーザ、データ連結状況）
        public const string OtherUserLogOn2 = "308";
        // 311 コード長の不一致エラー
        public const string CodeLength = "311";
        // 312 一時ファイル作成エラー
        public const string WriteTempFile = "312";
        // 313 一時ファイル読み込みエラー
        public const string ReadTempFile = "313";
        // 314 データ開始日付と終了日付が不正
        public const string EndDate = "314";
        // 316 ロックされていないデータ更新、削除時に参照元データも更新エラー
        public const string RefMasterLockUpdateArea = "316";
        //319 移動銘柄に残高あり
        public const string NonVanishMoney = "319";
        // 320 仕訳更新時月・日逆転制約違反
        public const string JournalDateRestriction = "320";
        // 321 連動補助項目が削除できない
        public const string InvalidRemBudgetManagement = "321";
        // 322 見出し補助が削除できない
        public const string InvalidHojoBudgetManagement = "322";
        // 323 ラベル名と授受先名が同一のため、転記できない
        public const string LockLabelAndInTranName = "323";
        // 324 選択した出力条件が使用できない
        public const string InvalidOutputType = "324";
        // 325 使用できない授受先の種類
        public const string InvalidInTranType = "325";
        // 326 分析パターン・マスターにより使用されている
        public const string AnalysisPatternMaster = "326";
        // 327 記帳区分名の一意制約違反
        public const string AnalysisPatternNameUnique = "327";

        // 341 科目体系に存在しない科目
        public const string ExistsKmk = "341";
        // 342 課税区分、課税売上割合エラー
        public const string TaxClass = "342";
        // 343 科目に補助科目がある
        public const string KmkHasHojo = "343";
        // 344 参照先が企業ロックのため操作（更新・削除）不可
        public const string RefMasterLockCorporation = "344";
        // 345 参照先が部門ロックのため操作（更新・削除）不可
        public const string RefMasterLockBu = "345";
        // 356 入力伝票が存在しない
        public const string NotExistsInputSlip = "356";
        // 357 入力伝票明細が存在しない
        public const string NotExistsInputSlipDetail = "357";
        // 358 ファイルのダウンロード先URLが不正
        public const string NotValidFileUrl = "358";

        // 499 想定外のデータベース制約違反
        public const string UnknownDBConstraints = "499";
        // 501 会計科目属性の変更に伴う他テーブルの更新,他会計,給与ソフトが会計科目属性を変更
        public const string ChangeItem = "501";
        // 502 状態エラー
        public const string DeleteState = "502";
        // 503 権限エラー
        public const string UnAuthority = "503";
        // 504 権限エラー
        public const string LowLevelAuthority = "504";
        // 505 残高集計用科目かつ集計対象科目の変更
        public const string KmkAttributePL = "505";
        // 506 指定の会計ユーザは使用されているため削除できない
        public const string DeleteItem = "506";
        // 507 更新するレコードが他のユーザにより参照データが更新されている
        public const string RefChanged = "507";
        // 508 設定されている方式のため変更できない
        public const string ModifiedCalculatePattern = "508";
        // 509 ユーザ管理者が登録されていないため追加、更新、削除できない。
        public const string DeleteAdministrator = "509";
        // 510 排他エラー（対象情報を参照した後、ほかのユーザによりログオンされる）
        public const string LogOn = "510";
        // 511 通貨コードの削除
        public const string DBUsed = "511";
        // 513 会計科目属性設定の制約エラー
        public const string WrongAdd = "513";
        // 514 製造原価区分の設定の制約エラー
        public const string UsedProductionCost = "514";
        // 516 銀行支店ID＋預金種目＋口座番号が一意
        public const string BankBranchIdAccountKindAccountNumberUnique = "516";
        // 517 振込補助IDが一意
        public const string BankTransferHojoUnionId = "517";
        // 518 循環参照
        public const string CircularReference = "518";
        // 519 伝票番号が重複
        public const string JournalNumberUnique = "519";
        // 520 データバージョンの絛り込み違反
        public const string DataVersion = "520";
        // 521 科目をINSERT後、PLの形態別科目集計をINSERT出来ないエラー
        public const string ExemptEnterprises = "521";
        // 523 科目と元帳区分の制約エラー
        public const string LedgerTypeAndKmk = "523";
        // 524 一括入力で集計作成した項目の集計IDが一致しないエラー
        public const string DisagreementHojoUnionId = "524";
        // 525 使用中の振込銀行のコードを削除
        public const string RegisteredBankTransfer = "525";
        // 526 共通補助のコード変更
        public const string ChangeCodeLengthCommonHojo = "526";
        // 527 決算整理以外の伝票を決算整理の属性に更新
        public const string ChangeKmkAttribute = "527";
        // 528 振替または一般の伝票を決算整理の属性に複写
        public const string TransferNotAddKmkAttribute = "528";
        /// <summary>
        /// Holds "543", the same string as BudgetAuthority, and it sits among the 52x entries with
        /// no comment of its own. Constants are compared by value, so a check of a returned code
        /// against either name also matches the other. The same sharing happens with
        /// KmkWindLockUnique and SameTransferSourceAndDestination on "538", and with
        /// NotExistTransferHojo and RelationalKmkReference on "539".
        /// </summary>
        public const string TransferNotChangeKmkAttribute = "543";
        // 529 ロックIDが未設定
        public const string UnspecifiedLockId = "529";
        // 530 参照元マスターロック予約データがが存在しない
        public const string SetReferenceMasterLock = "530";
        // 531 未転記消費税を含む伝票の属性を変更
        public const string ExistsUnappliedTaxData = "531";
        // 532 科目IDが未設定
        public const string UnspecifiedKmkId = "532";
        // 533 伝票データが作成されていないデータを指定
        public const string UnspecifiedInputSlipData = "533";
        // 534 使用中の企業連結ユーザを削除
        public const string UsedAreaUser = "534";
        // 535 指定されたデータが未使用
        public const string Unused = "535";
        // 536 消費税計算方式が「端数なし」で小数点以下の桁数を「２」
        public const string ChangeDecimalPlaces = "536";

        // 537 自動割振りで科目のHojoComponentが自動割振り用の科目属性の項目の集計組合せに合致していない
        public const string DuplicateKmkAttribute = "537";

        // 538 科目/補助ｺｰﾄﾞ/HojoComponentでロックIDが一意でない
        public const string KmkWindLockUnique = "538";
        // 538 転記元と転記先に同一の科目IDが設定された
        public const string SameTransferSourceAndDestination = "538";

        // 539 転記先、または転記元で未使用の科目に対して取引先の転記処理が発行された
        public const string NotExistTransferHojo = "539";
        // 539 移動見出しを使用している
        public const string RelationalKmkReference = "539";

        // 540 組み戻しで追加する科目または上位科目を追加して集計できない
        public const string ChildKmk = "540";

        // 541 脚注IDが一意でない
        public const string FootNotesUnique = "541";

        // 542 予算管理で予算一覧を追加
        public const string BudgetUnique = "542";
        // 543 予算管理で科目の形態別集計使用不可に更新不可
        public const string BudgetAuthority = "543";
        // 544 指定した科目等           は、全ての予算                 において予算科目組織として転記先          を使用
        public const string RelationalTargetList = "544";

        // 545 人事給与の部科コード変更
        public const string BEHojoOrg = "545";
        // 546 予算管理権限ユーザーでないユーザが予算一覧の追加処理を実
        public const string BudgetUnAuthority = "546";
        // 547 入力予算明細登録時で、予算内容・内訳コードが未登録時（予算・予算内容・内訳の全ての項目に指定）
        public const string BudgetItemizeItemMonth = "547";
        // 548 入力予算明細登録時で、指定した項目が未登録（実体の無い項目が、別項目で指定）
        public const string NotExistItemizeItem = "548";
        // 549 予算内容・内訳が未登録時（予算合計額と合致しない）
        public const string BudgetItemizeItemMoney = "549";
        // 550 申請項目で未使用の予算資金源が申請伝票内で使用(申請伝票の更新処理)
        public const string NotExistBudgetSorce = "550";
        // 551 予算日付より前の日付で申請処理
        public const string BudgeDate = "551";
        // 552 承認者順の並び順が重複
        public const string ApprovalRankCompare = "552";
        // 553 回収予算開始日付が入力予算開始（終了）日付より前に設定されている
        public const string CollectionBudgetDate = "553";
        // 554 収支科目、資金科目以外の科目が選択
        public const string BeginningBalanceKmkGroupLevel = "554";
        // 555 集約取込時、複写先の回収予算明細の予算反映金額の合算した金額が主伝票の資金源の予算反映金額と合致していない
        public const string BudgetReflectMoney = "555";
        // 文書ID 559_1.5.8.2
        // 556 処理品科目に複写元の科目を設定していたが、複写先にないとき
        public const string BudgetCopy = "556";
        // 557 科目に回収予算の任意設定を有効にしても処理を継続できるが、そのまま開くとエラーとなることを知らせる表示
        public const string BudgetKmk = "557";
        // 558 会計項目エントリ重複エラー
        public const string BusinessAnalysisElementEntryDuplicate = "558";
        // 559 会計項目エントリ更新時、被参照エラー
        public const string BusinessAnalysisElementEntryRefTo_Update = "559";
        // 560 会計項目エントリ削除時、被参照エラー
        public const string BusinessAnalysisElementEntryRefTo_Erase = "560";
        // 561 会計項目エントリ提供データ重複エラー
        public const string BusinessAnalysisEnterDayCareDuplicate = "561";
        // 562 会計項目エントリ提供データ更新時被参照エラー
        public const string BusinessAnalysisEnterDayCareRefTo_Update = "562";
        // 563 会計項目エントリ提供データ削除時被参照エラー
        public const string BusinessAnalysisEnterDayCareRefTo_Erase = "563";
        // 564 企業メニュー
        public const string MoveToMasterBudget = "564";
        // 565 脚注ＩＤが既に使用されているエラー
        public const string FootNotesExist = "565";
        // 566 雑収入番号が一意でない
        public const string UkagaiNumberUnique = "566";
        // 567 雑収入伝票更新エラー
        public const string ModifyTransferredUkagai = "567";
        // 568 雑収入伝票削除エラー
        public const string DeleteTransferredUkagai = "568";
        // 569 雑収入項目エラー
        public const string UkagaiItem = "569";
        // 570 雑収入前の日付を転記した場合にエラー
        public const string InputUkagaiDate = "570";
        // 571 雑収入一括入力での連続性エラー
        public const string UniqueInventoryEdit = "571";
        // 572 奨学生の登録可能件数最大を超えた
        public const string MasterCountLimit = "572";
        // 573 補助金一時科目ＩＤが未設定
        public const string UnspecifiedAllocationTempKmk = "573";
        // 574 使用不可の科目（補助金の歳出科目に指定するユーザ独自科目）
        public const string NotExistShikinKmk = "574";
        // 575 科目の集計階層の下げようとしたときに、科目に親科目があるかをチェック
        public const string ModifyKmkGroupLevel = "575";
        // 576 指定した任意転記先（部門）で、任意転記元（部門）で部門間仕訳が無いため転記処理ができない
        public const string NotExistBuEntry = "576";
        // 577　管理部門ユーザ対象部門区分の重複エラー
        public const string UniqueMgrBuGroupBuIdType = "577";
        // 578 部、科、項コードで重複があるエラー
        public const string UniqueKmkHojoIdItemCode = "578";
        // 579 社会保険手続き連携にエラーが発生した場合
        public const string ExternalApiError = "579";
        // 580 承認済みの伝票が存在するエラー
        public const string ApprovedJournal = "580";
        // 614 アクセストークンの作成が行えないエラー
        public const string PublicAPIExclusiveProcess = "614";

        // 900 想定外の例外
        public const string Exception = "900";


        /// <summary>
        /// 判定処理
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <returns>判定結果</returns>
        public override bool Equals(object obj)
        {
            // Passes the call to ValueType.Equals, which returns false when obj is null or is not
            // a boxed ErrorNumber. For a boxed ErrorNumber it compares the instance fields. The
            // struct declares none, because const members are static and take no part in the
            // comparison, so any two ErrorNumber values compare equal. For example, Equals(new
            // ErrorNumber()) gives true, while Equals("001") gives false because a string is not
            // an ErrorNumber. Callers that need to match a code should compare the string
            // constants themselves, not ErrorNumber instances.
            return base.Equals(obj);
        }

        /// <summary>
        /// ハッシュ計算処理
        /// </summary>
        /// <returns>ハッシュ計算結果</returns>
        public override int GetHashCode()
        {
            // Passes the call to ValueType.GetHashCode, which keeps hashing in step with the
            // Equals override above. The rule kept is that two values Equals calls equal must hash
            // the same. Since every ErrorNumber compares equal, all instances are expected to
            // produce one shared hash code. Replacing only one of Equals or GetHashCode with
            // custom logic would break that rule for dictionaries and hash sets keyed by
            // ErrorNumber.
            return base.GetHashCode();
        }

        /// <summary>
        /// 等号演算子
        /// </summary>
        /// <param name="error1">判定対象１</param>
        /// <param name="error2">判定対象２</param>
        /// <returns>判定結果</returns>
        public static bool operator ==(ErrorNumber error1, ErrorNumber error2)
        {
            // Boxes error2 and calls the Equals override on error1, so it follows the same
            // field-by-field ValueType comparison. With no instance fields declared, this operator
            // returns true for every pair of ErrorNumber values, including two default instances.
            // It compares struct instances, not the code strings, so it cannot tell "001" from
            // "002". Adding an instance field would change this result for every caller that uses
            // the operator.
            return error1.Equals(error2);
        }

        /// <summary>
        /// 不等号演算子
        /// </summary>
        /// <param name="error1">判定対象１</param>
        /// <param name="error2">判定対象２</param>
        /// <returns>判定結果</returns>
        public static bool operator !=(ErrorNumber error1, ErrorNumber error2)
        {
            // Defined as the exact negation of Equals, so == and != can never both be true for the
            // same pair. As the struct stands, the shared field-less comparison makes this
            // operator return false for every pair of ErrorNumber values.
            return (error1.Equals(error2) == false);
        }
    }
}
