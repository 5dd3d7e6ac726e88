namespace TORMETO.Acc.BusinessEntity
{
	using System;


	///----------------------------------------------------------------------
	/// <summary>
	///		機能番号定義
	/// </summary>
	///	<remarks>
	/// </remarks>
	///	<history>
	///		History	:	2005/8/19	Created.
	/// <history>
	///----------------------------------------------------------------------
	public struct FunctionNumber
	{
		/// <summary>
		/// 新規登録
		/// </summary>
		public const string	Create = "010";

		/// <summary>
		/// 部門コード別条件による新規登録
		/// </summary>
		public const string	CreateCommonBu = "011";

		/// <summary>
		/// 修正
		/// </summary>
		public const string	Modify = "020";

		/// <summary>
		/// ヘッダのみ更新する
		/// </summary>
		public const string	ModifyHeader = "021";

		/// <summary>
		/// 削除
		/// </summary>
		public const string	Erase = "030";

		/// <summary>
		/// コード変更
		/// </summary>
		public const string	ChangeCode = "040";

		/// <summary>
		/// 科目体系コード変更
		/// </summary>
		public const string ChangeExtendedCode = "041";

		/// <summary>
		/// 節データ変更
		/// </summary>
		public const string	ModifySection = "042";

		/// <summary>
		/// 検索
		/// </summary>
		public const string Find = "050";

		/// <summary>
		/// 検索(簡易版)
		/// </summary>
		public const string	FindSimple = "051";

		/// <summary>
		/// 検索(IDリスト返却)
		/// </summary>
		public const string	FindIdList = "052";

		/// <summary>
		/// 検索(近傍データ取得用)
		/// </summary>
		public const string	FindNeighbor = "053";

		/// <summary>
		/// 検索(ヘッダのみ)
		/// </summary>
		public const string	FindHeader = "054";

		/// <summary>
		/// 検索(振込先データ返却用)
		/// </summary>
		public const string	FindBankTransferIdList = "055";

		/// <summary>
		/// 検索(商品種別)
		/// </summary>
		public const string	FindProductType = "057";

		/// <summary>
		/// 検索(近傍データ取得用(前方))
		/// </summary>
		public const string	FindPrevious = "058";

		/// <summary>
		/// 検索(近傍データ取得用(前方))
		/// </summary>
		public const string	FindPreviousNeighbor = "059";

		/// <summary>
		/// データの取得
		/// </summary>
		public const string Get = "060";

		/// <summary>
		/// データの取得
		/// </summary>
		public const string	GetSimple = "061";

		/// <summary>
		/// ヘッダ情報のみ取得
		/// </summary>
		public const string	GetHeader = "062";

		/// <summary>
		/// キャッシュデータの取得
		/// </summary>
		public const string	GetCache = "063";

		/// <summary>
		/// 修正時に使用するオリジナルデータの取得
		/// </summary>
		public const string	GetOriginal = "064";

		/// <summary>
		/// 前方一致検索
		/// </summary>
		public const string	GetPrevious = "065";

		/// <summary>
		/// データ件数取得
		/// </summary>
		public const string	GetCount = "070";

		/// <summary>
		/// データ件数取得
		/// </summary>
		public const string	GetDataCount = "071";

		/// <summary>
		/// 計算
		/// </summary>
		public const string	Calc = "080";

		/// <summary>
		/// 出力
		/// </summary>
		public const string	ReadOutput = "081";

		/// <summary>
		/// 出力（振込依頼書）
		/// </summary>
		public const string	ReadOutputBankTransfer = "082";

		/// <summary>
		/// 計算（注記科目）
		/// </summary>
		public const string CalculateNts = "083";

		/// <summary>
		/// 計算（注記科目）
		/// </summary>
		public const string CalculateNtsKobetsu = "084";

		/// <summary>
		/// 計算（財産明細書）
		/// </summary>
		public const string CalculatePeriodicPapers = "085";

		/// <summary>
		/// 管理者ロック取得
		/// </summary>
		public const string	Lock = "090";

		/// <summary>
		/// 管理者ロック（ロック管理ログ除く）
		/// </summary>
		public const string	StartWithoutOpLog = "095";

		/// <summary>
		/// 管理者アンロック
		/// </summary>
		public const string	UnLock = "100";

		/// <summary>
		/// 管理者ロック（ロック管理ログ除く）
		/// </summary>
		public const string	EndWithoutOpLog = "105";

		/// <summary>
		/// 管理者ロック判定
		/// </summary>
		public const string	IsLocking = "110";

		/// <summary>
		/// TRC⇔キャッシュサーバ同期（1引数）
		/// </summary>
		public const string	SyncCache = "120";

		/// <summary>
		/// 展開
		/// </summary>
		public const string	Expand = "300";

		/// <summary>
		/// マスタアクセス用ロック取得
		/// </summary>
		public const string	GetMasterLock = "301";

		/// <summary>
		/// 展開(一覧)
		/// </summary>
		public const string	FindList = "302";

		/// <summary>
		/// 残高試算表歴月用リスト取得
		/// </summary>
		public const string	GetHistryList = "303";

		/// <summary>
		/// 補助科目リスト取得
		/// </summary>
		public const string	GetKmkHojoList = "304";

		/// <summary>
		/// 残高試算表リスト取得
		/// </summary>
		public const string	GetBalanceList = "305";

		/// <summary>
		/// 文書印字用残高試算表リスト取得
		/// </summary>
		public const string GetBalanceListForText = "371";

		/// <summary>
		/// 文書印字用前日合計残高試算表リスト取得
		/// </summary>
		public const string GetPastZanListForText = "372";

		/// <summary>
		/// 仕訳パターンリスト取得
		/// </summary>
		public const string	GetPatternList = "306";

		/// <summary>
		/// 予算リスト取得
		/// </summary>
		public const string	GetBudgetList = "307";

		/// <summary>
		/// 文書印字用予算リスト取得
		/// </summary>
		public const string GetBudgetListForText = "370";

		/// <summary>
		/// 資金繰入力（予定）リスト取得
		/// </summary>
		public const string	GetRetroactionList = "308";

		/// <summary>
		/// 展開_管理者
		/// </summary>
		public const string	ExpandMgrId = "309";

		/// <summary>
		/// 共通項目存在数取得
		/// </summary>
		public const string	GetContainMasterCount = "310";

		/// <summary>
		/// 共通補助科目リスト取得
		/// </summary>
		public const string	GetCommonHojoList = "311";
		
		/// <summary>
		/// 共通部門科目リスト取得（簡易）
		/// </summary>
		public const string	GetCommonHojoSimpleList = "312";

		/// <summary>
		/// 共通部門科目リスト取得
		/// </summary>
		public const string	GetCommonBu = "313";

		/// <summary>
		/// 振込預金金取得
		/// </summary>
		public const string	GetBankTransferList = "314";

		/// <summary>
		/// 予約入力申込者リスト取得
		/// </summary>
		public const string	GetReserveAnnounceList = "315";

		/// <summary>
		/// 共通科目、補助科目リスト取得（キャッシュのみ）
		/// </summary>
		public const string	GetCommonHojoListCache = "316";

		/// <summary>
		/// 共通科目、補助科目リスト取得（キャッシュのみ）（簡易）
		/// </summary>
		public const string	GetCommonHojoSimpleListCache = "317";

		/// <summary>
		/// 展開（キャッシュのみ検索）
		/// </summary>
		public const string	ExpandCache = "318";

		/// <summary>
		/// 逆仕訳候補検索(検索)
		/// </summary>
		public const string	FindReverseList = "319";

		/// <summary>
		/// 展開_管理者（キャッシュのみ検索）
		/// </summary>
		public const string	ExpandMgrIdCache = "320";

		/// <summary>
		/// 仕訳候補検索(前方一致検索)
		/// </summary>
		public const string	FindPreviousList = "328";

		/// <summary>
		/// 使用中ID一覧返却２
		/// </summary>
		public const string	GetUsedIdList = "349";

		/// <summary>
		/// 最終入力日返却処理
		/// </summary>
		public const string	GetLastJournalDate = "350";

        /// <summary>
        /// 売掛･買掛債権の最終ID取得処理
        /// </summary>
        public const string GetLastUkagaiDate = "350";

		/// <summary>
		/// 入力使用画面名取得
		/// </summary>
		public const string GetInputModuleName = "351";

		/// <summary>
		/// 最高承認レベル
		/// </summary>
		public const string GetHighestApprovalLevel = "352";

		/// <summary>
		/// 入力使用予算月取得
		/// </summary>
		public const string GetInputBudgetMonth = "353";
		/// <summary>
		/// 入力使用予算
		/// </summary>
		public const string GetInputUserList = "356";
		/// <summary>
		/// 承認使用予算
		/// </summary>
		public const string GetApprovalUserListList = "357";

		/// <summary>
		/// 削除データの件数取得
		/// </summary>
		public const string	GetDeletedDataCount = "358";

		/// <summary>
		/// 共通項目取得
		/// </summary>
		public const string	GetCommonMgr = "359";

		/// <summary>
		/// 入力に使用した予算番号、日付の取得
		/// </summary>
		public const string GetBudgetNumberDate = "360";

		/// <summary>
		/// 決算書サンプルデータ取得
		/// </summary>
		public const string GetNtsSampleData = "361";

		/// <summary>
		/// 予算管理（最高承認レベル）
		/// </summary>
		public const string GetBudgetHighestApprovalLevel = "362";

		/// <summary>
		/// 予算管理（前月月初日取得）
		/// </summary>
		public const string GetLastMonthBudgetDate = "363";

		/// <summary>
		/// 予算管理（入力者チェック）
		/// </summary>
		public const string GetBudgetInputUserList = "364";

		/// <summary>
		/// 予算管理（承認者チェック）
		/// </summary>
		public const string GetBudgetApprovalUserList = "365";

		/// <summary>
		/// 予算管理（予算番号最大値取得）
		/// </summary>
		public const string GetMaxBudgetNumber = "366";

		/// <summary>
		/// 予算管理（予算日付取得）
		/// </summary>
		public const string GetBudgetDate = "367";

		/// <summary>
		/// 移転見込分の検索条件を作成して、da.Find(xServer)を実行し、Dataserverのキャッシュデータを作成する
		/// </summary>
		public const string CalcTransferSimulation = "368";

		/// <summary>
		/// 仕訳メモに入力されている仕訳番号の最大値を返却する
		/// </summary>
		public const string GetMaxJournaNumber = "369";

		/// <summary>
		/// 前伝表入力画面を使用している社員IDを返却する。
		/// </summary>
		public const string GetPreviousInputUserList = "374";

		/// <summary>
		/// 重複している債権データを返却する。
		/// </summary>
		public const string GetDuplicateData = "375";

		/// <summary>
		/// 採番値を取得する。
		/// </summary>
		public const string GetCandidate = "376";

		/// <summary>
		/// インボイス制度：使用済み適格請求書発行願ＩＤ一覧のみを返却するモードでの検索
		/// </summary>
		public const string GetUsedReceivedEInvoiceIdList = "377";

		/// <summary>
		/// 新しい売掛金･買掛金IDを取得する。
		/// </summary>
		public const string GetUkagaiNumber = "380";

		/// <summary>
		/// Like every code here, this is a const string, so its text is copied into each calling
		/// assembly when that assembly is built. Changing "381" to another value only takes effect
		/// in callers that are rebuilt. Codes are compared as text, so the three-character length
		/// and any leading zeros matter: "010" and "10" are different codes, and converting "010"
		/// to an integer would give 10 and lose that difference.
		/// </summary>
		public const string GetCondition = "381";

		/// <summary>
		/// RepairUkagaiNumber shares the 38x band with GetUkagaiNumber ("380") and GetCondition
		/// ("381"). Within this file the next free value in that band is "383".
		/// </summary>
		public const string RepairUkagaiNumber = "382";

		/// <summary>
		/// GetBalanceBroughtForward opens the 4xx band, and "400" and "401" are the only 40x codes
		/// defined in this file.
		/// </summary>
		public const string GetBalanceBroughtForward = "400";

		/// <summary>
		/// 売掛買掛一覧出力用データの取得
		/// </summary>
		public const string GetUkagaiOutput = "401";

		/// <summary>
		/// FindOutputCandidate is a search code that sits outside the 05x search band. A caller
		/// that decides whether a request is a search by checking for a leading "05" would not
		/// treat "450" as one.
		/// </summary>
		public const string FindOutputCandidate = "450";

		/// <summary>
		/// 契約台帳種別一覧取得
		/// </summary>
		public const string GetPaperTypeList = "460";

		/// <summary>
		/// 承認
		/// </summary>
		public const string	Approve = "500";

		/// <summary>
		/// 更新_最終更新日
		/// </summary>
		public const string	UpdateDate = "500";

		/// <summary>
		/// ラベル
		/// </summary>
		public const string ModifyLabel = "501";

		/// <summary>
		/// 判こ入力
		/// </summary>
		public const string ModifyStamp = "502";

		/// <summary>
		/// 予約入力の申込者更新
		/// </summary>
		public const string ModifyReserveAnnounce = "503";
		
		/// <summary>
		/// 仕訳No更新
		/// </summary>
		public const string ModifyJournalNumber = "504";

		/// <summary>
		/// 備考(仕訳)の更新
		/// </summary>
		public const string ModifyNotes = "505";
		
		/// <summary>
		/// 仕訳の一括更新
		/// </summary>
		public const string ModifyInTran = "506";

		/// <summary>
		/// 仕訳入出金区分の更新
		/// </summary>
		public const string ModifyShikin = "507";

		/// <summary>
		/// 仕訳資金ステータスの更新
		/// </summary>
		public const string ModifyCf = "508";

		/// <summary>
		/// 予算写
		/// </summary>
		public const string ModifyEntry = "510";

		/// <summary>
		/// 消費税分類の更新
		/// </summary>
		public const string ModifyTaxCategory = "511";

		/// <summary>
		/// 備考:AddRem
		/// </summary>
		public const string AddRem = "512";

		/// <summary>
		/// 備考の連動
		/// </summary>
		public const string ReflectRem = "513";

		/// <summary>
		/// 備考の連動
		/// </summary>
		public const string ChangeRem = "514";

		/// <summary>
		/// 予算内容
		/// </summary>
		public const string	ModifyExpression = "516";

		/// <summary>
		/// 出力対象文書の更新
		/// </summary>
		public const string ModifyOutputTimeCount = "518";

		/// <summary>
		/// ModifyConnectionItem belongs to the 5xx modify band. "519" and "520" are not defined
		/// here, so "521" comes directly after ModifyOutputTimeCount ("518").
		/// </summary>
		public const string ModifyConnectionItem = "521";

		/// <summary>
		/// 入力者の更新
		/// </summary>
		public const string ModifyInitMgr = "522";

		/// <summary>
		/// 業務区分変更
		/// </summary>
		public const string ModifyBuGroupId = "523";

		/// <summary>
		/// 各部門の一括仕訳入力
		/// </summary>
		public const string ModifyEntryAllBu = "524";

		/// <summary>
		/// グループコード作成
		/// </summary>
		public const string CreateKmkGroup = "525";

		/// <summary>
		/// グループコード修正
		/// </summary>
		public const string ModifyKmkGroup = "526";

		/// <summary>
		/// 備考一括コピー
		/// </summary>
		public const string BatchCopyFootNote = "527";

		/// <summary>
		/// 予算更新
		/// </summary>
		public const string ModifyBudget = "528";

		/// <summary>
		/// 会計伝票修正解除（外部非公開）
		/// </summary>
		public const string CancelApproval_Internal = "529";

		/// <summary>
		/// 決算書の一括コピー用
		/// </summary>
		public const string BatchCopyNts = "531";

		/// <summary>
		/// 「決算書ヘッダ情報」の一括更新用（外部非公開）
		/// </summary>
		public const string ModifyNtsHeader_Private = "532";

		/// <summary>
		/// 「決算書ライン情報（データ列）」の一括更新用（外部非公開）
		/// </summary>
		public const string ModifyNtsData_Private = "533";

		/// <summary>
		/// 「決算書階層情報」の一括更新用（外部非公開）
		/// </summary>
		public const string ModifyNtsClass_Private = "534";

		/// <summary>
		/// 「決算書データ列情報」の一括更新用（外部非公開）
		/// </summary>
		public const string ModifyNtsCaption_Private = "535";

		/// <summary>
		/// 「決算書データ列帯情報」の一括更新用（外部非公開）
		/// </summary>
		public const string ModifyNtsItem_Private = "536";

		/// <summary>
		/// 「決算書固定文言」の一括更新用（外部非公開）
		/// </summary>
		public const string ModifyNtsHfText_Private = "537";

		/// <summary>
		/// 修正はPRC用、Updateは単票で使用している箇所を残すために引数、戻り値なしで作成する
		/// </summary>
		public const string ModifyCore_Internal = "538";

		/// <summary>
		/// BS科目コード更新
		/// </summary>
		public const string ModifyBSKmk = "539";

		/// <summary>
		/// マスタロック登録
		/// </summary>
		public const string CreateMasterLock = "540";

		/// <summary>
		/// 経営分析対象区分の更新
		/// </summary>
		public const string ModifyBusinessAnalysisTarget = "541";

		/// <summary>
		/// ユーザ入力項目「経営分析保育園入所児童数」の更新
		/// </summary>
		public const string ModifyBusinessAnalysisEnterDayCare = "542";

		/// <summary>
		/// 「経営分析要素」の更新
		/// </summary>
		public const string ModifyBusinessAnalysisElement = "543";

		/// <summary>
		/// お金のデータの一括管理の修正の一括コピー用
		/// </summary>
		public const string BatchCopyInventoryEdit = "544";

		/// <summary>
		/// 連携仕訳の連携IDの紐づけ変更
		/// </summary>
		public const string ChangeLinkDetailId = "545";

		/// <summary>
		/// 一括新規登録
		/// </summary>
		public const string	BatchCreate = "601";

		/// <summary>
		/// 一括承認
		/// </summary>
		public const string	BatchApprove = "602";

		/// <summary>
		/// 一括修正
		/// </summary>
		public const string	BatchModify = "603";

		/// <summary>
		/// 仕訳の一括更新
		/// </summary>
		public const string BatchModifyInTran = "604";

		/// <summary>
		/// コード桁数変更
		/// </summary>
		public const string	ChangeCodeLength = "610";

		/// <summary>
		/// コード項目初期化
		/// </summary>
		public const string	InitializeCode = "611";

		/// <summary>
		/// コード桁数調整
		/// </summary>
		public const string	AdjustCodeLength = "612";

		/// <summary>
		/// 日計表作成
		/// </summary>
		public const string	CalculateDateZan = "650";

		/// <summary>
		/// 予算データエリアから決算書データエリアへのデータ計算
		/// </summary>
		public const string CalculateFromDataArea = "652";

		/// <summary>
		/// 仕訳資金ステータスの更新
		/// </summary>
		public const string UpdateCashFlowJournal = "653";
		/// <summary>
		/// 振込先状態の更新
		/// </summary>
		public const string UpdateBankTransferState = "655";

		/// <summary>
		/// 科目資金ステータスの更新
		/// </summary>
		public const string ReflectKmkMoneyFromHojo = "656";

		/// <summary>
		/// 配賦データ再配分
		/// </summary>
		public const string UpdateDistribution = "657";

		/// <summary>
		/// 借方貸方一致ナンバーの更新
		/// </summary>
		public const string UpdateDrCrMatchNumber = "658";

		/// <summary>
		/// 補正割戻計算書の調整の一括更新
		/// </summary>
		public const string Update5PercentTaxClass = "659";

		/// <summary>
		/// 補正割戻計算書の調整の一括更新
		/// </summary>
		public const string BatchUpdate5PercentTaxClass = "660";

		/// <summary>
		/// 会計プロセスデータの参照々貼付データ作成用
		/// </summary>
		public const string	Copy = "661";

		/// <summary>
		/// 帳表レイアウト設定のレイアウトバージョンを更新
		/// </summary>
		public const string UpdateLayoutVersion = "662";

		/// <summary>
		/// 帳表レイアウト設定の一括更新
		/// </summary>
		public const string BatchUpdateLayoutVersion = "663";

		/// <summary>
		/// 予算セット更新
		/// </summary>
		public const string UpdateBudgetDate = "664";

		/// <summary>
		/// 内訳データの明細金額更新処理
		/// </summary>
		public const string ReflectItemizeMoney = "665";

		/// <summary>
		/// 予算コピー
		/// </summary>
		public const string CopyBudget = "666";
		
		/// <summary>
		/// 予算連動
		/// </summary>
		public const string AoutReflectBudget = "667";

		/// <summary>
		/// 予算管理（月別予算月更新）
		/// </summary>
		public const string UpdateMonthBudgetDate_Internal = "668";

		/// <summary>
		/// 補正再構成
		/// </summary>
		public const string Reconstitute = "669";

		/// <summary>
		/// 繰越データがCPサーバに転送されたら、WFServerが、in Dataserver execute Dataserver.TransferServer#ExecuteTrasfer(from)を呼び出します
		/// </summary>
		public const string ExecuteTransfer = "670";

		/// <summary>
		/// ExecuteAggregateTransfer is one above ExecuteTransfer ("670"), but the two are separate
		/// codes. A request sent with "671" does not match a check for "670".
		/// </summary>
		public const string ExecuteAggregateTransfer = "671";

		/// <summary>
		/// 予算移動（「予算データ管理」）の部門変更
		/// </summary>
		public const string MoveBudget_Internal = "672";

		/// <summary>
		/// 科目並替作成条件修正
		/// </summary>
		public const string UpdateLayout_Internal = "673";

		/// <summary>
		/// 8%補正割戻計算書作成の調整金額の一括更新
		/// </summary>
		public const string Update8PercentTaxClass = "674";

		/// <summary>
		/// 8%補正割戻計算書作成の調整金額の一括更新
		/// </summary>
		public const string BatchUpdate8PercentTaxClass = "675";
		
		/// <summary>
		/// 予算から決算書データ作成
		/// </summary>
		public const string BudgetCopyToFinancialStatements = "676";

		/// <summary>
		/// 「決算書ヘッダ情報」の一括新規登録用（外部非公開）
		/// </summary>
		public const string BatchCreateNtsHeader_Private = "677";

		/// <summary>
		/// 「決算書ライン情報（データ列）」の一括新規登録用（外部非公開）
		/// </summary>
		public const string BatchCreateNtsData_Private = "678";

		/// <summary>
		/// 「決算書階層情報」の一括新規登録用（外部非公開）
		/// </summary>
		public const string BatchCreateNtsClass_Private = "679";

		/// <summary>
		/// 決算書データ列情報」の一括新規登録用（外部非公開）
		/// </summary>
		public const string BatchCreateNtsCaption_Private = "680";

		/// <summary>
		/// 決算書データ列帯情報」の一括新規登録用（外部非公開）
		/// </summary>
		public const string BatchCreateNtsItem_Private = "681";

		/// <summary>
		/// 「決算書固定文言」の一括新規登録用（外部非公開）
		/// </summary>
		public const string BatchCreateNtsHfText_Private = "682";

		/// <summary>
		/// 注記科目を括弧除去して一致する名称の科目へ変更する
		/// </summary>
		public const string	ConvertNotesStatementItem = "683";

		/// <summary>
		/// 計上額を一括で調整賦審する
		/// </summary>
		public const string	BatchAdjust = "684";

		/// <summary>
		/// 注記部文を名称合致で同名の科目へ変更する
		/// </summary>
		public const string	ConvertNotesStatementHfText = "686";

		/// <summary>
		/// 繰越データ画面の明細禁止貸借金額の一括更新
		/// </summary>
		public const string	BatchUpdateTransactionIndividual = "687";
		
		
		/// <summary>
		/// 決管理者ロック解除
		/// </summary>
		public const string	ReleaseMaster = "700";

		/// <summary>
		/// 一括削除
		/// </summary>
		public const string	BatchErase = "701";

		/// <summary>
		/// 一括削除
		/// </summary>
		public const string BatchEraseEntry = "702";

		/// <summary>
		/// 初期化
		/// </summary>
		public const string	Initialize = "703";
		
		/// <summary>
		/// 所属組織IDをから文字に変更する
		/// </summary>
		public const string	ClearMasterOrgId = "704";

		/// <summary>
		/// 一括論理削除
		/// </summary>
		public const string	BatchLogicalDelete = "710";

		/// <summary>
		/// 一括物理削除
		/// </summary>
		public const string	BatchPhysicalDelete = "711";

		/// <summary>
		/// 一括論理削除データ物理削除
		/// </summary>
		public const string	BatchEraseLogicalDeletedData = "712";

		/// <summary>
		/// 備考削除
		/// </summary>
		public const string	EraseRem = "721";

		/// <summary>
		/// お金のデータ一括ロック解除
		/// </summary>
		public const string BatchEraseKmkWindLock = "722";

		/// <summary>
		/// 全連結元部門削除
		/// </summary>
		public const string EraseAllConnectedBu = "723";

		/// <summary>
		/// 削除
		/// </summary>
		public const string EraseBudget = "724";

		/// <summary>
		/// 予算情報のみ削除専用一括削除
		/// </summary>
		public const string	BatchEraseBudget = "725";

		/// <summary>
		/// 日計表データ削除
		/// </summary>
		public const string EraseDateZan = "810";

		/// <summary>
		/// 最終ユーザ削除時引数前使用済み社員IDを更新する
		/// </summary>
		public const string	EraseReserveUser = "811";

		/// <summary>
		/// 最終ユーザ削除
		/// </summary>
		public const string EraseUser = "812";

		/// <summary>
		/// 連結相殺消去アーカイブ削除
		/// </summary>
		public const string EraseCombine = "813";

		/// <summary>
		/// 一括消し込み解除
		/// </summary>
		public const string BatchUkagaiDelete = "815";

		/// <summary>
		/// 決管理者ロック修正
		/// </summary>
		public const string	UpdateDataVersion = "900";

		/// <summary>
		/// 継続登録処理時DefaultInitMgrId,DefaultPaymentMgrIdをnullに更新する
		/// </summary>
		public const string	UpdateUseMode = "901";

		/// <summary>
		/// 会計伝票修正を行うために、社員IDとデータ状態ステータスを更新する
		/// </summary>
		public const string	UpdateState = "903";

		/// <summary>
		/// 帳表検索
		/// </summary>
		public const string FindLayout = "904";

		/// <summary>
		/// 編集領域検索
		/// </summary>
		public const string FindEdit = "905";

		/// <summary>
		/// 参照データエリア検索
		/// </summary>
		public const string FindNotes = "906";

		/// <summary>
		/// 残高算出（帳表設定用）
		/// </summary>
		public const string ZanCalc = "907";

		/// <summary>
		/// 年会計帳表レイアウト情報重複エラーチェック
		/// </summary>
		public const string IsExist = "908";

		/// <summary>
		/// 残高算出（月次帳表用）
		/// </summary>
		public const string CalcMonthly = "909";

		/// <summary>
		/// 月次会計帳表レイアウト情報重複エラーチェック
		/// </summary>
		public const string IsExistMonthly = "910";

		/// <summary>
		/// 損益計算書で算出されたデータを貸借対照表作成時に利用する為Static変数に当期損益金額を格納する
		/// </summary>
		public const string CalcSE = "911";

		/// <summary>
		/// 編集領域内の縦軸情報取得
		/// </summary>
		public const string GetAxis = "912";

		/// <summary>
		/// 貸借対照表作成時に資金運用表で使用するための科目資金ステータスを取得する
		/// </summary>
		public const string GetFundTradeKmk = "913";

		/// <summary>
		/// 共通項目存在チェック
		/// </summary>
		public const string ContainsMaster = "914";

		/// <summary>
		/// 貸借対照表作成時に資金運用表で使用するための科目資金ステータスを取得する
		/// </summary>
		public const string ContainsCRKmk = "915";

		/// <summary>
		/// 予算書データエリア検索実装
		/// 　
		/// </summary>
		public const string GetBudgetTable = "916";

		/// <summary>
		/// 中計データリストの要素を科目ＩＤでグルーピングする
		/// </summary>
		public const string GetKmkTotal = "917";

		/// <summary>
		/// 資金分析表に印刷する資金科目、その他科目への累計額を算出する
		/// </summary>
		public const string UpdateCF = "918";

		/// <summary>
		/// 組織IDを更新する
		/// </summary>
		public const string UpdateOrgID = "920";

		/// <summary>
		/// 社員が環境マスタに存在する場合にtrueを返却する
		/// </summary>
		public const string IsAreaUser = "921";

		/// <summary>
		/// 金額一致仕訳の検索用引数が存在するかチェックする
		/// 　
		/// </summary>
		public const string IsCarryingOverMode = "923";

		/// <summary>
		/// マスタにロック情報を登録する
		/// </summary>
		public const string BatchLock = "924";

		/// <summary>
		/// ユーザIDが環境マスタに登録されているかチェックする
		/// </summary>
		public const string ContainsAreaUser = "925";

		/// <summary>
		/// 商品種類を仕訳帳・伝票摘要窓最終行にセットする
		/// </summary>
		public const string UpdateProductType = "926";

		/// <summary>
		/// 予算チェック処理
		/// </summary>
		public const string BudgetCheckApproval = "928";

		/// <summary>
		/// 登録された科目データ資金運用表を出力するために利用
		/// </summary>
		public const string ExistsKmkZan = "929";

		/// <summary>
		/// 登録された科目補助データ資金運用表を出力するために利用
		/// </summary>
		public const string ExistsHojoZan = "930";

		/// <summary>
		/// 登録された科目ＳＥデータ資金運用表を出力するために利用
		/// </summary>
		public const string ExistsShoZan = "931";

		/// <summary>
		/// 登録された科目データ資金運用表を出力するために利用（月次用）
		/// </summary>
		public const string ExistsKmkZanMonthly = "932";

		/// <summary>
		/// 登録された予算データを資金運用表出力時に利用する
		/// </summary>
		public const string ExistsBudget = "933";

		/// <summary>
		/// 登録された科目補助データ資金運用表を出力するために利用（月次用）
		/// </summary>
		public const string ExistsHojoZanMonthly = "934";

		/// <summary>
		/// 登録された科目ＳＥデータ資金運用表を出力するために利用（月次用）
		/// </summary>
		public const string ExistsShoZanMonthly = "935";

		/// <summary>
		/// 登録された決算書データを資金運用表出力時に利用する
		/// </summary>
		public const string ExistsNotesStatement = "936";

		/// <summary>
		/// 登録された財産明細書に関するデータを資金運用表出力時に利用する
		/// </summary>
		public const string ExistsPeriodicPapers = "937";

		/// <summary>
		/// 移転プロセス
		/// </summary>
		public const string	Transfer = "949";

		/// <summary>
		/// 再移転（残高保持しない）
		/// </summary>
		public const string	ReTransfer = "950";

		/// <summary>
		/// 帳表設定
		/// </summary>
		public const string	UpdateAnnual = "951";

		/// <summary>
		/// 連結相殺ジャーナルアーカイブデータ作成
		/// </summary>
		public const string	CreateCombinationArea = "952";

		/// <summary>
		/// 連結相殺ジャーナルアーカイブ受信
		/// </summary>
		public const string	ReceiveCombinationData = "953";

		/// <summary>
		/// TransferUkagai ("954") sits in the 949-954 band with Transfer, ReTransfer and the
		/// combination codes, not in the 38x band that holds GetUkagaiNumber and
		/// RepairUkagaiNumber. Grouping codes by their hundreds digit therefore does not gather
		/// every Ukagai operation in one place.
		/// </summary>
		public const string TransferUkagai = "954";

		/// <summary>
		/// 作業中のセット復元
		/// </summary>
		public const string Cancel = "960";

		/// <summary>
		/// 復元セットへの名称変更
		/// </summary>
		public const string CompleteCreation = "961";
		/// <summary>
		/// 旧PCA会計データベース一覧
		/// </summary>
		public const string GetLegacyDatabases = "962";

		/// <summary>
		/// IsAllCachesSynchronized, SynchronizeAllCaches and GetCacheBehavior use the consecutive
		/// codes "963" to "965". SyncCache, the other cache synchronization code in this file, uses
		/// "120", so a range test on 96x alone does not include it.
		/// </summary>
		public const string IsAllCachesSynchronized = "963";

		/// <summary>
		/// SynchronizeAllCaches ("964") and SyncCache ("120") are different strings, so a request
		/// carrying one code never matches a comparison against the other.
		/// </summary>
		public const string SynchronizeAllCaches = "964";

		public const string GetCacheBehavior = "965";

		/// <summary>
		/// 異部門集計時、過去に集計処理を実行した時に使用した引継先部門を初期化する
		/// </summary>
		public const string ClearPreviousAreaSetting = "966";

		/// <summary>
		/// 不正データがないかチェックする
		/// </summary>
		public const string JournalErrorCheck = "967";

		/// <summary>
		/// 初回予算の承認時チェック
		/// </summary>
		public const string FirstBudgetApproveCheck = "969";

		/// <summary>
		/// SaveContainer
		/// </summary>
		public const string BatchCreateContainer_Internal = "970";
		

		/// <summary>
		/// プラグイン
		/// </summary>
		public const string	Plugin = "990";


		/// <summary>
		/// FunctionNumber declares no instance fields, only constants, so the ValueType comparison
		/// behind base.Equals has no field values to compare. Any two FunctionNumber values are
		/// equal, and obj is equal only when it is a boxed FunctionNumber; null or any other type
		/// gives false. The code strings themselves are compared with string equality, not with
		/// this method.
		/// </summary>
		public override bool Equals(object obj)
		{
			return base.Equals (obj);
		}

		/// <summary>
		/// Overridden together with Equals because values that compare equal must produce the same
		/// hash code. If Equals is ever made to compare something else, this method has to change
		/// with it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// C# requires == and != to be declared as a pair, and both go through Equals, so with no
		/// instance fields func1 == func2 is always true. These operators take FunctionNumber
		/// operands, so a comparison between codes such as "010" == Create is string equality and
		/// does not reach this method.
		/// </summary>
		public static bool operator == (FunctionNumber func1, FunctionNumber func2)
		{
			return func1.Equals (func2);
		}

		/// <summary>
		/// Defined as the exact negation of Equals so that == and != never disagree; with the
		/// current Equals it always returns false.
		/// </summary>
		public static bool operator != (FunctionNumber func1, FunctionNumber func2)
		{
			return !func1.Equals (func2);
		}
	}
}
