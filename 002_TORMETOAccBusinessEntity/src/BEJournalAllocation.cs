/*
 * Holds one allocation record and checks it field by field. The record carries source account
 * keys, aggregation settings, debit and credit account keys with amounts and tax, a summary text
 * and a list of BEJournal entries. Each public static Validate method takes one value and runs
 * EntityValidator checks inside a lambda handed to ValidateItemHelper from the base type, along
 * with a tag. The instance Validate calls those methods in a fixed order with throwOnError true,
 * catches TormetoBEException from each, and stores the joined messages in m_InvalidMessage, which
 * GetInvalidMessage returns, so Validate must run before GetInvalidMessage reports anything.
 * Property setters store values unchecked, except CalculationCode and Summary, which turn null
 * into an empty string and trim trailing whitespace.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳
    /// </summary>
    [Serializable]
    public class BEJournalAllocation : BusinessEntityBase, IMgrMasterLock, IBuMasterLock, IKmkMasterLock, ICloneable
    {
        /// <summary>
        /// Private, unlike the other captions. ValidateJournalList uses it as the item name both
        /// for a null list and for a null element, so both cases report under the same caption.
        /// </summary>
        private const string JournalListCaption = "仕訳リスト";
        /// <summary>
        /// Public const values are copied into referencing assemblies at compile time, so a change
        /// to this value or to MasterName reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const string PhysicalTableName = "JournalAllocation"; //物理テーブル名
        public const string MasterName = "仕訳配賦"; //対象としているマスタ名
        /// <summary>
        /// Only JournalList needs setup here. The other fields start at their declared initializers
        /// or type defaults, so a new instance has Id 0, State Registered, empty CalculationCode
        /// and Summary, FundTradeMode false and zero amounts.
        /// </summary>
        public BEJournalAllocation()
        {
            // With an empty list, a freshly built entity has no elements for ValidateJournalList
            // to walk. The property setter can still replace the list with null, which then
            // reaches the CheckNull call there.
            JournalList = new List<BEJournal>();
        }
        /// <summary>
        ///  仕訳リスト
        /// </summary>
        public List<BEJournal> JournalList { get; set; }

        /// <summary>
        /// Compares the id with 0 through CheckGreater under IdCaption, and Validate runs this
        /// check first with the id itself as the tag. Whether 0 passes is decided inside
        /// EntityValidator.CheckGreater, the same helper the other numeric checks here use with
        /// bounds of 0 or 1.
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The checks run inside a lambda so ValidateItemHelper can decide from throwOnError
            // what happens when a check throws. Every static validator in this class follows this
            // shape. Validate passes true and catches TormetoBEException around each call.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// Matches a capital T followed by three digits, four characters in all, which agrees with
        /// CalculationCodeLength. Without RegexOptions.ECMAScript, .NET treats \d as any Unicode
        /// decimal digit, so digits from other scripts also match. The pattern is unanchored, so
        /// CheckCalculationCode compares the match length with the string length to require a
        /// whole-string match.
        /// </summary>
        private const string CalculationCodePattern = @"T\d{3}";

        #region BEJournalAllocation

        /// <summary>
        /// 仕訳配賦ID
        /// </summary>
        public const string IdCaption = "仕訳配賦ID";
        /// <summary>
        /// 仕訳配賦ID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// 入力プログラム区分
        /// </summary>
        public const string InputProgramClassCaption = "入力プログラム区分";
        /// <summary>
        /// 入力プログラム区分
        /// </summary>
        private InputProgramClass m_InputProgramClass;

        /// <summary>
        /// 伝票日付
        /// </summary>
        public const string DateCaption = "伝票日付";
        /// <summary>
        /// 伝票日付
        /// </summary>
        private IntDate m_Date;

        /// <summary>
        /// 仕訳区分
        /// </summary>
        public const string JournalClassCaption = "仕訳区分";
        /// <summary>
        /// 仕訳区分
        /// </summary>
        private JournalClass m_JournalClass;

        /// <summary>
        /// 状態区分
        /// </summary>
        public const string StateCaption = "状態区分";
        /// <summary>
        /// 状態区分
        /// </summary>
        private JournalState m_State = JournalState.Registered;

        /// <summary>
        /// 集計開始日付
        /// </summary>
        public const string CalcPeriodFromCaption = "集計開始日付";
        /// <summary>
        /// 集計開始日付
        /// </summary>
        private IntDate m_CalcPeriodFrom;

        /// <summary>
        /// 集計終了日付
        /// </summary>
        public const string CalcPeriodToCaption = "集計終了日付";
        /// <summary>
        /// 集計終了日付
        /// </summary>
        private IntDate m_CalcPeriodTo;

        /// <summary>
        /// 集計開始仕訳区分
        /// </summary>
        public const string JournalClassCalcFromCaption = "集計開始仕訳区分";
        /// <summary>
        /// 集計開始仕訳区分
        /// </summary>
        private JournalClass m_JournalClassCalcFrom;

        /// <summary>
        /// 集計終了仕訳区分
        /// </summary>
        public const string JournalClassCalcToCaption = "集計終了仕訳区分";
        /// <summary>
        /// 集計終了仕訳区分
        /// </summary>
        private JournalClass m_JournalClassCalcTo;

        /// <summary>
        /// 伝票起票単位
        /// </summary>
        public const string AllocationSplitModeCaption = "伝票起票単位";
        /// <summary>
        /// 伝票起票単位
        /// </summary>
        private AllocationSplitMode m_AllocationSplitMode;

        /// <summary>
        /// 仮科目の使用
        /// </summary>
        public const string AllocationTempKmkUseModeCaption = "仮科目の使用";
        /// <summary>
        /// 仮科目の使用
        /// </summary>
        private AllocationTempKmkUseMode m_AllocationTempKmkUseMode;

        /// <summary>
        /// 配賦対象科目
        /// </summary>
        public const string DrCrModeCaption = "配賦対象科目";
        /// <summary>
        /// 配賦対象科目
        /// </summary>
        private DrCrMode m_DrCrMode;

        /// <summary>
        /// 配賦元税計算モード
        /// </summary>
        public const string TaxCalcModeCaption = "配賦元税計算モード";
        /// <summary>
        /// 配賦元税計算モード
        /// </summary>
        private TaxCalcMode m_TaxCalcMode;

        /// <summary>
        /// 配賦元会計区分ID
        /// </summary>
        public const string MgrIdCaption = "配賦元会計区分ID";
        /// <summary>
        /// 配賦元会計区分ID
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// 配賦元事業ID
        /// </summary>
        public const string BuIdCaption = "配賦元事業ID";
        /// <summary>
        /// 配賦元事業ID
        /// </summary>
        private int m_BuId;

        /// <summary>
        /// 配賦元主科目ID
        /// </summary>
        public const string KmkIdCaption = "配賦元主科目ID";
        /// <summary>
        /// 配賦元主科目ID
        /// </summary>
        private int m_KmkId;

        /// <summary>
        /// 配賦元補助・中科目ID
        /// </summary>
        public const string HojoIdCaption = "配賦元補助・中科目ID";
        /// <summary>
        /// 配賦元補助・中科目ID
        /// </summary>
        private int m_HojoId;

        /// <summary>
        /// 配賦元小科目ID
        /// </summary>
        public const string ShoIdCaption = "配賦元小科目ID";
        /// <summary>
        /// 配賦元小科目ID
        /// </summary>
        private int m_ShoId;

        /// <summary>
        /// 配賦元税区分ID
        /// </summary>
        public const string TaxClassIdCaption = "配賦元税区分ID";
        /// <summary>
        /// 配賦元税区分ID
        /// </summary>
        private int m_TaxClassId;

        /// <summary>
        /// 配賦元資金区分
        /// </summary>
        public const string FundTradeModeCaption = "配賦元資金区分";
        /// <summary>
        /// 配賦元資金区分
        /// </summary>
        private bool m_FundTradeMode = false;

        /// <summary>
        /// 配賦基準ID
        /// </summary>
        public const string AllocationBasisIdCaption = "配賦基準ID";
        /// <summary>
        /// 配賦基準ID
        /// </summary>
        private int m_AllocationBasisId;

        /// <summary>
        /// 配賦基準
        /// </summary>
        public const string AllocationBasisCaption = "配賦基準";
        /// <summary>
        /// 配賦基準
        /// </summary>
        private AllocationBasis m_AllocationBasis;

        /// <summary>
        /// 集計帳票区分
        /// </summary>
        public const string CalcPaperTypeCaption = "集計帳票区分";
        /// <summary>
        /// 集計帳票区分
        /// </summary>
        private NpcPaperType m_CalcPaperType;

        /// <summary>
        /// 集計科目ID
        /// </summary>
        public const string CalcKmkIdCaption = "集計科目ID";
        /// <summary>
        /// 集計科目ID
        /// </summary>
        private int m_CalcKmkId;

        /// <summary>
        /// 集計補助・中科目ID
        /// </summary>
        public const string CalcHojoIdCaption = "集計補助・中科目ID";
        /// <summary>
        /// 集計補助・中科目ID
        /// </summary>
        private int m_CalcHojoId;

        /// <summary>
        /// 集計小科目ID
        /// </summary>
        public const string CalcShoIdCaption = "集計小科目ID";
        /// <summary>
        /// 集計小科目ID
        /// </summary>
        private int m_CalcShoId;

        /// <summary>
        /// 集計項目コード
        /// </summary>
        public const string CalculationCodeCaption = "集計項目コード";
        /// <summary>
        /// 集計項目コードの長さ
        /// </summary>
        public const int CalculationCodeLength = 4;

        /// <summary>
        /// 配賦対象金額
        /// </summary>
        public const string MoneyCaption = "配賦対象金額";
        /// <summary>
        /// 配賦対象金額
        /// </summary>
        private decimal m_Money;

        /// <summary>
        /// 消費税額
        /// </summary>
        public const string TaxMoneyCaption = "消費税額";
        /// <summary>
        /// 消費税額
        /// </summary>
        private decimal m_TaxMoney;

        /// <summary>
        /// 借方税計算モード
        /// </summary>
        public const string DrTaxCalcModeCaption = "借方税計算モード";
        /// <summary>
        /// 借方税計算モード
        /// </summary>
        private TaxCalcMode m_DrTaxCalcMode;

        /// <summary>
        /// 借方主科目ID
        /// </summary>
        public const string DrKmkIdCaption = "借方主科目ID";
        /// <summary>
        /// 借方主科目ID
        /// </summary>
        private int m_DrKmkId;

        /// <summary>
        /// 借方補助・中科目ID
        /// </summary>
        public const string DrHojoIdCaption = "借方補助・中科目ID";
        /// <summary>
        /// 借方補助・中科目ID
        /// </summary>
        private int m_DrHojoId;

        /// <summary>
        /// 借方小科目ID
        /// </summary>
        public const string DrShoIdCaption = "借方小科目ID";
        /// <summary>
        /// 借方小科目ID
        /// </summary>
        private int m_DrShoId;

        /// <summary>
        /// 借方税区分ID
        /// </summary>
        public const string DrTaxClassIdCaption = "借方税区分ID";
        /// <summary>
        /// 借方税区分ID
        /// </summary>
        private int m_DrTaxClassId;

        /// <summary>
        /// 借方金額
        /// </summary>
        public const string DrMoneyCaption = "借方金額";
        /// <summary>
        /// 借方金額
        /// </summary>
        private decimal m_DrMoney;

        /// <summary>
        /// 借方消費税額
        /// </summary>
        public const string DrTaxMoneyCaption = "借方消費税額";
        /// <summary>
        /// 借方消費税額
        /// </summary>
        private decimal m_DrTaxMoney;

        /// <summary>
        /// 貸方税計算モード
        /// </summary>
        public const string CrTaxCalcModeCaption = "貸方税計算モード";
        /// <summary>
        /// 貸方税計算モード
        /// </summary>
        private TaxCalcMode m_CrTaxCalcMode;

        /// <summary>
        /// 貸方主科目ID
        /// </summary>
        public const string CrKmkIdCaption = "貸方主科目ID";
        /// <summary>
        /// 貸方主科目ID
        /// </summary>
        private int m_CrKmkId;

        /// <summary>
        /// 貸方補助・中科目ID
        /// </summary>
        public const string CrHojoIdCaption = "貸方補助・中科目ID";
        /// <summary>
        /// 貸方補助・中科目ID
        /// </summary>
        private int m_CrHojoId;

        /// <summary>
        /// 貸方小科目ID
        /// </summary>
        public const string CrShoIdCaption = "貸方小科目ID";
        /// <summary>
        /// 貸方小科目ID
        /// </summary>
        private int m_CrShoId;

        /// <summary>
        /// 貸方税区分ID
        /// </summary>
        public const string CrTaxClassIdCaption = "貸方税区分ID";
        /// <summary>
        /// 貸方税区分ID
        /// </summary>
        private int m_CrTaxClassId;

        /// <summary>
        /// 貸方金額
        /// </summary>
        public const string CrMoneyCaption = "貸方金額";
        /// <summary>
        /// 貸方金額
        /// </summary>
        private decimal m_CrMoney;

        /// <summary>
        /// 貸方消費税額
        /// </summary>
        public const string CrTaxMoneyCaption = "貸方消費税額";
        /// <summary>
        /// 貸方消費税額
        /// </summary>
        private decimal m_CrTaxMoney;

        /// <summary>
        /// 配賦摘要
        /// </summary>
        public const string SummaryCaption = "配賦摘要";
        /// <summary>
        /// 配賦摘要の長さ
        /// </summary>
        public const int SummaryLength = 256;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime = new DateTime();

        /// <summary>
        /// 入力プログラム区分を検証
        /// </summary>
        /// <param name="inputProgramClass">入力プログラム区分</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateInputProgramClass(InputProgramClass inputProgramClass, bool throwOnError, object tag)
        {
            // Works in two stages. CheckEnum covers numbers outside the enum, then the explicit
            // test narrows the accepted set to SimpleAllocation, DirectAllocation and
            // BatchAllocation. A defined but different member passes the first stage and fails the
            // second.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(inputProgramClass, typeof(InputProgramClass), InputProgramClassCaption, tag);
                // Ext
                if (inputProgramClass != InputProgramClass.SimpleAllocation
                    && inputProgramClass != InputProgramClass.DirectAllocation
                    && inputProgramClass != InputProgramClass.BatchAllocation)
                {
                    // Thrown directly from the lambda with the caption, a message naming the three
                    // allowed members and the caller's tag. It leaves the lambda the same way an
                    // EntityValidator exception would.
                    throw new TormetoBEEnumException(
                        InputProgramClassCaption,
                        string.Format("{0}にInputProgramClass.SimpleAllocationまたはInputProgramClass.DirectAllocation"
                            + "またはInputProgramClass.BatchAllocation以外を設定することはできません。",
                            InputProgramClassCaption),
                        tag);
                }
            });
        }

        /// <summary>
        /// 伝票日付を検証
        /// </summary>
        /// <param name="date">伝票日付</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateDate(IntDate date, bool throwOnError, object tag)
        {
            // Only an emptiness test on the date, with the false argument passed through to
            // CheckDateEmpty unchanged. No range or order check ties this date to CalcPeriodFrom
            // or CalcPeriodTo, and Validate does not check those two dates at all.
            return ValidateItemHelper(throwOnError, () =>
            {
                // DateEmpty
                EntityValidator.CheckDateEmpty(date, false, DateCaption, tag);
            });
        }

        /// <summary>
        /// 仕訳区分を検証
        /// </summary>
        /// <param name="journalClass">仕訳区分</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, object tag)
        {
            // C# lets any integer be cast to an enum type, so a stored JournalClass can hold a
            // number with no named member. CheckEnum against typeof(JournalClass) is the guard for
            // that here, and the other enum validators below follow the same shape.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(journalClass, typeof(JournalClass), JournalClassCaption, tag);
            });
        }

        /// <summary>
        /// 状態区分を検証
        /// </summary>
        /// <param name="state">状態区分</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateState(JournalState state, bool throwOnError, object tag = null)
        {
            // The only validator here whose tag defaults to null, so callers may omit it. Like
            // ValidateInputProgramClass, it first checks the enum range and then accepts only
            // Registered and Deleted. Registered is also the initial value of m_State.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(state, typeof(JournalState), StateCaption, tag);
                // Ext
                if (state != JournalState.Registered && state != JournalState.Deleted)
                {
                    // A JournalState member other than the two listed passes CheckEnum but ends
                    // here, and the message names both allowed members.
                    throw new TormetoBEEnumException(
                        StateCaption,
                        string.Format("{0}にJournalState.RegisteredまたはJournalState.Deleted以外を設定することはできません。",
                            StateCaption),
                        tag);
                }
            });
        }

        /// <summary>
        /// 集計開始仕訳区分を検証
        /// </summary>
        /// <param name="journalClassCalcFrom">集計開始仕訳区分</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateJournalClassCalcFrom(JournalClass journalClassCalcFrom, bool throwOnError, object tag)
        {
            // Checked against the full JournalClass range only. No ordering between this start
            // class and JournalClassCalcTo is checked here.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(journalClassCalcFrom, typeof(JournalClass), JournalClassCalcFromCaption, tag);
            });
        }

        /// <summary>
        /// 集計終了仕訳区分を検証
        /// </summary>
        /// <param name="journalClassCalcTo">集計終了仕訳区分</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateJournalClassCalcTo(JournalClass journalClassCalcTo, bool throwOnError, object tag)
        {
            // Mirrors ValidateJournalClassCalcFrom for the end class, reporting under
            // JournalClassCalcToCaption so a message tells the two apart.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(journalClassCalcTo, typeof(JournalClass), JournalClassCalcToCaption, tag);
            });
        }

        /// <summary>
        /// 伝票起票単位を検証
        /// </summary>
        /// <param name="allocationSplitMode">伝票起票単位</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateAllocationSplitMode(AllocationSplitMode allocationSplitMode, bool throwOnError, object tag)
        {
            // A range check only against typeof(AllocationSplitMode); any named member is
            // accepted.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(allocationSplitMode, typeof(AllocationSplitMode), AllocationSplitModeCaption, tag);
            });
        }

        /// <summary>
        /// 仮科目の使用を検証
        /// </summary>
        /// <param name="allocationTempKmkUseMode">仮科目の使用</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateAllocationTempKmkUseMode(AllocationTempKmkUseMode allocationTempKmkUseMode, bool throwOnError, object tag)
        {
            // The same range-only check, applied to AllocationTempKmkUseMode.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(allocationTempKmkUseMode, typeof(AllocationTempKmkUseMode), AllocationTempKmkUseModeCaption, tag);
            });
        }

        /// <summary>
        /// 配賦対象科目を検証
        /// </summary>
        /// <param name="drCrMode">配賦対象科目</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            // A range-only check for DrCrMode. The Dr and Cr validators below run regardless of
            // this value, so it does not switch any side's checks on or off.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
            });
        }

        /// <summary>
        /// 配賦元税計算モードを検証
        /// </summary>
        /// <param name="taxCalcMode">配賦元税計算モード</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode, bool throwOnError, object tag)
        {
            // A range-only check for the source TaxCalcMode. DrTaxCalcMode and CrTaxCalcMode use
            // the same enum and are checked the same way under their own captions.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(taxCalcMode, typeof(TaxCalcMode), TaxCalcModeCaption, tag);
            });
        }

        /// <summary>
        /// 配賦元会計区分IDを検証
        /// </summary>
        /// <param name="mgrId">配賦元会計区分ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            // The bound here is 1, not 0 as for BuId below. KmkId and TaxClassId also use 1, while
            // every other id check in this class uses 0. The exact rule at the bound is inside
            // CheckGreater.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
            });
        }

        /// <summary>
        /// 配賦元事業IDを検証
        /// </summary>
        /// <param name="buId">配賦元事業ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            // Bound 0, unlike MgrId. Changing either bound changes which ids Validate accepts.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
            });
        }

        /// <summary>
        /// 配賦元主科目IDを検証
        /// </summary>
        /// <param name="kmkId">配賦元主科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            // Bound 1, matching MgrId and TaxClassId rather than the 0 used for HojoId and ShoId.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(kmkId, 1, KmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 配賦元補助・中科目IDを検証
        /// </summary>
        /// <param name="hojoId">配賦元補助・中科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            // Bound 0, lower than KmkId's bound of 1.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 配賦元小科目IDを検証
        /// </summary>
        /// <param name="shoId">配賦元小科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
        {
            // Bound 0, the same as HojoId.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 配賦元税区分IDを検証
        /// </summary>
        /// <param name="taxClassId">配賦元税区分ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateTaxClassId(int taxClassId, bool throwOnError, object tag)
        {
            // Bound 1. The debit and credit tax class ids, DrTaxClassId and CrTaxClassId, use 0
            // instead.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(taxClassId, 1, TaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// 配賦基準IDを検証
        /// </summary>
        /// <param name="allocationBasisId">配賦基準ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateAllocationBasisId(int allocationBasisId, bool throwOnError, object tag)
        {
            // Bound 0 for the basis id. The AllocationBasis enum is checked separately, and
            // nothing here ties the two together.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(allocationBasisId, 0, AllocationBasisIdCaption, tag);
            });
        }

        /// <summary>
        /// 配賦基準を検証
        /// </summary>
        /// <param name="allocationBasis">配賦基準</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateAllocationBasis(AllocationBasis allocationBasis, bool throwOnError, object tag)
        {
            // A range-only check for AllocationBasis.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(allocationBasis, typeof(AllocationBasis), AllocationBasisCaption, tag);
            });
        }

        /// <summary>
        /// 集計帳票区分を検証
        /// </summary>
        /// <param name="calcPaperType">集計帳票区分</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCalcPaperType(NpcPaperType calcPaperType, bool throwOnError, object tag)
        {
            // A range-only check for the NpcPaperType stored in CalcPaperType.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(calcPaperType, typeof(NpcPaperType), CalcPaperTypeCaption, tag);
            });
        }

        /// <summary>
        /// 集計科目IDを検証
        /// </summary>
        /// <param name="calcKmkId">集計科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCalcKmkId(int calcKmkId, bool throwOnError, object tag)
        {
            // Bound 0, as for CalcHojoId and CalcShoId below.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(calcKmkId, 0, CalcKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 集計補助・中科目IDを検証
        /// </summary>
        /// <param name="calcHojoId">集計補助・中科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCalcHojoId(int calcHojoId, bool throwOnError, object tag)
        {
            // Bound 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(calcHojoId, 0, CalcHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 集計小科目IDを検証
        /// </summary>
        /// <param name="calcShoId">集計小科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCalcShoId(int calcShoId, bool throwOnError, object tag)
        {
            // Bound 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(calcShoId, 0, CalcShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 集計項目コードを検証
        /// </summary>
        /// <param name="calculationCode">集計項目コード</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCalculationCode(string calculationCode, bool throwOnError, object tag)
        {
            // CheckNull comes first, then the length check with CalculationCodeLength 4, then the
            // pattern. If a null slipped past CheckNull, target.Length in CheckCalculationCode
            // would throw NullReferenceException. Through the property, null never arrives because
            // the setter turns it into an empty string.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null
                EntityValidator.CheckNull(calculationCode, CalculationCodeCaption, tag);
                // Length
                EntityValidator.CheckLength(calculationCode, CalculationCodeLength, CalculationCodeCaption, tag);
                // 正規表現チェック
                CheckCalculationCode(calculationCode, CalculationCodeCaption, tag);
            });
        }

        /// <summary>
        /// Tests for a whole-string match of CalculationCodePattern and rejects leading and
        /// trailing spaces. It raises TormetoBEStringRegexException on failure and simply returns
        /// on success.
        /// </summary>
        private static void CheckCalculationCode(string target, string itemName, object tag)
        {
            // Builds a new Regex on each call. The pattern is a constant, so the outcome depends
            // only on target.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(CalculationCodePattern);
            // Match finds the first hit anywhere, so equal lengths mean the hit spans the whole
            // string. "T123" gives a 4-character match against length 4 and passes, while "XT123"
            // and "T1234" both match "T123", 4 against 5, and fail. "T12X" has no match, 0 against
            // 4, and fails.
            if ((regex.Match(target).Length != target.Length) || target.StartsWith(" ") || target.EndsWith(" "))
            {
                // This copy of the name is used only in the message. The exception's own item name
                // argument below still receives itemName as given.
                string itemNameCaption = itemName;
                if (String.IsNullOrEmpty(itemNameCaption))
                {
                    // Used when the caller passes a null or empty item name, so the message still
                    // has a subject before the particle.
                    itemNameCaption = "この項目";
                }
                // The exception carries the item name, the message, the caller's tag and the
                // pattern itself, so a handler can show which pattern was required.
                throw new TormetoBEStringRegexException(itemName,
                    string.Format("{0}に半角英数字、半角カナ、半角スペース(文字間のみ)以外を入力することはできません。",
                        itemNameCaption),
                    tag,
                    CalculationCodePattern);
            }
        }

        /// <summary>
        /// 配賦対象金額を検証
        /// </summary>
        /// <param name="money">配賦対象金額</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateMoney(decimal money, bool throwOnError, object tag)
        {
            // The lower bound -99999999999 (eleven nines) goes to CheckGreater and the upper bound
            // 999999999999 (twelve nines) goes to CheckLessThan. Whether a value equal to a bound
            // passes is decided by those helpers. CheckZeroEnd gets 0 as its second argument.
            // DrMoney and CrMoney repeat these same three steps with these bounds.
            return ValidateItemHelper(throwOnError, () =>
            {
                // GreaterEqual
                EntityValidator.CheckGreater(money, -99999999999M, MoneyCaption, tag);
                // LessThan
                EntityValidator.CheckLessThan(money, 999999999999M, MoneyCaption, tag);
                // ZeroEnd
                EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag);
            });
        }

        /// <summary>
        /// 消費税額を検証
        /// </summary>
        /// <param name="taxMoney">消費税額</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, object tag)
        {
            // Tax amounts use bounds one digit shorter than the money checks: -9999999999 (ten
            // nines) and 99999999999 (eleven nines), then CheckZeroEnd with 0. DrTaxMoney and
            // CrTaxMoney repeat these bounds.
            return ValidateItemHelper(throwOnError, () =>
            {
                // GreaterEqual
                EntityValidator.CheckGreater(taxMoney, -9999999999M, TaxMoneyCaption, tag);
                // LessThan
                EntityValidator.CheckLessThan(taxMoney, 99999999999M, TaxMoneyCaption, tag);
                // ZeroEnd
                EntityValidator.CheckZeroEnd(taxMoney, 0, TaxMoneyCaption, tag);
            });
        }

        /// <summary>
        /// 借方税計算モードを検証
        /// </summary>
        /// <param name="drTaxCalcMode">借方税計算モード</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateDrTaxCalcMode(TaxCalcMode drTaxCalcMode, bool throwOnError, object tag)
        {
            // A range-only check for the debit-side TaxCalcMode.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(drTaxCalcMode, typeof(TaxCalcMode), DrTaxCalcModeCaption, tag);
            });
        }

        /// <summary>
        /// 借方主科目IDを検証
        /// </summary>
        /// <param name="drKmkId">借方主科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag)
        {
            // Bound 0 for the debit main account, unlike the source KmkId's bound of 1.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(drKmkId, 0, DrKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 借方補助・中科目IDを検証
        /// </summary>
        /// <param name="drHojoId">借方補助・中科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag)
        {
            // Bound 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(drHojoId, 0, DrHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 借方小科目IDを検証
        /// </summary>
        /// <param name="drShoId">借方小科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag)
        {
            // Bound 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(drShoId, 0, DrShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 借方税区分IDを検証
        /// </summary>
        /// <param name="drTaxClassId">借方税区分ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
        {
            // Bound 0, unlike the source TaxClassId's bound of 1.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(drTaxClassId, 0, DrTaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// 借方金額を検証
        /// </summary>
        /// <param name="drMoney">借方金額</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag)
        {
            // Uses the same bounds and ZeroEnd step as ValidateMoney. Nothing here compares
            // DrMoney with CrMoney or with Money.
            return ValidateItemHelper(throwOnError, () =>
            {
                // GreaterEqual
                EntityValidator.CheckGreater(drMoney, -99999999999M, DrMoneyCaption, tag);
                // LessThan
                EntityValidator.CheckLessThan(drMoney, 999999999999M, DrMoneyCaption, tag);
                // ZeroEnd
                EntityValidator.CheckZeroEnd(drMoney, 0, DrMoneyCaption, tag);
            });
        }

        /// <summary>
        /// 借方消費税額を検証
        /// </summary>
        /// <param name="drTaxMoney">借方消費税額</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateDrTaxMoney(decimal drTaxMoney, bool throwOnError, object tag)
        {
            // Uses the same bounds as ValidateTaxMoney.
            return ValidateItemHelper(throwOnError, () =>
            {
                // GreaterEqual
                EntityValidator.CheckGreater(drTaxMoney, -9999999999M, DrTaxMoneyCaption, tag);
                // LessThan
                EntityValidator.CheckLessThan(drTaxMoney, 99999999999M, DrTaxMoneyCaption, tag);
                // ZeroEnd
                EntityValidator.CheckZeroEnd(drTaxMoney, 0, DrTaxMoneyCaption, tag);
            });
        }

        /// <summary>
        /// 貸方税計算モードを検証
        /// </summary>
        /// <param name="crTaxCalcMode">貸方税計算モード</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCrTaxCalcMode(TaxCalcMode crTaxCalcMode, bool throwOnError, object tag)
        {
            // A range-only check for the credit-side TaxCalcMode.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Enum
                EntityValidator.CheckEnum(crTaxCalcMode, typeof(TaxCalcMode), CrTaxCalcModeCaption, tag);
            });
        }

        /// <summary>
        /// 貸方主科目IDを検証
        /// </summary>
        /// <param name="crKmkId">貸方主科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag)
        {
            // Bound 0, as on the debit side.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(crKmkId, 0, CrKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方補助・中科目IDを検証
        /// </summary>
        /// <param name="crHojoId">貸方補助・中科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag)
        {
            // Bound 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(crHojoId, 0, CrHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方小科目IDを検証
        /// </summary>
        /// <param name="crShoId">貸方小科目ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag)
        {
            // Bound 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(crShoId, 0, CrShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方税区分IDを検証
        /// </summary>
        /// <param name="crTaxClassId">貸方税区分ID</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
        {
            // Bound 0, as for DrTaxClassId.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Greater
                EntityValidator.CheckGreater(crTaxClassId, 0, CrTaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方金額を検証
        /// </summary>
        /// <param name="crMoney">貸方金額</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag)
        {
            // Uses the same bounds as ValidateMoney and ValidateDrMoney.
            return ValidateItemHelper(throwOnError, () =>
            {
                // GreaterEqual
                EntityValidator.CheckGreater(crMoney, -99999999999M, CrMoneyCaption, tag);
                // LessThan
                EntityValidator.CheckLessThan(crMoney, 999999999999M, CrMoneyCaption, tag);
                // ZeroEnd
                EntityValidator.CheckZeroEnd(crMoney, 0, CrMoneyCaption, tag);
            });
        }

        /// <summary>
        /// 貸方消費税額を検証
        /// </summary>
        /// <param name="crTaxMoney">貸方消費税額</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateCrTaxMoney(decimal crTaxMoney, bool throwOnError, object tag)
        {
            // Uses the same bounds as ValidateTaxMoney and ValidateDrTaxMoney.
            return ValidateItemHelper(throwOnError, () =>
            {
                // GreaterEqual
                EntityValidator.CheckGreater(crTaxMoney, -9999999999M, CrTaxMoneyCaption, tag);
                // LessThan
                EntityValidator.CheckLessThan(crTaxMoney, 99999999999M, CrTaxMoneyCaption, tag);
                // ZeroEnd
                EntityValidator.CheckZeroEnd(crTaxMoney, 0, CrTaxMoneyCaption, tag);
            });
        }

        /// <summary>
        /// 配賦摘要を検証
        /// </summary>
        /// <param name="summary">配賦摘要</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateSummary(String summary, bool throwOnError, object tag)
        {
            // Checks for null, then checks the length against SummaryLength 256. A value set
            // through the Summary property has already lost its trailing whitespace, so trailing
            // spaces do not count toward the limit.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null
                EntityValidator.CheckNull(summary, SummaryCaption, tag);
                // Length
                EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
            });
        }

        /// <summary>
        /// 仕訳リストを検証
        /// </summary>
        /// <param name="journalList">仕訳リスト</param>
        /// <param name="throwOnError">エラー時に例外を送出するか</param>
        /// <param name="tag">ユーザー定義データ</param>
        /// <returns></returns>
        public static bool ValidateJournalList(List<BEJournal> journalList, bool throwOnError, object tag)
        {
            // Checks the list and then each element. The first failing element ends the lambda, so
            // later elements go unchecked. Only that element's index is reported, not the messages
            // from its own validation.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null
                EntityValidator.CheckNull(journalList, JournalListCaption, tag);
                // If a null list got past CheckNull, reading Count here would throw
                // NullReferenceException rather than a validation exception.
                for (int i = 0; i < journalList.Count; i++)
                {
                    // Elements are read by index so the position can go into the message. A null
                    // element reports under JournalListCaption, the same caption as a null list.
                    BEJournal beJournal = journalList[i];
                    // Null
                    EntityValidator.CheckNull(beJournal, JournalListCaption, tag);
                    // Validate
                    if (!beJournal.Validate())
                    {
                        // The index is zero-based, so a failure in the third journal reads "index
                        // 2". The only thing consulted is the element's own Validate result.
                        throw new TormetoBEException(String.Format("index {0} 番目の仕訳リストが不正です。", i));
                    }
                }
            });
        }

        /// <summary>
        /// このデータを検証します。
        /// </summary>
        /// <returns>妥当</returns>
        public bool Validate()
        {
            // 自身の各項目を検証し、結果を自身に代入する
            StringBuilder message = new StringBuilder();
            // Cleared before any check so that a message from an earlier failing run does not
            // survive a later run that succeeds. GetInvalidMessage reads this field.
            m_InvalidMessage = String.Empty;

            //--------------------------------------------------
            // 仕訳配賦
            //--------------------------------------------------

            try
            {
                // 検証 (仕訳配賦ID)
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException e)
            {
                // Every field is validated in its own try/catch, so one failure does not hide the
                // others. The result collects one line for each failing field, in the order of the
                // checks below. Only TormetoBEException is caught; any other exception escapes
                // from Validate.
                message.AppendLine(e.Message);
            }
            // As in every block here, the tag is the value being checked, so any exception raised
            // carries the offending value as its tag.
            try
            {
                // 検証 (入力プログラム区分)
                ValidateInputProgramClass(this.InputProgramClass, true, this.InputProgramClass);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (伝票日付)
                ValidateDate(this.Date, true, this.Date);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            // JournalClass, JournalClassCalcFrom and JournalClassCalcTo share one enum but report
            // under separate captions, so a message shows which of the three failed.
            try
            {
                // 検証 (仕訳区分)
                ValidateJournalClass(this.JournalClass, true, this.JournalClass);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            // A defined JournalState other than Registered or Deleted is reported here, because
            // ValidateState narrows the accepted set.
            try
            {
                // 検証 (状態区分)
                ValidateState(this.State, true, this.State);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (集計開始仕訳区分)
                ValidateJournalClassCalcFrom(this.JournalClassCalcFrom, true, this.JournalClassCalcFrom);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (集計終了仕訳区分)
                ValidateJournalClassCalcTo(this.JournalClassCalcTo, true, this.JournalClassCalcTo);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (伝票起票単位)
                ValidateAllocationSplitMode(this.AllocationSplitMode, true, this.AllocationSplitMode);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (仮科目の使用)
                ValidateAllocationTempKmkUseMode(this.AllocationTempKmkUseMode, true, this.AllocationTempKmkUseMode);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦対象科目)
                ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦元税計算モード)
                ValidateTaxCalcMode(this.TaxCalcMode, true, this.TaxCalcMode);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦元会計区分ID)
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦元事業ID)
                ValidateBuId(this.BuId, true, this.BuId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦元主科目ID)
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦元補助・中科目ID)
                ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦元小科目ID)
                ValidateShoId(this.ShoId, true, this.ShoId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦元税区分ID)
                ValidateTaxClassId(this.TaxClassId, true, this.TaxClassId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦基準ID)
                ValidateAllocationBasisId(this.AllocationBasisId, true, this.AllocationBasisId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (配賦基準)
                ValidateAllocationBasis(this.AllocationBasis, true, this.AllocationBasis);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (集計帳票区分)
                ValidateCalcPaperType(this.CalcPaperType, true, this.CalcPaperType);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (集計科目ID)
                ValidateCalcKmkId(this.CalcKmkId, true, this.CalcKmkId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (集計補助・中科目ID)
                ValidateCalcHojoId(this.CalcHojoId, true, this.CalcHojoId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (集計小科目ID)
                ValidateCalcShoId(this.CalcShoId, true, this.CalcShoId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            // The tag is the value as stored by the property, already trimmed at the end, not the
            // text the caller first assigned.
            try
            {
                // 検証 (集計項目コード)
                ValidateCalculationCode(this.CalculationCode, true, this.CalculationCode);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            // The amount checks come after the account ids. Source, debit and credit amounts are
            // each checked only against their own bounds, never against each other.
            try
            {
                // 検証 (配賦対象金額)
                ValidateMoney(this.Money, true, this.Money);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (消費税額)
                ValidateTaxMoney(this.TaxMoney, true, this.TaxMoney);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (借方税計算モード)
                ValidateDrTaxCalcMode(this.DrTaxCalcMode, true, this.DrTaxCalcMode);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            // The debit and credit id checks below run whatever DrCrMode holds.
            try
            {
                // 検証 (借方主科目ID)
                ValidateDrKmkId(this.DrKmkId, true, this.DrKmkId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (借方補助・中科目ID)
                ValidateDrHojoId(this.DrHojoId, true, this.DrHojoId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (借方小科目ID)
                ValidateDrShoId(this.DrShoId, true, this.DrShoId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (借方税区分ID)
                ValidateDrTaxClassId(this.DrTaxClassId, true, this.DrTaxClassId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (借方金額)
                ValidateDrMoney(this.DrMoney, true, this.DrMoney);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (借方消費税額)
                ValidateDrTaxMoney(this.DrTaxMoney, true, this.DrTaxMoney);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (貸方税計算モード)
                ValidateCrTaxCalcMode(this.CrTaxCalcMode, true, this.CrTaxCalcMode);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (貸方主科目ID)
                ValidateCrKmkId(this.CrKmkId, true, this.CrKmkId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (貸方補助・中科目ID)
                ValidateCrHojoId(this.CrHojoId, true, this.CrHojoId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (貸方小科目ID)
                ValidateCrShoId(this.CrShoId, true, this.CrShoId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (貸方税区分ID)
                ValidateCrTaxClassId(this.CrTaxClassId, true, this.CrTaxClassId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (貸方金額)
                ValidateCrMoney(this.CrMoney, true, this.CrMoney);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // 検証 (貸方消費税額)
                ValidateCrTaxMoney(this.CrTaxMoney, true, this.CrTaxMoney);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            // The summary is checked after all ids and amounts. The JournalList check follows as
            // the last step, so its message, if any, ends the text.
            try
            {
                // 検証 (配賦摘要)
                ValidateSummary(this.Summary, true, this.Summary);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            // ValidateJournalList stops at the first bad journal, so a list with several bad
            // entries adds only one line here.
            try
            {
                // 検証 (JournalList)
                ValidateJournalList(this.JournalList, true, this.JournalList);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            // Any caught exception makes the builder non-empty, because AppendLine adds a line
            // break even when a message is empty. This test therefore detects failures rather than
            // message text.
            if (0 < message.Length)
            {
                // Every message went through AppendLine, so the stored text ends with a line break
                // after the last message.
                m_InvalidMessage = message.ToString();
                // false signals that at least one check failed. The details are available only
                // through GetInvalidMessage afterwards.
                return false;
            }

            // On success, m_InvalidMessage stays the empty string set at the start of this method.
            return true;
        }

        #region 排他ロック種類(会計区分マスタの排他制御用)

        /// <summary>
        /// 排他ロック種類(会計区分マスタの排他制御用)
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        #endregion

        #region 排他ロック種類(事業マスタの排他制御用)

        /// <summary>
        /// 排他ロック種類(事業マスタの排他制御用)
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        #endregion

        #region 排他ロック種類(科目マスタの排他制御用)

        /// <summary>
        /// 排他ロック種類(科目マスタの排他制御用)
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        #endregion

        #region プロパティ

        /// <summary>
        /// 仕訳配賦ID
        /// </summary>
        [ToStringParameterAttribute]
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                // Setters here store the value with no check. An invalid Id or other field is
                // detected only when Validate runs.
                m_Id = value;
            }
        }

        /// <summary>
        /// 入力プログラム区分
        /// </summary>
        public InputProgramClass InputProgramClass
        {
            get
            {
                return m_InputProgramClass;
            }
            set
            {
                m_InputProgramClass = value;
            }
        }

        /// <summary>
        /// 伝票日付
        /// </summary>
        public IntDate Date
        {
            get
            {
                return m_Date;
            }
            set
            {
                m_Date = value;
            }
        }

        /// <summary>
        /// 仕訳区分
        /// </summary>
        public JournalClass JournalClass
        {
            get
            {
                return m_JournalClass;
            }
            set
            {
                m_JournalClass = value;
            }
        }

        /// <summary>
        /// 状態区分
        /// </summary>
        [ToStringParameterAttribute]
        public JournalState State
        {
            // Defaults to Registered through the m_State initializer. The setter accepts any
            // value, and ValidateState later rejects everything except Registered and Deleted.
            get
            {
                return m_State;
            }
            set
            {
                m_State = value;
            }
        }

        /// <summary>
        /// 集計開始日付
        /// </summary>
        public IntDate CalcPeriodFrom
        {
            // Validate has no check for CalcPeriodFrom or CalcPeriodTo, so any IntDate stored here
            // passes, including an inverted range.
            get
            {
                return m_CalcPeriodFrom;
            }
            set
            {
                m_CalcPeriodFrom = value;
            }
        }

        /// <summary>
        /// 集計終了日付
        /// </summary>
        public IntDate CalcPeriodTo
        {
            // Like CalcPeriodFrom, this date is stored as given and never validated by this class.
            get
            {
                return m_CalcPeriodTo;
            }
            set
            {
                m_CalcPeriodTo = value;
            }
        }

        /// <summary>
        /// 集計開始仕訳区分;<see cref="JournalClass"/>
        /// </summary>
        public JournalClass JournalClassCalcFrom
        {
            get
            {
                return m_JournalClassCalcFrom;
            }
            set
            {
                m_JournalClassCalcFrom = value;
            }
        }

        /// <summary>
        /// 集計終了仕訳区分;<see cref="JournalClass"/>
        /// </summary>
        public JournalClass JournalClassCalcTo
        {
            get
            {
                return m_JournalClassCalcTo;
            }
            set
            {
                m_JournalClassCalcTo = value;
            }
        }

        /// <summary>
        /// 伝票起票単位
        /// </summary>
        public AllocationSplitMode AllocationSplitMode
        {
            get
            {
                return m_AllocationSplitMode;
            }
            set
            {
                m_AllocationSplitMode = value;
            }
        }

        /// <summary>
        /// 仮科目の使用
        /// </summary>
        public AllocationTempKmkUseMode AllocationTempKmkUseMode
        {
            get
            {
                return m_AllocationTempKmkUseMode;
            }
            set
            {
                m_AllocationTempKmkUseMode = value;
            }
        }

        /// <summary>
        /// 配賦対象科目
        /// </summary>
        public DrCrMode DrCrMode
        {
            get
            {
                return m_DrCrMode;
            }
            set
            {
                m_DrCrMode = value;
            }
        }

        /// <summary>
        /// 配賦元税計算モード
        /// </summary>
        public TaxCalcMode TaxCalcMode
        {
            get
            {
                return m_TaxCalcMode;
            }
            set
            {
                m_TaxCalcMode = value;
            }
        }

        /// <summary>
        /// 配賦元会計区分ID
        /// </summary>
        [ToStringParameterAttribute]
        public int MgrId
        {
            get
            {
                return m_MgrId;
            }
            set
            {
                m_MgrId = value;
            }
        }

        /// <summary>
        /// 配賦元事業ID
        /// </summary>
        [ToStringParameterAttribute]
        public int BuId
        {
            get
            {
                return m_BuId;
            }
            set
            {
                m_BuId = value;
            }
        }

        /// <summary>
        /// 配賦元主科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int KmkId
        {
            get
            {
                return m_KmkId;
            }
            set
            {
                m_KmkId = value;
            }
        }

        /// <summary>
        /// 配賦元補助・中科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int HojoId
        {
            get
            {
                return m_HojoId;
            }
            set
            {
                m_HojoId = value;
            }
        }

        /// <summary>
        /// 配賦元小科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int ShoId
        {
            get
            {
                return m_ShoId;
            }
            set
            {
                m_ShoId = value;
            }
        }

        /// <summary>
        /// 配賦元税区分ID
        /// </summary>
        [ToStringParameterAttribute]
        public int TaxClassId
        {
            get
            {
                return m_TaxClassId;
            }
            set
            {
                m_TaxClassId = value;
            }
        }

        /// <summary>
        /// 配賦元資金区分
        /// </summary>
        public bool FundTradeMode
        {
            // Defaults to false. As a bool it has no range to check, and Validate has no check for
            // it.
            get
            {
                return m_FundTradeMode;
            }
            set
            {
                m_FundTradeMode = value;
            }
        }

        /// <summary>
        /// 配賦基準ID
        /// </summary>
        [ToStringParameterAttribute]
        public int AllocationBasisId
        {
            get
            {
                return m_AllocationBasisId;
            }
            set
            {
                m_AllocationBasisId = value;
            }
        }

        /// <summary>
        /// 配賦基準
        /// </summary>
        public AllocationBasis AllocationBasis
        {
            get
            {
                return m_AllocationBasis;
            }
            set
            {
                m_AllocationBasis = value;
            }
        }

        /// <summary>
        /// 集計帳票区分
        /// </summary>
        [ToStringParameterAttribute]
        public NpcPaperType CalcPaperType
        {
            get
            {
                return m_CalcPaperType;
            }
            set
            {
                m_CalcPaperType = value;
            }
        }

        /// <summary>
        /// 集計科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int CalcKmkId
        {
            get
            {
                return m_CalcKmkId;
            }
            set
            {
                m_CalcKmkId = value;
            }
        }

        /// <summary>
        /// 集計補助・中科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int CalcHojoId
        {
            get
            {
                return m_CalcHojoId;
            }
            set
            {
                m_CalcHojoId = value;
            }
        }

        /// <summary>
        /// 集計小科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int CalcShoId
        {
            get
            {
                return m_CalcShoId;
            }
            set
            {
                m_CalcShoId = value;
            }
        }

        /// <summary>
        /// 集計項目コード
        /// </summary>
        [ToStringParameterAttribute]
        public string CalculationCode
        {
            get
            {
                // Never null when set through the setter, and the backing field starts as
                // string.Empty.
                return m_CalculationCode;
            }
            set
            {
                // Null becomes an empty string and trailing whitespace is trimmed before storing.
                // " T123 " is stored as " T123", which CheckCalculationCode then rejects for the
                // leading space, while "T123  " is stored as "T123" and passes.
                m_CalculationCode = (value == null ? String.Empty : value).TrimEnd();
            }
        }
        /// <summary>
        /// 集計項目コード
        /// </summary>
        private string m_CalculationCode = string.Empty;

        /// <summary>
        /// 配賦対象金額
        /// </summary>
        public decimal Money
        {
            get
            {
                return m_Money;
            }
            set
            {
                m_Money = value;
            }
        }

        /// <summary>
        /// 消費税額
        /// </summary>
        public decimal TaxMoney
        {
            get
            {
                return m_TaxMoney;
            }
            set
            {
                m_TaxMoney = value;
            }
        }

        /// <summary>
        /// 借方税計算モード;<see cref="TaxCalcMode"/>
        /// </summary>
        public TaxCalcMode DrTaxCalcMode
        {
            get
            {
                return m_DrTaxCalcMode;
            }
            set
            {
                m_DrTaxCalcMode = value;
            }
        }

        /// <summary>
        /// 借方主科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int DrKmkId
        {
            get
            {
                return m_DrKmkId;
            }
            set
            {
                m_DrKmkId = value;
            }
        }

        /// <summary>
        /// 借方補助・中科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int DrHojoId
        {
            get
            {
                return m_DrHojoId;
            }
            set
            {
                m_DrHojoId = value;
            }
        }

        /// <summary>
        /// 借方小科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int DrShoId
        {
            get
            {
                return m_DrShoId;
            }
            set
            {
                m_DrShoId = value;
            }
        }

        /// <summary>
        /// 借方税区分ID
        /// </summary>
        [ToStringParameterAttribute]
        public int DrTaxClassId
        {
            get
            {
                return m_DrTaxClassId;
            }
            set
            {
                m_DrTaxClassId = value;
            }
        }

        /// <summary>
        /// 借方金額
        /// </summary>
        public decimal DrMoney
        {
            get
            {
                return m_DrMoney;
            }
            set
            {
                m_DrMoney = value;
            }
        }

        /// <summary>
        /// 借方消費税額
        /// </summary>
        public decimal DrTaxMoney
        {
            get
            {
                return m_DrTaxMoney;
            }
            set
            {
                m_DrTaxMoney = value;
            }
        }

        /// <summary>
        /// 貸方税計算モード;<see cref="TaxCalcMode"/>
        /// </summary>
        public TaxCalcMode CrTaxCalcMode
        {
            get
            {
                return m_CrTaxCalcMode;
            }
            set
            {
                m_CrTaxCalcMode = value;
            }
        }

        /// <summary>
        /// 貸方主科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int CrKmkId
        {
            get
            {
                return m_CrKmkId;
            }
            set
            {
                m_CrKmkId = value;
            }
        }

        /// <summary>
        /// 貸方補助・中科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int CrHojoId
        {
            get
            {
                return m_CrHojoId;
            }
            set
            {
                m_CrHojoId = value;
            }
        }

        /// <summary>
        /// 貸方小科目ID
        /// </summary>
        [ToStringParameterAttribute]
        public int CrShoId
        {
            get
            {
                return m_CrShoId;
            }
            set
            {
                m_CrShoId = value;
            }
        }

        /// <summary>
        /// 貸方税区分ID
        /// </summary>
        [ToStringParameterAttribute]
        public int CrTaxClassId
        {
            get
            {
                return m_CrTaxClassId;
            }
            set
            {
                m_CrTaxClassId = value;
            }
        }

        /// <summary>
        /// 貸方金額
        /// </summary>
        public decimal CrMoney
        {
            get
            {
                return m_CrMoney;
            }
            set
            {
                m_CrMoney = value;
            }
        }

        /// <summary>
        /// 貸方消費税額
        /// </summary>
        public decimal CrTaxMoney
        {
            get
            {
                return m_CrTaxMoney;
            }
            set
            {
                m_CrTaxMoney = value;
            }
        }

        /// <summary>
        /// 配賦摘要
        /// </summary>
        public string Summary
        {
            get
            {
                return m_Summary;
            }
            set
            {
                // Applies the same normalization as CalculationCode: null stores an empty string,
                // and "memo  " is stored as "memo". The 256 limit therefore applies to the trimmed
                // text, while leading whitespace is kept.
                m_Summary = (value == null ? String.Empty : value).TrimEnd();
            }
        }
        /// <summary>
        /// 配賦摘要
        /// </summary>
        private string m_Summary = string.Empty;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            // Starts as new DateTime(), which equals DateTime.MinValue, and Validate does not
            // check it.
            get
            {
                return m_UpdateTime;
            }
            set
            {
                m_UpdateTime = value;
            }
        }

        #endregion

        /// <summary>
        /// 検証で発生した不正メッセージのリストを取得する
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the most recent Validate call. It is empty before any call and
            // after a success, and otherwise holds one line per failing check.
            return m_InvalidMessage;
        }
        /// <summary>
        /// 検証で発生した不正メッセージ
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        #region ICloneable メンバ

        /// <summary>
        /// コピーを作成する
        /// </summary>
        public void CopyTo(BEJournalAllocation obj)
        {
            // Delegates entirely to the base CopyTo. The typed parameter only narrows what callers
            // may pass.
            base.CopyTo(obj);
        }
        /// <summary>
        /// コピーを作成する
        /// </summary>
        public new BEJournalAllocation Clone()
        {
            // Hides the base Clone with a typed result. The cast relies on base.Clone producing an
            // object of this runtime type, and it throws InvalidCastException otherwise.
            return (BEJournalAllocation)base.Clone();
        }

        #endregion

        /// <summary>
        /// Returns the same fixed text for every instance; no field values go into it.
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // A StringBuilder with a single Append, so the result equals the literal it
                // appends.
                StringBuilder displayString = new StringBuilder();
                displayString.Append("仕訳");
                return displayString.ToString();
            }
        }

        #endregion
    }
}
