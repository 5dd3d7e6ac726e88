/*
 * Holds the search and aggregation settings for the accounting reports, with defaults set in the
 * constructor and one Validate_ method per report that checks only the fields that report reads.
 * Each Validate_ method calls static helpers with throwOnError true, catches every
 * TormetoBEException and gathers the messages in a StringBuilder, so one bad field does not hide
 * the others. At the end the gathered text is either thrown as a single TormetoBEException or
 * stored in m_InvalidMessage for GetInvalidMessage, and false is returned. The static helpers wrap
 * their checks in BusinessEntityBase.ValidateItemHelper. GetInTranType maps InTranCalc and the
 * MgrBu selection to an internal-transaction type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region 集計条件

    /// <summary>
    /// 会計共通集計条件クラスです。
    /// </summary>
    [Serializable()]
    public partial class BEAccCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region 宣言

        #region 共通プロパティの名称定義

        // 集計条件名を用いる可能性のあるものを定義
        // 集計条件名を修正する場合には他の共通テンプレートへの依存関係も修正する必要が出てくる。
        public const string CalcDateFromCaption = "集計日付(開始)";
        /// <summary>
        /// Each caption is passed as the itemName argument of the static validators, so it becomes
        /// part of the error text the Validate_ methods collect. Changing a caption changes what
        /// users read in those messages. A few calls pass inline literals instead, such as the
        /// debit and credit captions in Validate_JournalCheckList and the bank calc caption in
        /// Validate_BankTransferReport.
        /// </summary>
        public const string CalcDateToCaption = "集計日付(終了)";
        public const string SlipDateRangeFromCaption = "伝票日付(開始)";
        public const string SlipDateRangeToCaption = "伝票日付(終了)";
        public const string InputDateFromCaption = "入力期間(開始)";
        public const string InputDateToCaption = "入力期間(終了)";
        public const string SlipDateCaption = "伝票年月日";
        public const string CalcPeriodMonthlyTypeCaption = "集計期間(年)";
        public const string CalcPeriodCompareTypeCaption = "月度の指定方法";
        public const string JournalNumFromCaption = "伝票番号(開始)";
        public const string JournalNumToCaption = "伝票番号(終了)";
        public const string JournalClassFromCaption = "仕訳区分(開始)";
        public const string JournalClassToCaption = "仕訳区分(終了)";
        /// <summary>
        /// Used as the item name when KoyomiModeSetting is checked, in Validate_CashFlowStatements
        /// and Validate_BudgetCheckList.
        /// </summary>
        public const string KoyomiModeSettiongCaption = "暦の選択";
        public const string CalcUnitTypeCaption = "集計単位";
        public const string CalcTypeCaption = "集計金額";
        public const string ItemizedStateTypeCaption = "科目内訳書の選択";
        public const string ItemizedStateValueCaption = "上位口数";
        public const string StampCaption = "スタンプ";
        public const string TaxIdCaption = "税区分ID";
        public const string KmkIdCaption = "主科目ID";
        public const string HojoIdCaption = "補助科目ID";
        public const string CyuIdCaption = "中科目ID";
        public const string HojoCyuIdCaption = "補助・中科目ID";
        public const string ShoIdCaption = "小科目ID";
        public const string KmkId2Caption = "相手主科目ID";
        public const string HojoCyuId2Caption = "相手補助・中科目ID";
        public const string ShoId2Caption = "相手小科目ID";
        public const string KmkCalcTypeCaption = "科目区分";
        public const string ApprovedRankCaption = "承認区分";
        public const string UnapprovedRankCaption = "未承認区分";
        public const string ApproveUserCaption = "承認担当者";
        public const string InputUserCaption = "入力担当者";
        public const string InputModuleCaption = "入力モジュール";
        public const string InputProgramClassCaption = "入力処理";
        public const string CheckItemTypeCaption = "チェック項目";
        public const string RemTypeCaption = "摘要区分";
        public const string RemString1Caption = "摘要１";
        public const string RemString2Caption = "摘要２";
        public const string LabelCaption = "フセン";
        public const string LabelIdCaption = "フセンID";
        public const string LabelTextCaption = "フセン文字列";
        public const string SortOrderTypeCaption = "並び順";
        public const string CFCalcTypeCaption = "出力形式";
        public const string IntervalTypeCaption = "推移間隔";
        public const string MonetaryUnitTypeCaption = "出力単位";
        public const string DisplayOrderTypeCaption = "表示順";
        public const string FractionRoundTypeCaption = "端数処理";
        /// <summary>出力本支店</summary>
        public static readonly string BuConditionCaption = BEBu.MasterName;
        /// <summary>会計区分+事業</summary>
        public static readonly string MgrBuConditionCaption = MgrBuCondition.Caption;
        public const string BudgetAnalysisSheetCaption = "収支予算内訳表出力金額";
        /// <summary>集計予算</summary>
        public const string BudgetCalcCaption = "集計予算";
        /// <summary>BuCalcTypeプロパティの名称定義</summary>
        public static readonly string BuCalcTypeCaption = String.Format("{0}集計方法", TermTool.事業);
        /// <summary>科目展開条件の集計条件名称上の名称</summary>
        public const string KmkExpandConditionCaption = "出力科目内容";
        /// <summary>ValuationDisplayTypeプロパティの名称定義</summary>
        public const string ValuationDisplayTypeCaption = "評価勘定の出力方法";
        /// <summary>
        /// Item name for AnalysisPatternId, which the trial balance validators require instead of
        /// MgrBu whenever UseAnalysisPattern is true.
        /// </summary>
        public const string AnalysisPatternIdCaption = "内訳パターンID";
        public const string ComparePeriodCaption = "比較期数";
        public const string InTranEliminationTargetCaption = "集計内部取引消去額";
        public const string NpcBudgetTypeCaption = "予算区分";
        /// <summary>
        /// The {0} placeholder appears twice, so both places are filled from the same TermTool.事業
        /// term. Validate_BuZanReport passes this caption when it checks MgrBuOutputCondition.
        /// </summary>
        public static readonly string MgrBuOutputCondntionCaption = String.Format("{0}集計方法({0}指定)", TermTool.事業);
        public const string IntervalListCaption = "推移間隔リスト";
        public const string BalanceAmountRangeTypeCaption = "範囲";
        public const string RemarkOutputCaption = "備考欄の出力";
        public const string OtherConditionCaption = "その他の設定";
        public const string MoneyFromCaption = "金額(開始)";
        public const string MoneyToCaption = "金額(終了)";
        public const string MoneyCalcTargetCaption = "集計対象金額";
        /// <summary>
        /// Only the detail branch of Validate_JournalCheckList uses this caption and
        /// MoneyCalcTargetCaption, when UsedDetails is true.
        /// </summary>
        public const string MoneyCalcTypeCaption = "金額計算タイプ";

        #endregion

        /// <summary>無効時エラー文字列</summary>
        private string m_InvalidMessage = String.Empty;

        #endregion

        #region プロパティ

        //会計個別

        /// <summary>出力区分</summary>
        public OutputCategoryType OutputCategoryType
        {
            set;
            get;
        }
        /// <summary>集計日付FROM</summary>
        public IntDate CalcDateFrom
        {
            // CalcDateFrom and CalcDateTo are the period that most Validate_ methods check: each
            // date for emptiness, then their order, and they also feed ValidateJournalClass, which
            // compares them for equality to decide whether the journal-class order is enforced.
            set;
            get;
        }
        /// <summary>集計日付TO</summary>
        public IntDate CalcDateTo
        {
            set;
            get;
        }
        /// <summary>期間FROM・TO</summary>
        public CalcPeriodMonthlyType CalcPeriodMonthlyType
        {
            set;
            get;
        }
        /// <summary>比較月</summary>
        public CalcPeriodCompareType CalcPeriodCompareType
        {
            // Validate_TrialBalancePastComparison checks this value as flags and also branches on
            // it: only Monthly makes the two calc dates individually required.
            set;
            get;
        }
        /// <summary>入力期間FROM</summary>
        public IntDate InputDateFrom
        {
            // The input dates are required in Validate_JournalCheckList and
            // Validate_CashFlowJournalCheckList. Validate_JournalBook compares them only when both
            // are non-empty, so blanks are accepted there.
            set;
            get;
        }
        /// <summary>入力期間TO</summary>
        public IntDate InputDateTo
        {
            set;
            get;
        }
        /// <summary>入力期間FROM</summary>
        public bool InputPeriodFrom
		{
			// Starts as true from the constructor, together with InputPeriodTo, while the other
			// bool properties keep their default of false.
			set;
			get;
        }

        /// <summary>入力期間TO</summary>
        public bool InputPeriodTo
        {
            set;
            get;
        }

        /// <summary>伝票番号(開始)</summary>
        public int JournalNumFrom
        {
            // JournalNumFrom and JournalNumTo start at 1 and 99999 from the constructor.
            // AdjastFromTo swaps them when the start is greater than the end.
            set;
            get;
        }
        /// <summary>伝票番号(終了)</summary>
        public int JournalNumTo
        {
            set;
            get;
        }
        /// <summary>仕訳区分(開始)</summary>
        public JournalClass JournalClassFrom
        {
            // JournalClassFrom and JournalClassTo go through one of the two ValidateJournalClass
            // overloads. The overload decides how their order is checked: as raw enum integers on
            // every call, or as date classes only when the calc range is a single day.
            set;
            get;
        }
        /// <summary>仕訳区分(終了)</summary>
        public JournalClass JournalClassTo
        {
            set;
            get;
        }
        /// <summary>暦モード</summary>
        public KoyomiMode KoyomiModeSetting
        {
            set;
            get;
        }
        /// <summary>集計単位</summary>
        public CalcUnitType CalcUnitType
        {
            set;
            get;
        }
        /// <summary>集計方法</summary>
        public CalcType CalcType
        {
            set;
            get;
        }
        /// <summary>科目内訳書の選択</summary>
        public ItemizedStateType ItemizedStateType
        {
            set;
            get;
        }
        /// <summary>科目内訳書の上位口数</summary>
        public int ItemizedStateValue
        {
            // Checked only when ItemizedStateType is Manual, against a lower bound of 1 and an
            // upper bound of 9999 in ValidateItemizedStateValue.
            set;
            get;
        }
        /// <summary>スタンプ</summary>
        public StampMode Stamp
        {
            set;
            get;
        }
        /// <summary>税区分</summary>
        public int Tax
        {
            // Tax is validated as an optional id, and only by Validate_TaxAccounts on its isFindId
            // path.
            set;
            get;
        }
        /// <summary>会計区分+事業</summary>
        public MgrCondition MgrCondition
        {
            set;
            get;
        }
        /// <summary>事業</summary>
        public BuCondition BuCondition
        {
            set;
            get;
        }
        /// <summary>科目グループ集計タイプ(主科目)</summary>
        public AggregationType KmkAggregationType
        {
            set;
            get;
        }
        /// <summary>科目グループ集計タイプ(相手主科目)</summary>
        public AggregationType Kmk2AggregationType
        {
            set;
            get;
        }
        /// <summary>主科目ID</summary>
        public int Kmk
        {
            // Kmk becomes a required id when a report runs for a specific account, for example
            // Validate_HojoZanReport or Validate_AccountAnalysisReport with isCalc true. In the
            // detail and find-id checks it is optional.
            set;
            get;
        }
        /// <summary>相手主科目ID</summary>
        public int Kmk2
        {
            // The counterpart ids Kmk2, Hojo2 and Sho2 are validated only when UsedDetails is
            // true. Validate_JournalCheckList names them with credit-side captions and
            // Validate_GeneralLeger with counterpart captions.
            set;
            get;
        }
        /// <summary>補助科目ID</summary>
        public int Hojo
        {
            // Hojo is named HojoIdCaption, CyuIdCaption or HojoCyuIdCaption in messages, depending
            // on the report. In Validate_CustomerIncomeAndExpenditureAccounts the choice also
            // depends on the CustomerAccountsType.
            set;
            get;
        }
        /// <summary>相手補助科目ID</summary>
        public int Hojo2
        {
            set;
            get;
        }
        /// <summary>小科目ID</summary>
        public int Sho
        {
            set;
            get;
        }
        /// <summary>相手小科目ID</summary>
        public int Sho2
        {
            set;
            get;
        }
        /// <summary>銀行口座ID</summary>
        public int BankAccount
        {
            set;
            get;
        }
        /// <summary>振込先ID</summary>
        public int Transfer
        {
            // Required only by Validate_GeneralLeger, for the TransferList type when validateId is
            // true, where it replaces the Kmk requirement.
            set;
            get;
        }
        /// <summary>配賦基準ID</summary>
        public int AllocationBasis
        {
            set;
            get;
        }
        /// <summary>内訳パターンID</summary>
        public int UkagaiPatternId
        {
            set;
            get;
        }
        /// <summary>内部取引集計フラグ：false(集計する), true(集計しない)</summary>
        public bool InTranCalc
        {
            // Read by GetInTranType: false gives InTranType.None, and true hands the decision to
            // GetInTranTypeByMgrBuCondition, which uses MgrBu.
            set;
            get;
        }
        /// <summary>内部取引集計対象</summary>
        public InTranEliminationTarget InTranEliminationTarget
        {
            set;
            get;
        }
        /// <summary>出力本支店</summary>
        public BuOutputCondition BuOutputCondition
        {
            set;
            get;
        }
        /// <summary>事業集計方法（事業指定の会計区分+事業）</summary>
        public MgrBuOutputCondition MgrBuOutputCondition
        {
            set;
            get;
        }
        /// <summary>会計区分業+事業</summary>
        public MgrBuCondition MgrBu
        {
            // MgrBu is the selection that most Validate_ methods pass to ValidateMgrBuCondition
            // and that GetInTranTypeByMgrBuCondition switches on. The constructor creates it, so
            // it is null only if a caller assigns null. Validate_JournalNumberCheckList and
            // Validate_CashFlowJournalCheckList skip the check in that case.
            set;
            get;
        }
        /// <summary>承認区分:選択</summary>
        public ApprovalClass ApprovedRank
        {
            // ApprovedRank may hold any defined ApprovalClass value except AllRank, which
            // ValidateApprovedRank refuses. UnapprovedRank only gets the plain enum check.
            set;
            get;
        }
        /// <summary>承認区分:未選択</summary>
        public ApprovalClass UnapprovedRank
        {
            set;
            get;
        }
        /// <summary>承認担当者</summary>
        public int ApproveUser
        {
            set;
            get;
        }
        /// <summary>入力担当者</summary>
        public int InputUser
        {
            set;
            get;
        }
        /// <summary>入力モジュール</summary>
        public string InputModule
        {
            // Starts as an empty string and is limited to 64 characters, with empty allowed,
            // wherever it is validated.
            set;
            get;
        }
        /// <summary>入力処理</summary>
        public InputProgramClass InputProgramClass
        {
            set;
            get;
        }
        /// <summary>チェック項目</summary>
        public CheckItemType CheckItemType
        {
            set;
            get;
        }
        /// <summary>摘要なしフラグ</summary>
        public bool IsRemEmpty
        {
            set;
            get;
        }
        /// <summary>摘要区分</summary>
        public RemType RemType
        {
            set;
            get;
        }
        /// <summary>摘要1</summary>
        public string RemString1
        {
            // RemString1 and RemString2 start empty. The remark report paths require at least one
            // of them through ValidateRemStrings, while the detail paths only limit RemString1 to
            // 256 characters.
            set;
            get;
        }
        /// <summary>摘要2</summary>
        public string RemString2
        {
            set;
            get;
        }
        /// <summary>摘要パターンID</summary>
        public int RemPattern
        {
            set;
            get;
        }
        /// <summary>フセン設定</summary>
        public LabelSetting LabelSetting
        {
            // Created by the constructor. ValidateLabelSetting requires its IdList to be non-null,
            // each id to pass a bound of 0, and Text to fit in 30 characters.
            set;
            get;
        }
        /// <summary>並び順</summary>
        public SortOrderTypeFlags SortOrderType
        {
            // Defaults to JournalDate | Asc, one of the six combinations Validate_JournalCheckList
            // accepts. Any value that is not exactly one of those six combinations is rejected
            // there.
            set;
            get;
        }
        /// <summary>ＣＦ集計形式</summary>
        public CFCalcType CFCalcType
        {
            set;
            get;
        }
        /// <summary>推移間隔</summary>
        public IntervalType IntervalType
        {
            set;
            get;
        }
        /// <summary>出力単位</summary>
        public MonetaryUnitType MonetaryUnitType
        {
            set;
            get;
        }
        /// <summary>収支合計表の締日</summary>
        public int CloseDay
        {
            set;
            get;
        }
         /// <summary>収支合計表の支払日</summary>
        public int PaymentDay
        {
            set;
            get;
        }
        /// <summary>その他の設定</summary>
        public OtherCondition OtherCondition
        {
            set;
            get;
        }
        /// <summary>表示順</summary>
        public DisplayOrderType DisplayOrderType
        {
            set;
            get;
        }
        /// <summary>端数処理</summary>
        public FractionRoundType FractionRoundType
        {
            // Defaults to RoundDown. ValidateFractionRoundType refuses RoundNothing, so that value
            // makes Validate_BusinessAnalysisReport fail.
            set;
            get;
        }
        /// <summary>検索方法</summary>
        public CheckJournalType CheckJournalType
        {
            set;
            get;
        }
        /// <summary>出力条件の追加：TrialBalanceTypeで使用する条件(TrialBalance)</summary>
        public bool BalanceAmountEffective
        {
            set;
            get;
        }
        /// <summary>出力条件の追加：TrialBalanceTypeで使用する条件(TrialBalance)</summary>
        public decimal BalanceAmountValue
        {
            set;
            get;
        }
        /// <summary>出力条件の追加：TrialBalanceTypeで使用する条件(TrialBalance)</summary>
        public RangeType BalanceAmountRangeType
        {
            // Defaults to RangeType.Over. Only Validate_JournalCheckList checks it, for the
            // TaxCheckList type, and only as a plain enum.
            set;
            get;
        }
        /// <summary>事業集計方法</summary>
        public BuCalcType BuCalcType
        {
            // The start value depends on ApplicationConfig.AppId in the constructor.
            // Validate_BuZanReport checks it as an enum.
            set;
            get;
        }
        /// <summary>収支予算内訳表出力金額</summary>
        public BudgetAnalysisSheet BudgetAnalysisSheet
        {
            set;
            get;
        }
        /// <summary>集計予算</summary>
        public YearMonthType BudgetCalc
        {
            set;
            get;
        }
        /// <summary>税区分集計明細書明細区分</summary>
        public TaxDrCrPriority TaxDrCrPriority
        {
            set;
            get;
        }
        /// <summary>備考欄の出力</summary>
        public RemarkOutput RemarkOutput
        {
            set;
            get;
        }
        /// <summary>出力予算区分</summary>
        public YearMonthType BudgetKind
        {
            set;
            get;
        }
        /// <summary>出力する際の並び順</summary>
        public BudgetSortOrderTypeFlags BudgetSortOrderType
        {
            set;
            get;
        }
        /// <summary>出力予算区分</summary>
        public BudgetDisplayCondition BudgetDisplayCondition
        {
            // Validated only on the Validate_BudgetCheckList branches where type is not 1. Its
            // revision and divert ranges are checked only when the Revision or Divert flag is set.
            set;
            get;
        }
        /// <summary>科目展開条件</summary>
        public KmkExpandCondition KmkExpandCondition
        {
            set;
            get;
        }
        /// <summary>科目展開条件（評価勘定用）</summary>
        public KmkExpandCondition KmkExpandConditionINV
        {
            set;
            get;
        }
        /// <summary>評価勘定の出力方法</summary>
        public ValuationDisplayType ValuationDisplayType
        {
            set;
            get;
        }
        /// <summary>内部取引区分</summary>
        public InTranTypeFlags InTranType
        {
            set;
            get;
        }
        /// <summary>銀行振込集計区分</summary>
        public BankCalcTypeFlags BankCalcType
        {
            // Starts with Total, NonTotal, Transfer and Paid combined. It is checked as flags by
            // Validate_BankTransferReport and, for TransferList, by Validate_GeneralLeger.
            set;
            get;
        }
        /// <summary>内訳パターンID</summary>
        public int AnalysisPatternId
        {
            set;
            get;
        }
        /// <summary>内訳パターンモードID持ってない時、性質設定を使用するか？</summary>
        public bool UseAnalysisPattern
        {
            // When true, Validate_TrialBalance, Validate_TrialBalanceMonthly,
            // Validate_TrialBalancePastComparison and the remark-list branch of
            // Validate_TrialBalanceList require AnalysisPatternId as a mandatory id instead of
            // checking MgrBu.
            set;
            get;
        }
        /// <summary>比較期数</summary>
        public ComparePeriod ComparePeriod
        {
            set;
            get;
        }
        /// <summary>集計対象金額</summary>
        public MoneyCalcTarget MoneyCalcTarget { get; set; } = MoneyCalcTarget.Each;
        /// <summary>予算区分</summary>
        public NpcBudgetType NpcBudgetType
        {
            set;
            get;
        }
        /// <summary>予算番号</summary>
        public short BudgetNumber
        {
            set;
            get;
        }
        /// <summary>予算年月</summary>
        public IntDate BudgetDate
        {
            set;
            get;
        }
        /// <summary>内部取引区分</summary>
        public InTranType InTranTypeSelect
        {
            // Returned unchanged by GetInTranTypeByMgrBuCondition when MgrBu.Type is MgrGroup; no
            // other case reads it.
            set;
            get;
        }
        /// <summary>推移間隔リスト</summary>
        public List<PeriodDate> IntervalList
        {
            // Starts as an empty list. An empty list passes ValidateIntervalList because there are
            // no dates to check and no neighbours to compare.
            set;
            get;
        }
        /// <summary>前年度データ出力はする(true)/しない(false)</summary>
        public bool IsCalcPreviousArea
        {
            set;
            get;
        }
        /// <summary>元号・西暦表示(true:西暦表示, false:元号表示)</summary>
        public bool DisplayGannen
        {
            set;
            get;
        }
        
        /// <summary>明細使用フラグ</summary>
        public bool UsedDetails
        {
            // Turns on the extra detail checks in Validate_JournalCheckList, Validate_JournalBook
            // and Validate_GeneralLeger. It starts as false.
            set;
            get;
        }

        /// <summary> 金額(開始)、金額(終了) で使用する金額範囲指定の計算タイプ </summary>
        public MoneyCalcType MoneyCalcType { set; get; }
        /// <summary> 金額(開始) </summary>
        public decimal MoneyFrom { set; get; }

        /// <summary> 金額(終了) </summary>
        public decimal MoneyTo { set; get; }
        /// <summary> 科目区分 </summary>
        public KmkCalcType KmkCalcType { set;get; }

        /// <summary> 売掛金消込の検索で使用する条件 </summary>
        public BEDealDataCondition DealDataCondition { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 会計共通集計条件クラスのインスタンスを生成
        /// </summary>
        public BEAccCondition()
        {
            // IntervalList and the condition objects below are created here so that a new instance
            // hands the validators, and GetInTranTypeByMgrBuCondition, objects rather than null.
            this.IntervalList = new List<PeriodDate>();

            // Both input-period flags start as true. All other bool properties keep false until a
            // caller sets them.
            this.InputPeriodFrom = true;
            this.InputPeriodTo = true;

            // Empty strings instead of null let these fields pass the null check in ValidateText
            // when a caller never sets them.
            this.RemString1 = String.Empty;
            this.RemString2 = String.Empty;
            this.InputModule = String.Empty;

            // The composite conditions are created empty here. Their contents are still checked by
            // the composite validators, for example ValidateMgrBuCondition on MgrBu.
            this.BuCondition = new BuCondition();
            this.MgrCondition = new MgrCondition();
            this.MgrBu = new MgrBuCondition();
            this.LabelSetting = new LabelSetting();
            this.OtherCondition = new OtherCondition();

            // BuCalcType starts as Bu when ApplicationConfig.AppId equals "Ssc20" and as BuGroup
            // for any other application id.
            this.BuCalcType = (ApplicationConfig.AppId == "Ssc20" ) ? BuCalcType.Bu : BuCalcType.BuGroup;
            this.FractionRoundType = FractionRoundType.RoundDown;
            this.CalcPeriodMonthlyType = CalcPeriodMonthlyType.Current;
            // This default sort is in the allowed list used by Validate_JournalCheckList, so an
            // instance that keeps it passes that check.
            this.SortOrderType = SortOrderTypeFlags.JournalDate | SortOrderTypeFlags.Asc;
            this.CheckJournalType = CheckJournalType.ChangeTaxOrgMoney;
            // The TaxCheckList path of Validate_JournalCheckList only checks that this value is a
            // defined RangeType.
            this.BalanceAmountRangeType = RangeType.Over;
            this.BudgetSortOrderType = BudgetSortOrderTypeFlags.BudgetKind;
            this.BudgetDisplayCondition = new BudgetDisplayCondition();
            this.KmkExpandCondition = new KmkExpandCondition();
            this.KmkExpandConditionINV = new KmkExpandCondition();
            // Deduct is the starting valuation display type. The trial balance, financial
            // statement and analysis validators check only that the value is a defined
            // ValuationDisplayType.
            this.ValuationDisplayType = ValuationDisplayType.Deduct;
            this.BuOutputCondition = new BuOutputCondition();
            this.MgrBuOutputCondition = new MgrBuOutputCondition();
            // デフォルトとして、担当部署を表示するように、初期化しておく。
            this.InTranType = InTranTypeFlags.None | InTranTypeFlags.Mgr | InTranTypeFlags.BuGroup | InTranTypeFlags.Bu;
            // All four bank flags are combined here. ValidateBankCalcType only checks that the
            // value is a valid flags combination.
            this.BankCalcType = BankCalcTypeFlags.Total | BankCalcTypeFlags.NonTotal | BankCalcTypeFlags.Transfer | BankCalcTypeFlags.Paid;
            // ComparePeriod starts at Two and is checked as an enum by
            // Validate_TrialBalancePastComparison.
            this.ComparePeriod = ComparePeriod.Two;

            // 初期値を数値型の最小値、最大値以外を代入
            // 指定なしで空白の場合があるため
            this.JournalNumFrom = 1;
            // With 1 and 99999 the range is already in order, so AdjastFromTo leaves it alone
            // until a caller sets a reversed pair.
            this.JournalNumTo = 99999;
            //変更前の金額範囲の初期値復活
            this.MoneyFrom = -99999999999;
            // MoneyFrom is negative and MoneyTo is positive, so the default amount range is in
            // order and AdjastFromTo does not swap it.
            this.MoneyTo = 999999999999;
            // DealDataCondition is created as well, so a new instance does not expose it as null.
            DealDataCondition = new BEDealDataCondition();
        }

        /// <summary>
        /// Puts the journal number range and the money range into ascending order in place. Each
        /// pair is handled on its own, and equal values stay as they are. Example: JournalNumFrom
        /// 500 and JournalNumTo 100 become 100 and 500. Being internal, it is called only from
        /// inside this assembly.
        /// </summary>
        internal void AdjastFromTo()
        {
            // From, To両方入力された場合
            if (this.JournalNumFrom > this.JournalNumTo)
            {
                // 伝票番号From, Toの入替
                int numTo = this.JournalNumTo;
                this.JournalNumTo = this.JournalNumFrom;
                this.JournalNumFrom = numTo;
            }

            // Same swap for amounts: MoneyFrom 2000 and MoneyTo -500 become -500 and 2000. A pair
            // already in order, such as the constructor defaults, is left unchanged.
            if (this.MoneyFrom > this.MoneyTo)
            {
                // 金額From, Toの入替
                decimal moneyTo = this.MoneyTo;
                this.MoneyTo = this.MoneyFrom;
                this.MoneyFrom = moneyTo;
            }

        }

        #endregion

        #region メソッド
        #region バリデート

        /// <summary>
        /// 伝票チェックリスト向けのExceptionを投出しないバリデート処理。
        /// </summary>
        /// <param name="throwOnError">エラー発生時、例外投出するか</param>
        /// <param name="type">チェックリストの種類</param>
        /// <returns>微妙な値を返すかもだからbool</returns>
		public bool Validate_JournalCheckList(bool throwOnError, CheckListType type)
		{
			// Validateで問題があると、例外を投出する実装方針
			StringBuilder buf = new StringBuilder();

			// チェックにひかかる条件を取ってくるので、厳密に調べない。エラー例外を投出する可能性のある呼び出し方をしない。
			try
			{
                // Each check sits in its own try and is called with throwOnError true, so a
                // failure arrives as a TormetoBEException. The catch adds that message as one line
                // and the later checks still run. The slip-date wording is passed as a literal
                // caption here, not CalcDateFromCaption.
                ValidateDate(this.CalcDateFrom, true, "伝票日付(開始)", this.CalcDateFrom);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				// The end date is checked on its own before the order check below, so an empty end
				// date is reported under its own caption.
				ValidateDate(this.CalcDateTo, true, "伝票日付(終了)", this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                // This order check runs whether or not the two single-date checks above passed.
                ValidateDateFromTo(	this.CalcDateFrom, this.CalcDateTo, true,
                                            "伝票日付(開始)", "伝票日付(終了)",
											this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			// Cash-flow adjusted checklists skip the journal-class range. Every other
			// CheckListType validates it together with the calc dates.
			if ( type != CheckListType.CashFlowAdjustedCheckList )
			{
				try
				{
					ValidateJournalClass(	this.JournalClassFrom, this.JournalClassTo,
												this.CalcDateFrom, this.CalcDateTo, true);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
			}
			try
			{
                // The input period is required here for every checklist type, unlike
                // Validate_JournalBook, which accepts a blank period.
                ValidateDate(this.InputDateFrom, true, "入力期間(開始)", this.InputDateFrom);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateDate(this.InputDateTo, true, "入力期間(終了)", this.InputDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateDateFromTo(  this.InputDateFrom, this.InputDateTo, true,
                                            "入力期間(開始)", "入力期間(終了)",
											this.InputDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				// The accounting-unit selection is checked for every checklist type.
				ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
            // Only the tax checklist checks BalanceAmountRangeType.
            if (type == CheckListType.TaxCheckList)
            {
                try
                {
                    ValidateEnumValue(this.BalanceAmountRangeType, typeof(RangeType), true, BalanceAmountRangeTypeCaption, this.BalanceAmountRangeType);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }
			try
			{
				// ApprovedRank gets the stricter check that forbids AllRank, while UnapprovedRank
				// below only has to be a defined ApprovalClass value.
				ValidateApprovedRank(this.ApprovedRank, true, this.ApprovedRank);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateEnumValue(this.UnapprovedRank, typeof(ApprovalClass), true, UnapprovedRankCaption, this.UnapprovedRank);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                // Both user ids are optional, so requiredItem is false and ValidateId uses its
                // lower bound of 0 instead of 1.
                ValidateId(this.ApproveUser, false, true, ApproveUserCaption, this.ApproveUser);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateId(this.InputUser, false, true, InputUserCaption, this.InputUser);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			// Cash-flow adjusted checklists also skip the input module and input program checks.
			if ( type != CheckListType.CashFlowAdjustedCheckList )
			{
				try
				{
					// InputModule may be empty but not longer than 64 characters.
					ValidateText(this.InputModule, 64, true, true, InputModuleCaption, this.InputModule);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
                    ValidateEnumValue(this.InputProgramClass, typeof(InputProgramClass), true, InputProgramClassCaption, this.InputProgramClass);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
			}
			try
			{
				// Only these six field-and-direction pairs are allowed. The list is built anew on
				// each call and compared by equality inside ValidateSortOrderTypeFlags.
				ValidateSortOrderTypeFlags(this.SortOrderType, new List<SortOrderTypeFlags>(new SortOrderTypeFlags[] {
                    SortOrderTypeFlags.Asc  | SortOrderTypeFlags.JournalNumber,
                    SortOrderTypeFlags.Desc | SortOrderTypeFlags.JournalNumber,
                    SortOrderTypeFlags.JournalDate  | SortOrderTypeFlags.Asc,
                    SortOrderTypeFlags.JournalDate  | SortOrderTypeFlags.Desc,
                    SortOrderTypeFlags.InpDate      | SortOrderTypeFlags.Asc,
                    SortOrderTypeFlags.InpDate      | SortOrderTypeFlags.Desc
				}), true, SortOrderTypeCaption, this.SortOrderType);
			}
			catch (TormetoBEException ex)
			{
                buf.AppendLine(ex.Message);
			}
			// Detail checks run only when UsedDetails is true. The account ids below are optional
			// and are named with debit and credit wording rather than the Caption constants.
			if (this.UsedDetails)
			{
				#region 明細使用時
				try
				{
                    ValidateId(this.Kmk, false, true, "借方主科目", this.Kmk);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
                    ValidateId(this.Hojo, false, true, "借方補助・中科目", this.Hojo);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
                    ValidateId(this.Sho, false, true, "借方小科目", this.Sho);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
                    ValidateId(this.Kmk2, false, true, "貸方主科目", this.Kmk2);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
                    ValidateId(this.Hojo2, false, true, "貸方補助・中科目", this.Hojo2);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
                    ValidateId(this.Sho2, false, true, "貸方小科目", this.Sho2);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
                    // KmkCalcType, MoneyCalcTarget and MoneyCalcType need only be defined values
                    // of their enums. MoneyFrom and MoneyTo themselves are not range-checked here.
                    ValidateEnumValue(this.KmkCalcType, typeof(KmkCalcType), true, KmkCalcTypeCaption, this.KmkCalcType);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
                try
                {
                    ValidateEnumValue(this.MoneyCalcTarget,typeof(MoneyCalcTarget) , true, MoneyCalcTargetCaption, this.MoneyCalcTarget);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateEnumValue(this.MoneyCalcType, typeof(MoneyCalcType), true, MoneyCalcTypeCaption, this.MoneyCalcType);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
				#endregion

				#region 摘要関連
				// Only RemString1 is checked here, up to 256 characters with empty allowed.
				// RemString2 is not validated by this method.
				try
				{
                    ValidateText(this.RemString1, 256, true, true, RemString1Caption, this.RemString1);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
                #endregion
                #region フセン関連
                try
                {
                    // Label ids and text are checked only under UsedDetails on this path.
                    ValidateLabelSetting(this.LabelSetting, true, this.LabelSetting);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion
            }
            // When throwOnError is true, all collected lines are thrown together as one
            // TormetoBEException, and m_InvalidMessage is not updated.
            if (throwOnError && buf.Length > 0)
			{
				throw new TormetoBEException(buf.ToString());
			}

			// エラーメッセージを保存して結果を返す
			if (0 < buf.Length)
			{
				// Without throwing, the text is stored for GetInvalidMessage. The field is written
				// only when errors exist, so a successful run does not change it.
				this.m_InvalidMessage = buf.ToString();
				return false;
			}
			return true;
        }

		#region Validate
		/// <summary>
		/// 無効な場合のエラーメッセージを返します。
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Returns the text stored by the most recent Validate_ call that found errors without
			// throwing, or the empty string the field starts with.
			return this.m_InvalidMessage;
        }

		/// <summary>
		/// 単一プロパティ検証を行います。
		/// いくつかの組み合わせが必要な条件を割愛すれば、これだけでValidate可能なもの
		/// </summary>
		/// <returns>検証を通過したかどうか</returns>
		public bool Validate()
		{
			// Returns true without reading any property. The report-specific Validate_ methods
			// hold the actual checks.
			return true;
		}

		#endregion Validate

		#region CopyTo
		/// <summary>
		/// 内容を複写する。
		/// </summary>
		/// <param name="obj">複写先オブジェクト</param>
		public void CopyTo(BEAccCondition obj)
		{
			// All copying is delegated to BusinessEntityBase.CopyTo. This overload only narrows
			// the parameter type.
			base.CopyTo(obj);
		}
		#endregion CopyTo

		#region Clone
		/// <summary>
		/// ディープクローンを生成する。
		/// </summary>
		/// <returns>内容が見た目同じが参照は異なる、自分を見にいったりしないデータ</returns>
		public new BEAccCondition Clone()
		{
			// Hides the base Clone with new and casts its result back to BEAccCondition. The copy
			// itself is made by BusinessEntityBase.Clone.
			return (BEAccCondition)base.Clone();
		} 
		#endregion clone
		#endregion

		#region Validate処理

		#region プロパティ単体

		/// <summary> 日付チェック </summary>
		public static bool ValidateDate(IntDate date, bool throwOnError, string itemName, object tag)
		{
			// The static validators share one pattern: the checks go to
			// BusinessEntityBase.ValidateItemHelper as a delegate together with throwOnError, and
			// the helper's bool is returned. Here the only check is that the date is not empty.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckDateEmpty(date, false, itemName, tag);
				});
		}

		/// <summary> 会計用 IDのチェック </summary>
		public static bool ValidateId(int Id, bool requiredItem, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
					// An optional id is compared with 0 and a required id with 1, so requiredItem
					// changes only the bound given to CheckGreater. Example: ValidateId(0, true,
					// ...) compares 0 with 1, while ValidateId(0, false, ...) compares 0 with 0.
					int greater = 0;
					if (requiredItem)
					{
						greater = 1;
					}
					EntityValidator.CheckGreater(Id, greater, itemName, tag);
				});
		}

		/// <summary> enumの値チェック</summary>
		public static bool ValidateEnumValue(object target, Type enumType, bool throwOnError, string itemName, object tag)
		{
			// A general enum check: target is boxed as object and checked against enumType, so any
			// enum property can be passed together with its own type.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
					EntityValidator.CheckEnum(target, enumType, itemName, tag);
				});
		}

		/// <summary> 承認区分選択用 承認区分全体というかAllRankがあかんよエラー</summary>
		public static bool ValidateApprovedRank(ApprovalClass approvedRank, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
                    // The value must first be a defined ApprovalClass. AllRank is then refused
                    // separately, because it is defined but not allowed here, with a
                    // TormetoBEEnumException under ApprovedRankCaption.
                    EntityValidator.CheckEnum(approvedRank, typeof(ApprovalClass), ApprovedRankCaption, tag);
					if (approvedRank == ApprovalClass.AllRank)
					{
						throw new TormetoBEEnumException(ApprovedRankCaption, ApprovedRankCaption + "にApprovalClass.AllRank(全階層)を設定することはできません。", tag);
					}
				});
		}

		/// <summary> 推移表間隔表示区分用チェック </summary>
		public static bool ValidateIntervalType(IntervalType intervalType, bool throwOnError, string itemName, object tag)
		{
			// Only checks that the value is defined in IntervalType. The interval dates themselves
			// are checked by ValidateIntervalList.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
                    EntityValidator.CheckEnum(intervalType, typeof(IntervalType), itemName, tag);
				});
		}

		/// <summary> 推移表間隔リスト用チェック </summary>
		public static bool ValidateIntervalList(List<PeriodDate> list, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
					// 各要素内の整合性をチェック
					list.ForEach(
					periodDate =>
					{
						// 開始終了日の存在をチェック。逆転なども許可する
                        EntityValidator.CheckDateEmpty(periodDate.DateFrom, false, itemName, tag);
                        // Each element's DateFrom and DateTo must be non-empty. A DateFrom later
                        // than DateTo within one element is accepted.
                        EntityValidator.CheckDateEmpty(periodDate.DateTo, false, itemName, tag);
					});

					// 要素同士の整合性チェック
					for (int i = 0; i < list.Count-1; i++)
					{
						// Neighbours must join without gap or overlap: if element i ends on day N,
						// element i+1 must start on day N+1. Starting on N+2 leaves a gap and
						// throws TormetoBEDateContinuousnessException. A list with zero or one
						// element skips this loop.
						if (list[i + 1].DateFrom != list[i].DateTo.AddDays(1))
						{
                            throw new TormetoBEDateContinuousnessException(itemName, "推移間隔リストが連続した日付になっていません。", tag);
                        }

                    }
                });
        }
		#endregion プロパティ単体

		#region プロパティ複合
        /// <summary> 事業</summary>
        public static bool ValidateBuCondition(BuCondition buCondition, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // CheckNull runs first, so BuId is read only after the condition has passed
                    // the null check. BuId is then compared with a bound of 0.
                    EntityValidator.CheckNull(buCondition, itemName, tag);
                    EntityValidator.CheckGreater(buCondition.BuId, 0, itemName, tag);
                });
        }
        
		/// <summary> 会計区分(＋事業)チェック </summary>
		public static bool ValidateMgrCondition(MgrCondition mgrCondition, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
                    EntityValidator.CheckNull(mgrCondition, itemName, tag);
                    // Id validation and the id-versus-IsGroup consistency check are delegated to
                    // MgrCondition's own static validators, in that order.
                    Acc.BusinessEntity.MgrCondition.ValidateId(mgrCondition.MgrId, true, itemName, tag);
                    Acc.BusinessEntity.MgrCondition.ValidateConsistency(mgrCondition.MgrId, mgrCondition.IsGroup, true, itemName, tag);
				});
		}
        /// <summary> 会計区分(＋事業)チェック </summary>
        public static bool ValidateMgrBuCondition(MgrBuCondition mgrBuCondition, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    EntityValidator.CheckNull(mgrBuCondition, itemName, tag);
                    // Id, Type and their consistency are checked in that order by MgrBuCondition's
                    // static validators. A throw from an earlier check skips the later ones, so
                    // one call adds at most one message.
                    Acc.BusinessEntity.MgrBuCondition.ValidateId(mgrBuCondition.Id, true, itemName, tag);
                    Acc.BusinessEntity.MgrBuCondition.ValidateType(mgrBuCondition.Type, true, itemName, tag);
                    Acc.BusinessEntity.MgrBuCondition.ValidateConsistency(mgrBuCondition.Id, mgrBuCondition.Type, true, itemName, tag);
                });
        }
        /// <summary> 事業集計方法（事業を指定の時の出力条件チェック） </summary>
        public static bool ValidateBuOutputCondition(BuOutputCondition buOutputCondition, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    EntityValidator.CheckNull(buOutputCondition, itemName, tag);
                    // Unlike the other composite checks, this one forwards the caller's
                    // throwOnError to the BuOutputCondition validators instead of passing true.
                    Acc.BusinessEntity.BuOutputCondition.ValidateBuIdList(buOutputCondition.BuIdList, throwOnError, tag);
                    Acc.BusinessEntity.BuOutputCondition.ValidateClass(buOutputCondition.SelectType, throwOnError, tag);
                });
        }
        /// <summary> 事業集計方法(会計区分を指定の時の出力条件チェック) </summary>
        public static bool ValidateMgrOutputCondition(MgrOutputCondition mgrOutputCondition, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    EntityValidator.CheckNull(mgrOutputCondition, itemName, tag);
                    // Only the MgrIdList of the output condition is checked beyond null, using
                    // MgrOutputCondition's list validator with the caller's throwOnError.
                    Acc.BusinessEntity.MgrOutputCondition.ValidateMgrIdList(mgrOutputCondition.MgrIdList, throwOnError, tag);
                });
        }
		/// <summary> 事業集計方法(会計区分+事業を指定の時の出力条件チェック)</summary>
		public static bool ValidateMgrBuOutputCondition(MgrBuOutputCondition mgrBuOutputCondition, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
                    EntityValidator.CheckNull(mgrBuOutputCondition, itemName, tag);
                    // Checks the MgrIdList and then SelectType through MgrBuOutputCondition's
                    // static validators, forwarding throwOnError. Validate_BuZanReport uses this.
                    Acc.BusinessEntity.MgrBuOutputCondition.ValidateMgrIdList(mgrBuOutputCondition.MgrIdList, throwOnError, tag);
                    Acc.BusinessEntity.MgrBuOutputCondition.ValidateClass(mgrBuOutputCondition.SelectType, throwOnError, tag);
				});
		}

        /// <summary> 仕訳区分(開始・終了)と集計日付のチェック</summary>
		public static bool ValidateJournalClass(JournalClass journalClassFrom, JournalClass journalClassTo, IntDate calcDateFrom, IntDate calcDateTo, bool throwOnError)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
					// 個別ギミックをかけるところ以外は、存在チェックOK
                    EntityValidator.CheckEnum(journalClassFrom, typeof(JournalClass), JournalClassFromCaption, journalClassFrom);
					// Each class must be a defined JournalClass and must also pass
					// CheckJournalClassZan from the accounting validator.
					AccEntityValidator.CheckJournalClassZan(journalClassFrom, JournalClassFromCaption, journalClassFrom);
                    EntityValidator.CheckEnum(journalClassTo, typeof(JournalClass), JournalClassToCaption, journalClassTo);
					AccEntityValidator.CheckJournalClassZan(journalClassTo, JournalClassToCaption, journalClassTo);
					// The order of the two classes is enforced only for a single-day range, and
					// then on the date classes from BEJournalTool.GetDateClass, not on the raw
					// enum numbers. If the dates differ, any pair of valid classes is accepted.
					if (calcDateFrom == calcDateTo)
					{
						string message = "集計開始日付と終了日付が同一の場合、仕訳区分(終了)";
						int dateClassFrom = BEJournalTool.GetDateClass(calcDateFrom, journalClassFrom);
						int dateClassTo = BEJournalTool.GetDateClass(calcDateTo, journalClassTo);
                        // The prepared message text takes the place of the To caption, so the
                        // error names the single-day condition.
                        AccEntityValidator.CheckMagnitudeCorrelationInt(dateClassFrom, dateClassTo, JournalClassFromCaption, message, journalClassTo);
					} 
				});
		}
		/// <summary> 仕訳区分から始終</summary>
		public static bool ValidateJournalClass(JournalClass journalClassFrom, JournalClass journalClassTo, bool throwOnError)
		{
			// This overload has no dates, so it always compares the two classes as integers: a
			// From whose enum value is above To fails for every range.
			// Validate_FinancialStatements, Validate_AnalysisSheet and
			// Validate_AnalysisSheet_CalculateRowListOutput use it.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
					// 個別ギミックをかけるところ以外は、存在チェックOK
                    EntityValidator.CheckEnum(journalClassFrom, typeof(JournalClass), JournalClassFromCaption, journalClassFrom);
					AccEntityValidator.CheckJournalClassZan(journalClassFrom, JournalClassFromCaption, journalClassFrom);
                    EntityValidator.CheckEnum(journalClassTo, typeof(JournalClass), JournalClassToCaption, journalClassTo);
					AccEntityValidator.CheckJournalClassZan(journalClassTo, JournalClassToCaption, journalClassTo);
					// 大小チェック (数値の)
					AccEntityValidator.CheckMagnitudeCorrelationInt((int)journalClassFrom, (int)journalClassTo, JournalClassFromCaption, JournalClassToCaption, journalClassTo);
				});
		}

		/// <summary> 日付FROM-TO EntityValidatorの中身引っ越し</summary>
        public static bool ValidateDateFromTo(IntDate dateFrom, IntDate dateTo, bool throwOnError, string fromItemName, string toItemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
					// Only the order is checked here. Whether each date is empty is left to
					// ValidateDate, which callers run beforehand as separate steps.
					AccEntityValidator.CheckMagnitudeCorrelationDate(dateFrom, dateTo, toItemName, fromItemName, tag);
				});
		}

		/// <summary>
		/// 文字列の検証。
		/// </summary>
		/// <param name="target">チェック対象</param>
		/// <param name="maxlength">許容文字数</param>
		/// <param name="allowEmpty">空文字を許すか、許さない場合は空文字を異常値とする</param>
		/// <param name="throwOnError">エラー時例外発生させるかどうか</param>
        /// <param name="itemName">チェック対象項目名</param>
        /// <param name="tag">エラー箇所特定用</param>
        /// <returns></returns>
		public static bool ValidateText(string target, int maxlength, bool allowEmpty, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
					delegate
					{
                        EntityValidator.CheckNull(target, itemName, tag);
						// Null is rejected in every case, emptiness only when allowEmpty is false,
						// and the length limit applies in both cases.
						if (!allowEmpty)
						{
                            EntityValidator.CheckEmpty(target, itemName, tag);
						}
                        EntityValidator.CheckLength(target, maxlength, itemName, tag);
					});
		}

		/// <summary>
		/// 伝票チェックリスト向けの摘要1, 摘要2入力関連のチェック。最低1件入力してある。
		/// </summary>
		/// <param name="rem1">入力摘要1</param>
		/// <param name="rem2">入力摘要2</param>
		/// <param name="requiredBoth">摘要1, 摘要2両方が入力必須か</param>
		/// <param name="throwOnError">エラー時例外投出フラグ</param>
		/// <returns>ちゃんと入ってた</returns>
		public static bool ValidateRemStrings(string rem1, string rem2, bool requiredBoth, bool throwOnError)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
					delegate
					{
						// With requiredBoth, both strings must be non-empty and at most 256
						// characters. Both are checked even if the first one fails, as long as
						// ValidateText returns without throwing.
						if (requiredBoth)
						{
							ValidateText(rem1, 256, false, true, RemString1Caption, rem1);
							ValidateText(rem2, 256, false, true, RemString2Caption, rem2);
						}
						else
						{
							// IsNullOrEmpty treats null and empty alike, so two null strings fail
							// the at-least-one rule below rather than the null check in
							// ValidateText.
							bool blank1 = String.IsNullOrEmpty(rem1);
							bool blank2 = String.IsNullOrEmpty(rem2);
							// 摘要 つまり両方空であったらエラー
							if (blank1 && blank2)
							{
								string message = String.Format("{0}と{1}の少なくとも一方が指定されていなければなりません。", RemString1Caption, RemString2Caption);
								// Two line breaks and the name of this method are appended to the
								// message. The exception carries a null tag.
								message += String.Format("{0}{0}{1}", Environment.NewLine, "呼び出し元メソッドは、BEAccCondition.ValidateRemStrings です。");
								throw new TormetoBEFlagsException("摘要", message, null);
							}
							// それ以外 { rem1 != mtStr or rem2 != mtStr }, つまり片方だけ入力の場合。
							// blank1 and (!blank2), (!blank1) and (blank2), (!blank and !blank2) 全て含む
							if ( !blank1 )
							{
								// Only non-blank strings are length-checked. Example: an empty
								// rem1 and a 300-character rem2 fail only on rem2's 256-character
								// limit.
								ValidateText(rem1, 256, false, true, RemString1Caption, rem1);
							}
							if ( !blank2 )
							{
								ValidateText(rem2, 256, false, true, RemString2Caption, rem2);
							}
						}
					});
        }

        /// <summary>
        /// 伝票チェックリスト向けのフセン入力チェック
        /// </summary>
        /// <param name="target">チェック対象フセン設定</param>
        /// <param name="throwOnError">エラー時投出フラグ</param>
        /// <param name="tag">エラー箇所特定用</param>
        /// <returns></returns>
        public static bool ValidateLabelSetting(LabelSetting target, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    EntityValidator.CheckNull(target, LabelCaption, tag);
                    // IdList must be non-null before ForEach reads it. Each id is then compared
                    // with bound 0, and Text is limited to 30 characters. An empty IdList passes.
                    EntityValidator.CheckNull(target.IdList, LabelIdCaption, tag);
                    // リストの要素をチェック
                    target.IdList.ForEach(
                    id =>
                    {
                        EntityValidator.CheckGreater(id, 0, LabelIdCaption, tag);
                    });
                    EntityValidator.CheckLength(target.Text, 30, LabelTextCaption, tag);
                });
        }

        /// <summary>合計残高試算表対象データIDのチェック</summary>
        public static bool ValidateTrialBalanceHeaderId(int trialBalanceHeaderId, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // null orに1以上であるか
                    EntityValidator.CheckNull(trialBalanceHeaderId, itemName, tag);
                    // Bound 1 here matches the bound ValidateId uses for a required id.
                    EntityValidator.CheckGreater(trialBalanceHeaderId, 1, itemName, tag);
                });
        }

        /// <summary>
        /// Checks only that the value is a valid combination of OutputSheetTypeFlags, under the
        /// caller's item name.
        /// </summary>
        public static bool ValidateOutputSheetTypeFlags(OutputSheetTypeFlags sheetTypeFlags, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    EntityValidator.CheckFlags(sheetTypeFlags, typeof(OutputSheetTypeFlags), itemName, tag);
                });
        }
        /// <summary>
        /// The condition must be non-null, and then its KmkRank must be a defined KmkRank value. No
        /// other member of KmkExpandCondition is examined.
        /// </summary>
        public static bool ValidateKmkExpandCondition(KmkExpandCondition kmkExpandCondition, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                 delegate
                 {
                     EntityValidator.CheckNull(kmkExpandCondition, itemName, tag);
                     EntityValidator.CheckEnum(kmkExpandCondition.KmkRank, typeof(KmkRank), itemName, tag);
                 });
        }
		/// <summary> 集計方法 </summary>
		public static bool ValidateCalcType(CalcType calcType, bool throwOnError, string itemName, object tag)
		{
			// Used by the balance list and comparison validators. It only checks that the value is
			// defined in CalcType.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
                    EntityValidator.CheckEnum(calcType, typeof(CalcType), itemName, tag);
				});
		}
		/// <summary> 出力単位</summary>
		public static bool ValidateMonetaryUnitType(MonetaryUnitType monetaryUnitType, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
                    EntityValidator.CheckEnum(monetaryUnitType, typeof(MonetaryUnitType), itemName, tag);
				});
		}
        /// <summary>並び順</summary>
        public static bool ValidateSortOrderTypeFlags(SortOrderTypeFlags dispOrderTypeFlags, List<SortOrderTypeFlags> flagsList, bool throwOnError, string itemName, object tag)
        {
            // Two stages: the value must first be a valid flags value, and then, if flagsList has
            // at least one entry, it must equal one of those entries exactly. A null or empty
            // flagsList accepts any valid flags value.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate()
                {
                    EntityValidator.CheckFlags(dispOrderTypeFlags, typeof(SortOrderTypeFlags), itemName, tag);

                    if (flagsList != null && flagsList.Count > 0 && !flagsList.Exists(flags => { return (flags == dispOrderTypeFlags); }))
                    {
                        // The message names the item and appends the method name after two line
                        // breaks, like ValidateRemStrings.
                        string message = string.Format("{0}に設定可能な値ではありません。", itemName);
                        message += String.Format("{0}{0}{1}", Environment.NewLine, "呼び出し元メソッドは、BEAccCondition.ValidateDispOrderTypeFlags です。");
                        throw new TormetoBEFlagsException(itemName, message, tag);
                    }
                });
        }
		/// <summary> 集計期間 </summary>
		public static bool ValidateCalcPeriodMonthlyType(CalcPeriodMonthlyType calcPeriodMonthlyType, bool throwOnError, string itemName, object tag)
		{
			// CalcPeriodMonthlyType is checked with CheckFlags rather than CheckEnum, so a
			// combined value is judged as a flags combination.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
                    EntityValidator.CheckFlags(calcPeriodMonthlyType, typeof(CalcPeriodMonthlyType), itemName, tag);
				});
		}

		/// <summary> 月度の指定方法 </summary>
		public static bool ValidateCalcPeriodCompareType(CalcPeriodCompareType calcPeriodCompareType, bool throwOnError, string itemName, object tag)
		{
			// Also checked as flags. Validate_TrialBalancePastComparison calls it first, before
			// branching on the Monthly value.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
                    EntityValidator.CheckFlags(calcPeriodCompareType, typeof(CalcPeriodCompareType), itemName, tag);
				});
		}

		/// <summary> 集計指定数 </summary>
		public static bool ValidateItemizedStateValue(int itemizedStateValue, bool throwOnError, string itemName, object tag)
		{
			// Called by Validate_KmkDetailedStatement only for ItemizedStateType.Manual. The value
			// is compared with a lower bound of 1 and an upper bound of 9999.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    EntityValidator.CheckGreater(itemizedStateValue, 1, itemName, tag);
                    EntityValidator.CheckLessThan(itemizedStateValue, 9999, itemName, tag);
                });
		}

		/// <summary>端数処理</summary>
		public static bool ValidateFractionRoundType(FractionRoundType fractionRoundType, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
					// RoundNothing is a defined value, so it gets past CheckEnum and is refused
					// explicitly below. The constructor's RoundDown default passes.
					EntityValidator.CheckEnum(fractionRoundType, typeof(FractionRoundType), FractionRoundTypeCaption, tag);
					// NothingはNG
					if (fractionRoundType == FractionRoundType.RoundNothing)
					{
						throw new TormetoBEEnumException(FractionRoundTypeCaption, FractionRoundTypeCaption + "にFractionRoundType.RoundNothing(端数処理しない)を設定することはできません。", tag);
					}
				});
		}

		/// <summary>シンプルintリスト中身チェック</summary>
		public static bool ValidateIdList(List<int> idList, bool throwOnError, string itemName, object tag)
		{
			// The list itself must be non-null. Each element is compared with bound 1, a stricter
			// bound than the 0 used for label ids in ValidateLabelSetting.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
					delegate
					{
                        EntityValidator.CheckNull(idList, itemName, tag);
						idList.ForEach(id =>
						{
                            EntityValidator.CheckGreater(id, 1, itemName, tag);
                        });
					});
		}

		/// <summary> 予算表示条件チェック </summary>
		public static bool ValidateBudgetDisplayCondition(BudgetDisplayCondition budgetDisplayCondition, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate
				{
					// Revision numbers are validated only when Revision is set: both ends within
					// bounds 1 and 12, From not above To, and a defined BudgetMoneyKind.
					if (budgetDisplayCondition.Revision)
					{
						EntityValidator.CheckGreater(budgetDisplayCondition.RevisionNumberFrom, (short)1, "補正次数の開始", tag);
						EntityValidator.CheckLessThan(budgetDisplayCondition.RevisionNumberFrom, (short)12, "補正次数の開始", tag);
						EntityValidator.CheckGreater(budgetDisplayCondition.RevisionNumberTo, (short)1, "補正次数の終了", tag);
						EntityValidator.CheckLessThan(budgetDisplayCondition.RevisionNumberTo, (short)12, "補正次数の終了", tag);
						AccEntityValidator.CheckMagnitudeCorrelationInt(budgetDisplayCondition.RevisionNumberFrom, budgetDisplayCondition.RevisionNumberTo, "補正次数の開始", "補正次数の終了", tag);
                        EntityValidator.CheckEnum(budgetDisplayCondition.RevisionBudgetMoney, typeof(BudgetMoneyKind), "補正予算の金額", tag);
					}
					// Divert counts follow the same steps with bounds 1 and 99, and only when
					// Divert is set. With both flags off, any condition passes.
					if (budgetDisplayCondition.Divert)
					{
						EntityValidator.CheckGreater(budgetDisplayCondition.DivertNumberFrom, (short)1, "流用回数の開始", tag);
						EntityValidator.CheckLessThan(budgetDisplayCondition.DivertNumberFrom, (short)99, "流用回数の開始", tag);
						EntityValidator.CheckGreater(budgetDisplayCondition.DivertNumberTo, (short)1, "流用回数の終了", tag);
						EntityValidator.CheckLessThan(budgetDisplayCondition.DivertNumberTo, (short)99, "流用回数の終了", tag);
						AccEntityValidator.CheckMagnitudeCorrelationInt(budgetDisplayCondition.DivertNumberFrom, budgetDisplayCondition.DivertNumberTo, "流用回数の開始", "流用回数の終了", tag);
                        EntityValidator.CheckEnum(budgetDisplayCondition.DivertBudgetMoney, typeof(BudgetMoneyKind), "予算流用の金額", tag);
					}
				});
		}

		/// <summary> 予算並び順チェック</summary>
		public static bool ValidateBudgetSortOrderTypeFlags(BudgetSortOrderTypeFlags dispOrderTypeFlags, List<BudgetSortOrderTypeFlags> flagsList, bool throwOnError, string itemName, object tag)
		{
			// The same two-stage rule as ValidateSortOrderTypeFlags, applied to budget sort flags.
			// Validate_BudgetCheckList supplies six allowed combinations when its type is 0.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate()
                {
                    EntityValidator.CheckFlags(dispOrderTypeFlags, typeof(BudgetSortOrderTypeFlags), itemName, tag);

                    if (flagsList != null && flagsList.Count > 0 && !flagsList.Exists(flags => { return (flags == dispOrderTypeFlags); }))
                    {
                        string message = string.Format("{0}に設定可能な値ではありません。", itemName);
                        message += String.Format("{0}{0}{1}", Environment.NewLine, "呼び出し元メソッドは、BEAccCondition.ValidateDispOrderTypeFlags です。");
                        throw new TormetoBEFlagsException(itemName, message, tag);
                    }
                });
		}
        /// <summary>評価勘定の出力方法</summary>
        public static bool ValidateValuationDisplayType(ValuationDisplayType valuationDisplayType, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // Used by the trial balance, financial statement and analysis validators. It
                    // only checks that the value is a defined ValuationDisplayType.
                    EntityValidator.CheckEnum(valuationDisplayType, typeof(ValuationDisplayType), itemName, tag);
                });
        }
        /// <summary> 内部取引区分チェック</summary>
        public static bool ValidateInTranType(InTranTypeFlags inTranType, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The value is judged as a flags combination, which fits the constructor's
                // combined default of None, Mgr, BuGroup and Bu.
                EntityValidator.CheckFlags(inTranType, typeof(InTranTypeFlags), itemName, tag);
            });
        }
        /// <summary> 銀行振込集計区分チェック </summary>
        public static bool ValidateBankCalcType(BankCalcTypeFlags bankCalcType, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Checked as flags, so a combined selection of bank calc types is judged as a
                // whole.
                EntityValidator.CheckFlags(bankCalcType, typeof(BankCalcTypeFlags), itemName, tag);
            });
        }
        /// <summary> 経営資料用比較期数チェック </summary>
        public static bool ValidateComparePeriod(ComparePeriod comparePeriod, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Only checks that the value is a defined ComparePeriod.
                EntityValidator.CheckEnum(comparePeriod, typeof(ComparePeriod), itemName, tag);
            });
        }

        public static bool ValidateOtherCondition(OtherCondition otherCondition, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The value only has to be non-null; the contents of OtherCondition are not
                // examined.
                EntityValidator.CheckNull(otherCondition, itemName, tag);
            });
        }
		#endregion プロパティ複合

		#region クラスメソッド
		/// <summary> 現金預金日報用チェック </summary>
		public bool Validate_CashDepositReport(bool throwOnError)
		{
			// Validateで問題があると、例外を投出する実装方針
			StringBuilder buf = new StringBuilder();

            #region このレポートで使われる可能性のある項目 
            // Cash deposit report: checks the calc dates and their order, the journal-class range,
            // the account expand condition and MgrBu. Every check runs, and the failures are
            // joined afterwards.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            } 
            #endregion


            // Same closing step as the other Validate_ methods: throw all lines at once, or store
            // them and return false.
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }

		/// <summary> 日計表チェック</summary>
		public bool Validate_DailyAccount(bool throwOnError)
		{
			// Validateで問題があると、例外を投出する実装方針
			StringBuilder buf = new StringBuilder();
			#region すべて使われる
			try
			{
                // Only CalcDateFrom is checked as a date here, under the slip-date caption.
                // CalcDateTo still feeds ValidateJournalClass, which orders the classes when it
                // equals CalcDateFrom.
                ValidateDate(this.CalcDateFrom, true, SlipDateCaption, this.CalcDateFrom);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				// The calc dates are compared for equality inside this call, so a CalcDateTo left
				// different from CalcDateFrom turns the journal-class order check off.
				ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
											this.CalcDateFrom, this.CalcDateTo, true);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				// MgrBu is the last check of the daily account, after the date and journal-class
				// checks.
				ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			} 
			#endregion

			if (throwOnError && buf.Length > 0)
			{
				throw new TormetoBEException(buf.ToString());
			}

			// エラーメッセージを保存して結果を返す
			if (0 < buf.Length)
			{
				this.m_InvalidMessage = buf.ToString();
				return false;
			}
			return true;
        }

		/// <summary> 補助残高表チェック</summary>
		public bool Validate_HojoZanReport(bool throwOnError, bool isCalc)
		{
			// Validateで問題があると、例外を投出する実装方針
			StringBuilder buf = new StringBuilder();
			#region 全て使われる
			// When isCalc is true the main account becomes a required id. Otherwise Kmk is not
			// checked at all.
			if (isCalc)
			{
				try
				{
                    ValidateId(this.Kmk , true, true, KmkIdCaption, this.Kmk);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
			}
			try
			{
                // The date, order, journal-class and MgrBu checks below run whatever isCalc is.
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
											this.CalcDateFrom, this.CalcDateTo, true);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			} 
			#endregion

			if (throwOnError && buf.Length > 0)
			{
				throw new TormetoBEException(buf.ToString());
			}

			// エラーメッセージを保存して結果を返す
			if (0 < buf.Length)
			{
				this.m_InvalidMessage = buf.ToString();
				return false;
			}
			return true;
        }
        /// <summary>得意先収支計算書/仕入先収支計算書用 チェック</summary>
        public bool Validate_CustomerIncomeAndExpenditureAccounts(CustomerAccountsType type, bool throwOnError, bool isCalc)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();

            #region 一部使われない項目
            // The required id depends on the statement type: the Sho id for ShoAccounts, and the
            // Hojo id for every other type, named as a sub account for HojoAccounts and as a
            // middle account otherwise. Nothing is required when isCalc is false.
            if (isCalc)
            {
                // 補助科目の場合 補助科目が必須
                if (type != CustomerAccountsType.ShoAccounts)
                {
                    string itemName = type == CustomerAccountsType.HojoAccounts ? HojoIdCaption : CyuIdCaption;
                    try
                    {
                        ValidateId(this.Hojo,  true, true, itemName, this.Hojo);
                    }
                    catch (TormetoBEException ex)
                    {
                        buf.AppendLine(ex.Message);
                    }
                }
                else
                {
                    // 小科目の場合 小科目が必須
                    try
                    {
                        ValidateId(this.Sho, true, true, ShoIdCaption, this.Sho);
                    }
                    catch (TormetoBEException ex)
                    {
                        buf.AppendLine(ex.Message);
                    }
                }
            }
            #endregion
            #region すべて使われる項目
            try
            {
                // Common checks for both statement types: the calc dates, their order, the
                // journal-class range and MgrBu.
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion

            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>スタンプチェック</summary>
        public bool Validate_StampReport(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();

            #region すべて使われる項目 
            // Stamp report: the date and journal-class checks, plus Stamp as a defined StampMode
            // and MgrBu.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateEnumValue(this.Stamp, typeof(StampMode), true, StampCaption, this.Stamp);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            } 
            #endregion

            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>仕訳日計表チェック</summary>
        public bool Validate_JournalBook(bool throwOnError, bool isFindId)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて使われる項目
            try
            {
                // The journal book names the calc dates with the slip-date range captions rather
                // than the calc-date captions.
                ValidateDate(this.CalcDateFrom, true, SlipDateRangeFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, SlipDateRangeToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
                                                SlipDateRangeFromCaption, SlipDateRangeToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            // 入力期間のValidateは、入力期間が空白でない場合のみ行う。
            // →入力期間の入力がなくても処理が可能なことを考慮しての変更です。
            if (!this.InputDateFrom.IsEmpty())
            {
                // When either input date is blank, the comparison is skipped, and neither input
                // date is checked on its own on this path.
                if(!this.InputDateTo.IsEmpty())
                {
                    try
                    {
                        ValidateDateFromTo(this.InputDateFrom, this.InputDateTo, true,
                                                InputDateFromCaption, InputDateToCaption,
                                                this.InputDateTo);
                    }
                    catch (TormetoBEException ex)
                    {
                        buf.AppendLine(ex.Message);
                    }
				}
            }

			// MgrBu is checked only when isFindId is true.
			if (isFindId)
			{
				try
				{
					ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
			}
			try
            {
                // The input user is optional, and the input module may be empty but not longer
                // than 64 characters.
                ValidateId(this.InputUser, false, true, InputUserCaption, this.InputUser);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateText(this.InputModule, 64, true, true, InputModuleCaption, this.InputModule);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // The label setting and OtherCondition are checked for every journal book call,
                // not only under UsedDetails.
                ValidateLabelSetting(this.LabelSetting, true, this.LabelSetting);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateOtherCondition(this.OtherCondition, true, OtherConditionCaption, this.OtherCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            } 
            #endregion
            // Detail checks under UsedDetails: optional Kmk, Hojo and Sho ids, plus RemString1 up
            // to 256 characters named simply as the remark.
            if (this.UsedDetails)
			{
				#region 明細使用時
				try
				{
                    ValidateId(this.Kmk, false, true, KmkIdCaption, this.Kmk);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
					ValidateId(this.Hojo, false, true, HojoCyuIdCaption, this.Hojo);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
					ValidateId(this.Sho, false, true, ShoIdCaption, this.Sho);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				#endregion

				#region 摘要一部使用
				try
				{
                    ValidateText(this.RemString1, 256, true, true, "摘要", this.RemString1);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}	
				#endregion
			}

			if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }

        /// <summary>印紙検査明細書チェック</summary>
        public bool Validate_StampAccounts(bool throwOnError, bool isFindId)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();

            #region すべて使われる項目
            // Stamp accounts: dates, journal classes and Stamp are always checked, MgrBu and the
            // optional account ids only with isFindId, and the label setting always.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateEnumValue(this.Stamp, typeof(StampMode), true, StampCaption, this.Stamp);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            } 
            #endregion
            if (isFindId)
            {
                #region FindID時
                // On the find-id path MgrBu is required, while the account ids are optional.
                try
                {
                    ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateId(this.Kmk, false, true, KmkIdCaption, this.Kmk);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateId(this.Hojo, false, true, CyuIdCaption, this.Kmk);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateId(this.Sho, false, true, ShoIdCaption, this.Sho);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion

            }
            #region 念の為フセン 一括支払依頼書で使わないというが、検索条件設定画面は流用するので残しておく
            // The label check runs on every call, whatever isFindId is.
            try
            {
                ValidateLabelSetting(this.LabelSetting, true, this.LabelSetting);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            } 
            #endregion

            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }

        /// <summary>消費税一覧集計チェック</summary>
        public bool Validate_TaxAccounts(bool throwOnError, bool isFindId)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();

            #region すべて使われる項目
            // Tax accounts: the calc dates, their order and the journal-class range are always
            // checked, and the label setting at the end.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            if (isFindId)
            {
                #region FindID時
                try
                {
                    // Tax is an optional id here. Together with MgrBu and the account ids it is
                    // checked only on the find-id path.
                    ValidateId(this.Tax, false, true, TaxIdCaption, this.Tax);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateId(this.Kmk, false, true, KmkIdCaption, this.Kmk);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateId(this.Hojo, false, true, CyuIdCaption, this.Kmk);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateId(this.Sho, false, true, ShoIdCaption, this.Sho);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion

            }
            #region フセン 一括支払依頼書で使わないというが、検索条件設定画面は流用するので残しておく
            try
            {
                ValidateLabelSetting(this.LabelSetting, true, this.LabelSetting);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion

            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>科目補助分析表チェック</summary>
        public bool Validate_AccountAnalysisReport(bool throwOnError, bool isCalc)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();

            #region 全て使われる項目
            // When isCalc is true the main account is required. The dates, journal classes, expand
            // condition and MgrBu below are checked in every case.
            if (isCalc)
            {
                try
                {
                    ValidateId(this.Kmk, true, true, KmkIdCaption, this.Kmk);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(   this.CalcDateFrom, this.CalcDateTo, true,
                                                    CalcDateFromCaption, CalcDateToCaption,
                                                    this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // The account expand condition must be non-null with a defined KmkRank.
                ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>銀行振込依頼書チェック</summary>
        public bool Validate_BankTransferReport(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて使われる項目
            // Bank transfer report: the calc dates, their order, the journal-class range,
            // BankCalcType as flags and MgrBu.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // The bank calc caption is a literal here; the class has no Caption constant for
                // it.
                ValidateBankCalcType(this.BankCalcType, true, "銀行振込集計区分", this.BankCalcType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            } 
            #endregion

            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>合計残高試算表チェック</summary>
        public bool Validate_TrialBalance(bool throwOnError, TrialBalanceType type)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて使われる項目
            // Trial balance: the calc dates, their order, the journal-class range, the expand
            // condition and the monetary unit are checked for every TrialBalanceType.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMonetaryUnitType(this.MonetaryUnitType, true, MonetaryUnitTypeCaption, this.MonetaryUnitType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            // UseAnalysisPattern picks the scope check: a required AnalysisPatternId when a
            // breakdown pattern is used, MgrBu otherwise. The two are never both checked.
            if (this.UseAnalysisPattern)
            {
                #region 内訳パターン使う場合
                try
                {
                    ValidateId(this.AnalysisPatternId, true, true, AnalysisPatternIdCaption, this.AnalysisPatternId);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion
            }
            else
            {
                #region 内訳パターンを使わない場合
                try
                {
                    ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                } 
                #endregion
            }

            #region TrialBalanceTypeによって異なるチェック
            // Extra checks per TrialBalanceType: TrialBalance adds the valuation display type, Rem
            // adds RemType and at least one remark string, and the three budget report types add
            // BudgetCalc. Any other type adds nothing.
            switch (type)
            {
                case TrialBalanceType.TrialBalance: // 合計残高試算表のみ
                    #region TrialBalance
                    try
                    {
                        ValidateValuationDisplayType(this.ValuationDisplayType, true, ValuationDisplayTypeCaption, this.ValuationDisplayType);
                    }
                    catch (TormetoBEException ex)
                    {
                        buf.AppendLine(ex.Message);
                    }
                    break;
                    #endregion
                case TrialBalanceType.Rem:
                    #region Rem
                    try
					{
						ValidateEnumValue(this.RemType, typeof(RemType), true, RemTypeCaption, this.RemType);
					}
					catch (TormetoBEException ex)
					{
						buf.AppendLine(ex.Message);
					}
					try
					{
						// requiredBoth is false, so one remark is enough, and each filled remark
						// may have up to 256 characters.
						ValidateRemStrings(this.RemString1, this.RemString2, false, true);
					}
					catch (TormetoBEException ex)
					{
						buf.AppendLine(ex.Message);
					}
					break;
                    #endregion
                case TrialBalanceType.BudgetMonthlyReport:
                case TrialBalanceType.BudgetTrendsMonthlyReport:
                case TrialBalanceType.UkagaiBudgetMonthlyReport:
                    #region ～報告書
					try
					{
						// The three budget report types share this single BudgetCalc check as a
						// defined YearMonthType.
						ValidateEnumValue(this.BudgetCalc, typeof(YearMonthType), true, BudgetCalcCaption, this.BudgetCalc);
					}
					catch (TormetoBEException ex)
					{
						buf.AppendLine(ex.Message);
					}
                    break;
                    #endregion
            }
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>ワークシートチェック</summary>
        public bool Validate_WorkSheet(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();

            #region すべて使われる項目
            // Work sheet: the calc dates, their order, the expand condition and MgrBu. No
            // journal-class check runs for this report.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>財務諸表チェック</summary>
        public bool Validate_FinancialStatements(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();

            #region すべて使われる項目
            // Financial statements use the ValidateJournalClass overload without dates, so the
            // class order is compared on enum values for every range length.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // RemarkOutput, the expand condition, the valuation display type and MgrBu are the
                // further checks for this report.
                ValidateEnumValue(this.RemarkOutput, typeof(RemarkOutput), true, RemarkOutputCaption, this.RemarkOutput);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateValuationDisplayType(this.ValuationDisplayType, true, ValuationDisplayTypeCaption, this.ValuationDisplayType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>経営資料チェック</summary>
        public bool Validate_AnalysisSheet(bool throwOnError, AnalysisSheetType type)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region ほゞすべて使われる項目
            // Analysis sheet: the common checks use the journal-class overload without dates. No
            // MgrBu check is made for any AnalysisSheetType.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateValuationDisplayType(this.ValuationDisplayType, true, ValuationDisplayTypeCaption, this.ValuationDisplayType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            // Every type except Wam validates KmkExpandCondition.
            if (type != AnalysisSheetType.Wam)
            {
                try
                {
                    ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }
            // Extra checks by type: InTran adds the elimination target, and Job and InTran both
            // add BudgetAnalysisSheet. Example: Job gets the budget check but not the elimination
            // target.
            if (type == AnalysisSheetType.InTran)
            {
                // 内部取引
                try
                {
                    ValidateEnumValue(this.InTranEliminationTarget, typeof(InTranEliminationTarget), true, InTranEliminationTargetCaption, this.InTranEliminationTarget);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }
            if (type == AnalysisSheetType.Job || type == AnalysisSheetType.InTran)
            {
                // 損益帳票または内部取引帳票
                try
                {
                    ValidateEnumValue(this.BudgetAnalysisSheet, typeof(BudgetAnalysisSheet), true, BudgetAnalysisSheetCaption, this.BudgetAnalysisSheet);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }

        /// <summary>経営資料明細書一覧出力データの集計チェック</summary>
        public bool Validate_AnalysisSheet_CalculateRowListOutput(bool throwOnError, AnalysisSheetType type)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region 集計メソッドで使う項目だけ
            // A subset of Validate_AnalysisSheet without the valuation display and
            // expand-condition checks, but with the same type-dependent extras.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            if (type == AnalysisSheetType.InTran)
            {
                // 内部取引
                try
                {
                    ValidateEnumValue(this.InTranEliminationTarget, typeof(InTranEliminationTarget), true, InTranEliminationTargetCaption, this.InTranEliminationTarget);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }
            if (type == AnalysisSheetType.Job || type == AnalysisSheetType.InTran)
            {
                // 損益帳票または内部取引帳票
                try
                {
                    ValidateEnumValue(this.BudgetAnalysisSheet, typeof(BudgetAnalysisSheet), true, BudgetAnalysisSheetCaption, this.BudgetAnalysisSheet);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            } 
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }

        /// <summary>キャッシュフロー計算書チェック</summary>
        public bool Validate_CashFlowStatements(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて使われる項目
            // Cash flow statements: the common date and journal-class checks, plus the calendar
            // mode, expand condition, MgrBu and InTranType flags.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // KoyomiModeSetting only has to be a defined KoyomiMode.
                ValidateEnumValue(this.KoyomiModeSetting, typeof(KoyomiMode),
										true, KoyomiModeSettiongCaption, this.KoyomiModeSetting);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
            }
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				// InTranType is checked as flags under a literal caption.
				ValidateInTranType(this.InTranType, true, "内部取引区分", this.InTranType);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
            #endregion
			if (throwOnError && buf.Length > 0)
			{
				throw new TormetoBEException(buf.ToString());
			}

			// エラーメッセージを保存して結果を返す
			if (0 < buf.Length)
			{
				this.m_InvalidMessage = buf.ToString();
				return false;
			}
			return true;
        }
        /// <summary>総勘定元帳チェック</summary>
        public bool Validate_GeneralLeger(GeneralLedgerFindIdType type, bool validateId, bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて使われる項目
            // General ledger: the calc dates, their order and the journal-class range are checked
            // for every GeneralLedgerFindIdType.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
			// With UsedDetails, the counterpart ids are checked as optional ids under counterpart
			// captions.
			if (this.UsedDetails)
			{
				#region 明細使用時
				try
				{
                    ValidateId(this.Kmk2, false, true, KmkId2Caption, this.Kmk2);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
                    ValidateId(this.Hojo2, false, true, HojoCyuId2Caption, this.Hojo2);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				try
				{
                    ValidateId(this.Sho2, false, true, ShoId2Caption, this.Sho2);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				#endregion
            }
            // validateId turns on the required-id checks. TransferList requires the Transfer id
            // instead of Kmk; every other type requires Kmk, and Hojo, HojoRem and HojoInTran also
            // require Hojo. MgrBu is checked for every type on this path.
            if (validateId)
            {
                if (type != GeneralLedgerFindIdType.TransferList)
                {
                    #region 主科目利用区分
                    try
                    {
                        ValidateId(this.Kmk, true, true, KmkIdCaption, this.Kmk);
                    }
                    catch (TormetoBEException ex)
                    {
                        buf.AppendLine(ex.Message);
                    }
                    #endregion
                    #region 補助科目利用区分
                    switch (type)
                    {
                        case GeneralLedgerFindIdType.Hojo:
                        case GeneralLedgerFindIdType.HojoRem:
                        case GeneralLedgerFindIdType.HojoInTran:
                            {
                                try
                                {
                                    ValidateId(this.Hojo, true, true, HojoIdCaption, this.Hojo);
                                }
                                catch (TormetoBEException ex)
                                {
                                    buf.AppendLine(ex.Message);
                                }
                            }
                            break;
                    } 
                    #endregion
                }
                else
                {
                    #region 銀行振込リスト 出力区分
                    try
                    {
                        ValidateId(this.Transfer, true, true, "振込先", this.Transfer);
                    }
                    catch (TormetoBEException ex)
                    {
                        buf.AppendLine(ex.Message);
                    }
                    #endregion
                }
                #region 事業利用区分
                try
                {
                    ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion
            }
            #region 摘要使用のパターン
            // The remark types need RemType and at least one remark string, whatever validateId
            // is.
            if (type == GeneralLedgerFindIdType.KmkRem || type == GeneralLedgerFindIdType.HojoRem)
            {
                try
                {
                    ValidateEnumValue(this.RemType, typeof(RemType), true, RemTypeCaption, this.RemType);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateRemStrings(this.RemString1, this.RemString2, false, true);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }
            #endregion
            #region 予算のパターン
            // Only KmkBudget checks BudgetCalc, named with a literal caption.
            if (type == GeneralLedgerFindIdType.KmkBudget)
            {
                try
                {
                    ValidateEnumValue(this.BudgetCalc, typeof(YearMonthType), true, "集計予算の設定", this.BudgetCalc);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }
            #endregion
			#region 内部取引のパターン
			// KmkInTran and HojoInTran check InTranType as flags.
			if (type == GeneralLedgerFindIdType.KmkInTran || type == GeneralLedgerFindIdType.HojoInTran)
			{
				try
				{
					ValidateInTranType(this.InTranType, true, "内部取引区分", this.InTranType);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
			}
			#endregion
			#region 銀行振込リストのパターン
			// TransferList checks BankCalcType as flags in addition to the Transfer id checked
			// under validateId.
			if (type == GeneralLedgerFindIdType.TransferList)
            {
                try
                {
                    ValidateBankCalcType(this.BankCalcType, true, "銀行振込集計区分", this.BankCalcType);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }
            #endregion
            #region フセン
            // The label setting is checked for every type.
            try
            {
                ValidateLabelSetting(this.LabelSetting, true, this.LabelSetting);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
		/// <summary>CF調整表チェック</summary>
		public bool Validate_CFGeneralLeger(bool  validateId, bool throwOnError)
		{
			// Validateで問題があると、例外を投出する実装方針
			StringBuilder buf = new StringBuilder();

			#region 全て使われる項目
			// CF adjustment ledger: the common date and journal-class checks always run, as do the
			// label and CFCalcType checks below.
			try
			{
				ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
											this.CalcDateFrom, this.CalcDateTo, true);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			// validateId adds a required Kmk and the MgrBu check.
			if (validateId)
			{
				#region 主科目利用区分
				try
				{
					ValidateId(this.Kmk , true, true, KmkIdCaption, this.Kmk);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				#endregion
				#region 事業利用区分
				try
				{
					ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				#endregion
			}
			#region フセン
			try
			{
				ValidateLabelSetting(this.LabelSetting, true, this.LabelSetting);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			#endregion
			#region CFsakujo
			try
			{
				// CFCalcType only has to be a defined value of its enum.
				ValidateEnumValue(this.CFCalcType, typeof(CFCalcType), true, CFCalcTypeCaption, this.CFCalcType);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			#endregion
			#endregion
			if (throwOnError && buf.Length > 0)
			{
				throw new TormetoBEException(buf.ToString());
			}

			// エラーメッセージを保存して結果を返す
			if (0 < buf.Length)
			{
				this.m_InvalidMessage = buf.ToString();
				return false;
			}
			return true;
		}
		/// <summary>残高一覧表/摘要一覧表チェック</summary>
        public bool Validate_TrialBalanceList(bool throwOnError, bool isRemList)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて使われる項目
            // Balance and remark lists share the date, journal-class, expand-condition and
            // CalcType checks.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
			try
			{
                ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
            try
            {
                ValidateCalcType(this.CalcType, true, CalcTypeCaption, this.CalcType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion

            // isRemList chooses the scope check: remark lists use AnalysisPatternId or MgrBu
            // depending on UseAnalysisPattern, while balance lists check only the valuation
            // display type and no scope at all.
            if (isRemList)
            {
                if (this.UseAnalysisPattern)
                {
                    #region 内訳パターン 使用 集計方法 内訳パターンベース
                    try
                    {
                        ValidateId(this.AnalysisPatternId, true, true, AnalysisPatternIdCaption, this.AnalysisPatternId);
                    }
                    catch (TormetoBEException ex)
                    {
                        buf.AppendLine(ex.Message);
                    }
                    #endregion
                }
                else
                {
                    #region 内訳パターン 不使 集計方法 事業ベース
                    try
                    {
                        ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
                    }
                    catch (TormetoBEException ex)
                    {
                        buf.AppendLine(ex.Message);
                    }
                    #endregion
                }
            }
            else
            {
                #region 残高一覧表の場合
                try
                {
                    ValidateValuationDisplayType(this.ValuationDisplayType, true, ValuationDisplayTypeCaption, this.ValuationDisplayType);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                } 
                #endregion
            }
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }

        /// <summary>残高一覧表/摘要一覧表明細書一覧出力データの集計チェック</summary>
        public bool Validate_TrialBalanceList_CalculateRowListOutput(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region 集計メソッドで使う項目だけ
            // Only the fields the row-list aggregation reads: the calc dates, their order, the
            // journal-class range and CalcType.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalcType(this.CalcType, true, CalcTypeCaption, this.CalcType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            } 
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
		/// <summary>科目/補助残高表チェック</summary>
		public bool Validate_TotalLedger(TotalLedgerFindIdType type, bool validateId, bool throwOnError)
		{
			// Validateで問題があると、例外を投出する実装方針
			StringBuilder buf = new StringBuilder();
			#region すべて使う
			// Total ledger: the common date and journal-class checks, plus CalcUnitType as a
			// defined enum.
			try
			{
				ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
												CalcDateFromCaption, CalcDateToCaption,
												this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
											this.CalcDateFrom, this.CalcDateTo, true);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			// 科目列
			try
			{
				ValidateEnumValue(this.CalcUnitType, typeof(CalcUnitType), true, CalcUnitTypeCaption, this.CalcUnitType);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			#endregion

			// validateId requires Kmk, and for the Hojo type also Hojo. Other
			// TotalLedgerFindIdType values add nothing in the switch.
			if (validateId)
			{
				#region 科目利用区分
				try
				{
					ValidateId(this.Kmk, true, true, KmkIdCaption, this.Kmk);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
				#endregion
				#region 補助科目利用区分
				switch (type)
				{
					case TotalLedgerFindIdType.Hojo:
						{
							try
							{
								ValidateId(this.Hojo, true, true, HojoIdCaption, this.Hojo);
							}
							catch (TormetoBEException ex)
							{
								buf.AppendLine(ex.Message);
							}
						}
						break;
				} 
				#endregion
			}
			#region 事業利用区分
			// MgrBu is checked whatever validateId is.
			try
			{
				ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			#endregion
			if (throwOnError && buf.Length > 0)
			{
				throw new TormetoBEException(buf.ToString());
			}

			// エラーメッセージを保存して結果を返す
			if (0 < buf.Length)
			{
				this.m_InvalidMessage = buf.ToString();
				return false;
			}
			return true;
		}
        /// <summary>消費税集計チェック</summary>
        public bool Validate_TaxReport(bool throwOnError)
		{
			// Validateで問題があると、例外を投出する実装方針
			StringBuilder buf = new StringBuilder();
			#region 全て使われる項目
			// Tax report: the calc dates, their order, the journal-class range, MgrBu and the
			// expand condition, with no type-dependent branches.
			try
			{
				ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
											this.CalcDateFrom, this.CalcDateTo, true);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
				ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateKmkExpandCondition(this.KmkExpandCondition, true, KmkExpandConditionCaption, this.KmkExpandCondition);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			} 
			#endregion

			if (throwOnError && buf.Length > 0)
			{
				throw new TormetoBEException(buf.ToString());
			}

			// エラーメッセージを保存して結果を返す
			if (0 < buf.Length)
			{
				this.m_InvalidMessage = buf.ToString();
				return false;
			}
			return true;
        }
        /// <summary>月度残高チェック</summary>
        public bool Validate_TrialBalanceMonthly(bool throwOnError, TrialBalanceType type)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて使われる項目
            try
            {
                // The monthly trial balance does not check the calc dates themselves. They still
                // reach ValidateJournalClass, which orders the classes on a single-day range, and
                // the interval settings below define the months.
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalcType(this.CalcType, true, CalcTypeCaption, this.CalcType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateIntervalType(this.IntervalType, true, IntervalTypeCaption, this.IntervalType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // The intervals must join without gaps, as checked in ValidateIntervalList.
                ValidateIntervalList(this.IntervalList, true, IntervalListCaption, this.IntervalList);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            // As in Validate_TrialBalance, either a required AnalysisPatternId or MgrBu is
            // checked, never both.
            if (this.UseAnalysisPattern)
            {
                #region 内訳パターンを使用している時
                try
                {
                    ValidateId(this.AnalysisPatternId, true, true, AnalysisPatternIdCaption, this.AnalysisPatternId);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion
            }
            else
            {
                #region 内訳パターンを使わない時
                try
                {
                    ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion
            }
            // Only the TrialBalanceMonthly type adds the monthly period flags and the valuation
            // display type.
            if (type == TrialBalanceType.TrialBalanceMonthly)	// 合計残高試算表(月度)のみ
            {
                #region 合計残高試算表(月度)
                try
                {
                    ValidateCalcPeriodMonthlyType(this.CalcPeriodMonthlyType, true, CalcPeriodMonthlyTypeCaption, this.CalcPeriodMonthlyType);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateValuationDisplayType(this.ValuationDisplayType, true, ValuationDisplayTypeCaption, this.ValuationDisplayType);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                } 
                #endregion
            }
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>仕訳番号チェック</summary>
        public bool Validate_JournalNumberCheckList(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region 全て使われる項目
            try
            {
                // The journal number checklist requires only a defined CheckItemType. MgrBu is
                // checked when present.
                ValidateEnumValue(this.CheckItemType, typeof(CheckItemType), true, CheckItemTypeCaption, this.CheckItemType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            // A null MgrBu skips the check here instead of failing the null check inside
            // ValidateMgrBuCondition.
            if (this.MgrBu != null)
            {
                try
                {
                    ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }

            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>合計残高試算表(比較)チェック</summary>
        public bool Validate_TrialBalancePastComparison(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region ほゞすべて使われる項目
            // Past comparison: the compare type is checked first because the next branch depends
            // on it.
            try
            {
                ValidateCalcPeriodCompareType(this.CalcPeriodCompareType, true, CalcPeriodCompareTypeCaption, this.CalcPeriodCompareType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            // Only Monthly requires both calc dates to be non-empty. Other compare types skip
            // those two checks, but the order and journal-class checks below still run.
            if (this.CalcPeriodCompareType == CalcPeriodCompareType.Monthly)
            {
                #region 月度範囲指定の場合
                #region 両方必要
                try
                {
                    ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion
                #endregion
            }

            try
            {
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // ComparePeriod, the valuation display type, the expand condition and CalcType are
                // checked for every compare type.
                ValidateComparePeriod(this.ComparePeriod, true, ComparePeriodCaption, this.ComparePeriod);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateValuationDisplayType(this.ValuationDisplayType, true, ValuationDisplayTypeCaption, this.ValuationDisplayType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkExpandCondition(this.KmkExpandCondition, true,
                                                KmkExpandConditionCaption, this.KmkExpandCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalcType(this.CalcType, true, CalcTypeCaption, this.CalcType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            // A required AnalysisPatternId when a breakdown pattern is used, MgrBu otherwise.
            if (this.UseAnalysisPattern)
            {
                #region 内訳を使う
                try
                {
                    ValidateId(this.AnalysisPatternId, true, true, AnalysisPatternIdCaption, this.AnalysisPatternId);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion
            }
            else
            {
                #region 内訳を使わない
                try
                {
                    ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                } 
                #endregion
            }                  
                if (throwOnError && buf.Length > 0)
				{
					throw new TormetoBEException(buf.ToString());
				}

                // エラーメッセージを保存して結果を返す
                if (0 < buf.Length)
                {
                    this.m_InvalidMessage = buf.ToString();
                    return false;
                }
                return true;
            }

        /// <summary>予算チェック</summary>
        public bool Validate_Budget(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて使われる項目
            // Budget: only MgrBu and NpcBudgetType are checked; no dates are involved.
            try
			{
				ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
			}
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			}
			try
			{
                ValidateEnumValue(this.NpcBudgetType, typeof(NpcBudgetType), true, NpcBudgetTypeCaption, this.NpcBudgetType);
            }
			catch (TormetoBEException ex)
			{
				buf.AppendLine(ex.Message);
			} 
			#endregion
			if (throwOnError && buf.Length > 0)
			{
				throw new TormetoBEException(buf.ToString());
			}

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }

        /// <summary>出力予算の選択チェック</summary>
        public bool Validate_BudgetCheckList(bool throwOnError, int type)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region ほゞすべて使われる項目 NpcBudgetを除く
            // Budget checklist: the checks common to every type come first, then the branch on the
            // integer type.
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateEnumValue(this.KoyomiModeSetting, typeof(KoyomiMode),
                                true, KoyomiModeSettiongCaption, this.KoyomiModeSetting);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateEnumValue(this.RemarkOutput, typeof(RemarkOutput), true, RemarkOutputCaption, this.RemarkOutput);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // The approval and user checks match the journal checklist: AllRank is refused for
                // ApprovedRank, and the user ids are optional.
                ValidateApprovedRank(this.ApprovedRank, true, this.ApprovedRank);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateEnumValue(this.UnapprovedRank, typeof(ApprovalClass), true, UnapprovedRankCaption, this.UnapprovedRank);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateId(this.ApproveUser, false, true, ApproveUserCaption, this.ApproveUser);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateId(this.InputUser, false, true, InputUserCaption, this.InputUser);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // BudgetKind must be a defined YearMonthType, named with a literal caption.
                ValidateEnumValue(this.BudgetKind, typeof(YearMonthType), true, "出力予算の選択", this.BudgetKind);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateEnumValue(this.MonetaryUnitType, typeof(MonetaryUnitType), true, MonetaryUnitTypeCaption, this.MonetaryUnitType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkExpandCondition(this.KmkExpandCondition, true, KmkExpandConditionCaption, this.KmkExpandCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            // type 1 checks NpcBudgetType. Any other value checks BudgetDisplayCondition, and type
            // 0 also limits BudgetSortOrderType to six field-and-direction pairs.
            if (type == 1)	// 詳細仕訳帳のみ
            {
                #region 詳細仕訳帳
                try
                {
                    ValidateEnumValue(this.NpcBudgetType, typeof(NpcBudgetType), true, NpcBudgetTypeCaption, this.NpcBudgetType);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                #endregion
            }
            else
            {
                #region 予算伝票一覧チェック
                try
                {
                    ValidateBudgetDisplayCondition(this.BudgetDisplayCondition, true, this.BudgetDisplayCondition);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                if (type == 0)	// 予算伝票一覧のみ
                {
                    try
                    {
                        ValidateBudgetSortOrderTypeFlags(this.BudgetSortOrderType,
                            new List<BudgetSortOrderTypeFlags>(new BudgetSortOrderTypeFlags[]{
                                BudgetSortOrderTypeFlags.BudgetKind | BudgetSortOrderTypeFlags.Asc,
                                BudgetSortOrderTypeFlags.BudgetKind | BudgetSortOrderTypeFlags.Desc,
                                BudgetSortOrderTypeFlags.BudgetDate | BudgetSortOrderTypeFlags.Asc,
                                BudgetSortOrderTypeFlags.BudgetDate | BudgetSortOrderTypeFlags.Desc,
                                BudgetSortOrderTypeFlags.InputDate  | BudgetSortOrderTypeFlags.Asc,
                                BudgetSortOrderTypeFlags.InputDate  | BudgetSortOrderTypeFlags.Desc})
                                , true, SortOrderTypeCaption, this.BudgetSortOrderType);
                    }
                    catch (TormetoBEException ex)
                    {
                        buf.AppendLine(ex.Message);
                    }
                }
                #endregion
            }
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>資金予実チェック</summary>
        public bool Validate_CashFlowJournalCheckList(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region ほゞすべて使われる項目
            // Cash-flow journal checklist: both the calc period and the input period are required
            // and ordered.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.InputDateFrom, true, InputDateFromCaption, this.InputDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.InputDateTo, true, InputDateToCaption, this.InputDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(this.InputDateFrom, this.InputDateTo, true,
                                                InputDateFromCaption, InputDateToCaption,
                                                this.InputDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // CFCalcType must be a defined value.
                ValidateEnumValue(this.CFCalcType, typeof(CFCalcType), true, CFCalcTypeCaption, this.CFCalcType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            // A null MgrBu skips the check, as in Validate_JournalNumberCheckList.
            if (this.MgrBu != null)
			{
				try
				{
					ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
				}
				catch (TormetoBEException ex)
				{
					buf.AppendLine(ex.Message);
				}
            }
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>科目内訳明細書チェック</summary>
        public bool Validate_KmkDetailedStatement(bool throwOnError, bool isCalc)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region ほゞすべて使われる項目
            // Itemized statement: each calc date is checked for emptiness, but their order is not
            // compared here.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                // ItemizedStateType must be defined; its Manual value also brings in
                // ItemizedStateValue below.
                ValidateEnumValue(this.ItemizedStateType, typeof(ItemizedStateType), true, ItemizedStateTypeCaption, this.ItemizedStateType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            // For Manual, the value is checked against the bounds 1 and 9999.
            if (this.ItemizedStateType == ItemizedStateType.Manual)
            {
                #region 科目内訳明細書の選択 Manual
                try
                {
                    ValidateItemizedStateValue(this.ItemizedStateValue, true, ItemizedStateValueCaption, this.ItemizedStateValue);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                } 
                #endregion
            }
            // isCalc makes Kmk a required id.
            if (isCalc)
            {
                try
                {
                    ValidateId(this.Kmk, true, true, KmkIdCaption, this.Kmk);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
            }

            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>単品部分業績分析表用チェック</summary>
        public bool Validate_BusinessAnalysisReport(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region ほゞすべて使われる項目
            // Business analysis: each calc date, the journal-class range and FractionRoundType,
            // which must not be RoundNothing. No MgrBu check is made.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateFractionRoundType(this.FractionRoundType, true, this.FractionRoundType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        /// <summary>銀行振込依頼書チェック</summary>
        public bool Validate_BankTransferRequestForm(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて
            // The transfer request form checks only the calc dates and their order.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion

            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

			// エラーメッセージを保存して結果を返す
			if (0 < buf.Length)
			{
				this.m_InvalidMessage = buf.ToString();
				return false;
			}
			return true;
		}
        /// <summary>税区分集計明細書候補チェック</summary>
        public bool Validate_TaxReport_KmkTaxClass(bool throwOnError)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべての項目
            // Tax class candidates: the calc dates, their order, the journal-class range and
            // MgrBu.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo( this.CalcDateFrom, this.CalcDateTo, true,
                                                CalcDateFromCaption, CalcDateToCaption,
                                                this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            } 
            #endregion
            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }

        /// <summary>部課財源管理チェック</summary>
        public bool Validate_BuZanReport(bool throwOnError, BuZanFindIdType type, bool isCalc)
        {
            // Validateで問題があると、例外を投出する実装方針
            StringBuilder buf = new StringBuilder();
            #region すべて使われる項目
            // The calc dates are checked one by one but are not compared with each other here.
            try
            {
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalClass(this.JournalClassFrom, this.JournalClassTo,
                                            this.CalcDateFrom, this.CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(this.MgrBu, true, MgrBuConditionCaption, this.MgrBu);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            #endregion
            // isCalc requires Kmk, while Hojo and Sho stay optional.
            if (isCalc)
            {
                #region 集計ボタンを押した時のチェック
                try
                {
                    ValidateId(this.Kmk, true, true, KmkIdCaption, this.Kmk);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateId(this.Hojo, false, true, HojoIdCaption, this.Hojo);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                }
                try
                {
                    ValidateId(this.Sho, false, true, ShoIdCaption, this.Sho);
                }
                catch (TormetoBEException ex)
                {
                    buf.AppendLine(ex.Message);
                } 
                #endregion
            }

            try
            {
                // BuCalcType and MgrBuOutputCondition are checked for every BuZanFindIdType, after
                // the isCalc checks.
                ValidateEnumValue(this.BuCalcType, typeof(BuCalcType), true, BuCalcTypeCaption, this.BuCalcType);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuOutputCondition(this.MgrBuOutputCondition, true, MgrBuOutputCondntionCaption, this.MgrBuOutputCondition);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            // Only BudgetReport adds the BudgetCalc check, named with a literal caption.
            switch (type)
			{
				case BuZanFindIdType.BudgetReport:
					#region 部課財源管理(予算)の場合
					try
					{
						ValidateEnumValue(this.BudgetCalc, typeof(YearMonthType), true, "集計予算の設定", this.BudgetCalc);
					}
					catch (TormetoBEException ex)
					{
						buf.AppendLine(ex.Message);
					}
					break;
					#endregion
			}

            if (throwOnError && buf.Length > 0)
            {
                throw new TormetoBEException(buf.ToString());
            }

            // エラーメッセージを保存して結果を返す
            if (0 < buf.Length)
            {
                this.m_InvalidMessage = buf.ToString();
                return false;
            }
            return true;
        }
        #endregion クラスメソッド
        #endregion Validate処理


        #region 内部取引関係処理

        /// <summary>
        /// 内部取引区分を取得する。
        /// </summary>
        /// <returns>内部取引区分</returns>
        public InTranType GetInTranType()
        {
            // GetInTranType is not called by any validator here. It returns None when InTranCalc
            // is false and otherwise uses the MgrBu mapping.
            if (this.InTranCalc)
            {
                return GetInTranTypeByMgrBuCondition();
            }
            else
            {
                return Acc.BusinessEntity.InTranType.None;
            }
        }

        /// <summary>
        /// 会計区分＋事業から内部取引区分を取得する。
        /// </summary>
        /// <returns>内部取引区分</returns>
        private InTranType GetInTranTypeByMgrBuCondition()
        {
            // Mapping by MgrBu.Type. Example: Mgr with Id 5 gives BuGroup, Mgr with Id 0 gives
            // Mgr, BuGroup gives Bu, Bu gives None, and MgrGroup returns InTranTypeSelect. Any
            // other Type throws TormetoException.
            switch (this.MgrBu.Type)
            {
                case MgrBuConditionType.Mgr:
                    if (this.MgrBu.Id != 0)
                    {
                        // 会計区分指定なら、BuGroup
                        return Acc.BusinessEntity.InTranType.BuGroup;
                    }
                    else
                    {
                        // 会計区分＋事業指定なら、通常
                        return Acc.BusinessEntity.InTranType.Mgr;
                    }
                case MgrBuConditionType.BuGroup:
                    // 事業指定なら、Bu
                    return Acc.BusinessEntity.InTranType.Bu;
				case MgrBuConditionType.Bu:
					return Acc.BusinessEntity.InTranType.None;
				case MgrBuConditionType.MgrGroup:
					// 全社指定なら、内部取引区分選択
					return InTranTypeSelect;
				default:
                    throw new TormetoException("会計区分+事業が不正です。");
            }
        }
		#endregion
		#endregion
	}
	#endregion
}
