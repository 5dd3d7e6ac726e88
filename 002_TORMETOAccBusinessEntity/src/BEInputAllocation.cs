/*
 * Holds one allocation journal entry being entered: header and slip numbers, automatically
 * computed tax amounts, the debit and credit sides with their IDs, stamps and reserve values,
 * summary and label text, and a list of allocation data rows. Each field has a caption constant
 * and a validator that wraps EntityValidator checks in ValidateItemHelper, and the caption goes
 * into the error message. Validate runs the base validation first and then the field validators
 * with throwOnError set to true. It collects each TormetoBEException message rather than stopping
 * at the first one, and it stores the combined text for GetInvalidMessage. The debit and credit
 * business ID validators read InputProgramClass, so they are instance methods; the other
 * validators are static.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEInputAllocationクラス
    /// </summary>
    [Serializable]
    public class BEInputAllocation : BEInputSlipAllocation, IDrCrKmkAndHojo, IDrCrKmk, IDrCrTaxClass
    {
        /// <summary>
        /// ヘッダーIDのキャプション
        /// </summary>
        public const string HeaderIdCaption = "ヘッダーID";

        /// <summary>
        /// The setter stores any integer. The lower bound of 0 passed to CheckGreater is applied
        /// only when ValidateHeaderId or Validate runs, so an out-of-range id can stay in the
        /// entity until then.
        /// </summary>
        private int m_HeaderId;

        /// <summary>
        /// 伝票番号のキャプション
        /// </summary>
        public const string JournalNumberCaption = "伝票番号";

        /// <summary>
        /// Range-checked by ValidateJournalNumber against a lower bound of 0 and an upper bound of
        /// 99999. Nothing here ties it to m_InitJournalNumber.
        /// </summary>
        private int m_JournalNumber;

        /// <summary>
        /// 初期伝票番号のキャプション
        /// </summary>
        public const string InitJournalNumberCaption = "初期伝票番号";

        /// <summary>
        /// Checked with the same 0 and 99999 bounds as the journal number, but independently, so
        /// the two numbers may differ freely.
        /// </summary>
        private int m_InitJournalNumber;

        /// <summary>
        /// 自動計算消費税額のキャプション
        /// </summary>
        public const string TaxOrgMoneyCaption = "自動計算消費税額";

        /// <summary>
        /// A decimal amount whose validator applies a lower bound of -9999999999, an upper bound of
        /// 99999999999 and a CheckZeroEnd rule with argument 0. The debit and credit tax amounts
        /// use the same three checks.
        /// </summary>
        private decimal m_TaxOrgMoney;

        /// <summary>
        /// 内部取引区分のキャプション
        /// </summary>
        public const string InTranTypeCaption = "内部取引区分";

        /// <summary>
        /// An enum field. C# lets an enum hold any value of its underlying type, so this field can
        /// contain a value with no named member until ValidateInTranType runs CheckEnum on it.
        /// </summary>
        private InTranType m_InTranType;

        /// <summary>
        /// 借方仕訳IDのキャプション
        /// </summary>
        public const string DrIdCaption = "借方仕訳ID";

        /// <summary>
        /// Checked against a lower bound of 0 by ValidateDrId. The credit side has its own ID,
        /// checked the same way.
        /// </summary>
        private int m_DrId;

        /// <summary>
        /// 借方事業IDのキャプション
        /// </summary>
        public static readonly string DrBuIdCaption = string.Format("借方{0}ID", TermTool.事業);

        /// <summary>
        /// The caption for this field is static readonly rather than const because it is built at
        /// run time with string.Format from TermTool.事業. Its validator's lower bound depends on
        /// InputProgramClass when validation runs.
        /// </summary>
        private int m_DrBuId;

        /// <summary>
        /// 借方自動計算消費税額のキャプション
        /// </summary>
        public const string DrTaxOrgMoneyCaption = "借方自動計算消費税額";

        /// <summary>
        /// Debit-side counterpart of m_TaxOrgMoney, with the same bounds and the same CheckZeroEnd
        /// rule.
        /// </summary>
        private decimal m_DrTaxOrgMoney;

        /// <summary>
        /// 借方スタンプのキャプション
        /// </summary>
        public const string DrStampCaption = "借方スタンプ";

        /// <summary>
        /// Debit stamp, checked only for enum membership by ValidateDrStamp.
        /// </summary>
        private StampMode m_DrStamp;

        /// <summary>
        /// 借方予備1のキャプション
        /// </summary>
        public const string DrReserve1Caption = "借方予備1";

        /// <summary>
        /// The three debit reserve integers are each validated with a lower bound of 0, as are the
        /// matching credit reserves.
        /// </summary>
        private int m_DrReserve1;

        /// <summary>
        /// 借方予備2のキャプション
        /// </summary>
        public const string DrReserve2Caption = "借方予備2";

        private int m_DrReserve2;

        /// <summary>
        /// 借方予備3のキャプション
        /// </summary>
        public const string DrReserve3Caption = "借方予備3";

        private int m_DrReserve3;

        /// <summary>
        /// 貸方仕訳IDのキャプション
        /// </summary>
        public const string CrIdCaption = "貸方仕訳ID";

        private int m_CrId;

        /// <summary>
        /// 貸方事業IDのキャプション
        /// </summary>
        public static readonly string CrBuIdCaption = string.Format("貸方{0}ID", TermTool.事業);

        private int m_CrBuId;

        /// <summary>
        /// 貸方自動計算消費税額のキャプション
        /// </summary>
        public const string CrTaxOrgMoneyCaption = "貸方自動計算消費税額";

        /// <summary>
        /// Credit-side counterpart of m_TaxOrgMoney. It is validated separately, so the debit,
        /// credit and header amounts are not compared with each other.
        /// </summary>
        private decimal m_CrTaxOrgMoney;

        /// <summary>
        /// 貸方スタンプのキャプション
        /// </summary>
        public const string CrStampCaption = "貸方スタンプ";

        private StampMode m_CrStamp;

        /// <summary>
        /// 貸方予備1のキャプション
        /// </summary>
        public const string CrReserve1Caption = "貸方予備1";

        private int m_CrReserve1;

        /// <summary>
        /// 貸方予備2のキャプション
        /// </summary>
        public const string CrReserve2Caption = "貸方予備2";

        private int m_CrReserve2;

        /// <summary>
        /// 貸方予備3のキャプション
        /// </summary>
        public const string CrReserve3Caption = "貸方予備3";

        private int m_CrReserve3;

        /// <summary>
        /// 仕訳摘要のキャプション
        /// </summary>
        public const string JournalSummaryCaption = "仕訳摘要";
        /// <summary>
        /// 仕訳摘要の桁数
        /// </summary>
        public const int JournalSummaryLength = 256;

        /// <summary>
        /// Starts as an empty string, and the property setter turns null into an empty string, so
        /// reads through the property do not return null unless a derived type writes the field
        /// directly.
        /// </summary>
        private string m_JournalSummary = string.Empty;

        /// <summary>
        /// 仕訳摘要IDのキャプション
        /// </summary>
        public const string RemIdCaption = "仕訳摘要ID";

        /// <summary>
        /// Checked against a lower bound of 0 by ValidateRemId. It is separate from the summary
        /// text in m_JournalSummary, and nothing links the two.
        /// </summary>
        private int m_RemId;

        /// <summary>
        /// フセンのキャプション
        /// </summary>
        public const string LabelIdCaption = "フセン";

        private int m_LabelId;

        /// <summary>
        /// フセン文字列のキャプション
        /// </summary>
        public const string LabelStringCaption = "フセン文字列";
        /// <summary>
        /// フセン文字列の桁数
        /// </summary>
        public const int LabelStringLength = 30;

        /// <summary>
        /// Like m_JournalSummary, it starts empty and is normalised by its setter. Its length limit
        /// is LabelStringLength, which is 30.
        /// </summary>
        private string m_LabelString = string.Empty;

        /// <summary>
        /// 仕訳内部取引区分のキャプション
        /// </summary>
        public const string JournalInTranTypeCaption = "仕訳内部取引区分";

        /// <summary>
        /// A second InTranType value at the journal level. It is checked against the same enum as
        /// m_InTranType, independently of it.
        /// </summary>
        private InTranType m_JournalInTranType;

        /// <summary>
        /// 仕訳更新日付時間のキャプション
        /// </summary>
        public const string JournalUpdateTimeCaption = "仕訳更新日付時間";

        /// <summary>
        /// No validator in this class covers this field, so Validate accepts any value. If it is
        /// never set, it holds default(DateTime), which is DateTime.MinValue.
        /// </summary>
        private DateTime m_JournalUpdateTime;

        /// <summary>
        /// 伝票配賦データのキャプション
        /// </summary>
        public const string DataListCaption = "伝票配賦データ";

        /// <summary>
        /// Initializes a new instance of the <see cref="BEInputAllocation"/> class.
        /// </summary>
        public BEInputAllocation()
            : base()
        {
            // Both lists start empty rather than null. A freshly built entity therefore passes the
            // null check in ValidateDataList, and that method's item loop runs zero times.
            this.InputSlipList = new List<BEInputSlip>();
            this.DataList = new List<BEInputSlipAllocationData>();
            // Without this line, SlipState would hold the enum's default value; new entities are
            // marked Modifiable instead.
            this.SlipState = SlipState.Modifiable;
        }

        /// <summary>
        /// ヘッダーIDを取得、設定します。
        /// </summary>
        /// <value>The header identifier.</value>
        [ToStringParameter]
        public int HeaderId
        {
            get { return this.m_HeaderId; }
            // A plain store with no checks. Validation is always a separate step.
            set { this.m_HeaderId = value; }
        }

        /// <summary>
        /// 伝票番号を取得、設定します。
        /// </summary>
        /// <value>The journal number.</value>
        public int JournalNumber
        {
            get { return this.m_JournalNumber; }
            // Any integer is accepted here, including 0 or values above 99999; the range is
            // enforced only when the journal number is validated.
            set { this.m_JournalNumber = value; }
        }

        /// <summary>
        /// 初期伝票番号を取得、設定します。
        /// </summary>
        /// <value>The init journal number.</value>
        public int InitJournalNumber
        {
            get { return this.m_InitJournalNumber; }
            set { this.m_InitJournalNumber = value; }
        }

        /// <summary>
        /// 自動計算消費税額を取得、設定します。
        /// </summary>
        /// <value>The tax org money.</value>
        public decimal TaxOrgMoney
        {
            get { return this.m_TaxOrgMoney; }
            // The amount is stored unrounded. Whatever CheckZeroEnd demands is checked later, not
            // enforced on assignment.
            set { this.m_TaxOrgMoney = value; }
        }

        /// <summary>
        /// 内部取引区分を取得、設定します。
        /// </summary>
        /// <value>The in tran type.</value>
        [ToStringParameter]
        public InTranType InTranType
        {
            get { return this.m_InTranType; }
            // Accepts values that are not named members of InTranType. CheckEnum in
            // ValidateInTranType is where such a value is reported.
            set { this.m_InTranType = value; }
        }

        #region 貸借属性

        /// <summary>
        /// 借方仕訳IDを取得、設定します。
        /// </summary>
        /// <value>The dr id.</value>
        [ToStringParameter]
        public int DrId
        {
            get { return this.m_DrId; }
            set { this.m_DrId = value; }
        }

        /// <summary>
        /// 借方事業IDを取得、設定します。
        /// </summary>
        /// <value>The dr bu id.</value>
        [ToStringParameter]
        public int DrBuId
        {
            get { return this.m_DrBuId; }
            // Whether a given value is valid depends on InputProgramClass when validation runs.
            // Changing InputProgramClass after setting this can change the result of Validate.
            set { this.m_DrBuId = value; }
        }

        /// <summary>
        /// 借方自動計算消費税額を取得、設定します。
        /// </summary>
        /// <value>The dr tax org money.</value>
        public decimal DrTaxOrgMoney
        {
            get { return this.m_DrTaxOrgMoney; }
            set { this.m_DrTaxOrgMoney = value; }
        }

        /// <summary>
        /// 借方スタンプを取得、設定します。
        /// </summary>
        /// <value>The dr stamp.</value>
        public StampMode DrStamp
        {
            get { return this.m_DrStamp; }
            // A plain store. Enum membership is checked later by ValidateDrStamp.
            set { this.m_DrStamp = value; }
        }

        /// <summary>
        /// 借方予備1を取得、設定します。
        /// </summary>
        /// <value>The dr reserve1.</value>
        public int DrReserve1
        {
            get { return this.m_DrReserve1; }
            // The debit reserve setters do no range checking. Each reserve is checked against 0
            // only during validation.
            set { this.m_DrReserve1 = value; }
        }

        /// <summary>
        /// 借方予備2を取得、設定します。
        /// </summary>
        /// <value>The dr reserve2.</value>
        public int DrReserve2
        {
            get { return this.m_DrReserve2; }
            set { this.m_DrReserve2 = value; }
        }

        /// <summary>
        /// 借方予備3を取得、設定します。
        /// </summary>
        /// <value>The dr reserve3.</value>
        public int DrReserve3
        {
            get { return this.m_DrReserve3; }
            set { this.m_DrReserve3 = value; }
        }

        /// <summary>
        /// 貸方仕訳IDを取得、設定します。
        /// </summary>
        /// <value>The cr id.</value>
        [ToStringParameter]
        public int CrId
        {
            get { return this.m_CrId; }
            // Credit-side journal ID. It is validated like DrId, and nothing compares the two.
            set { this.m_CrId = value; }
        }

        /// <summary>
        /// 貸方事業IDを取得、設定します。
        /// </summary>
        /// <value>The cr bu id.</value>
        [ToStringParameter]
        public int CrBuId
        {
            get { return this.m_CrBuId; }
            // Mirrors DrBuId. Its validator also reads InputProgramClass, so the same value can
            // pass or fail depending on that mode.
            set { this.m_CrBuId = value; }
        }

        /// <summary>
        /// 貸方自動計算消費税額を取得、設定します。
        /// </summary>
        /// <value>The cr tax org money.</value>
        public decimal CrTaxOrgMoney
        {
            get { return this.m_CrTaxOrgMoney; }
            // A plain store for the credit-side computed tax. Range and CheckZeroEnd rules apply
            // only in ValidateCrTaxOrgMoney.
            set { this.m_CrTaxOrgMoney = value; }
        }

        /// <summary>
        /// 貸方スタンプを取得、設定します。
        /// </summary>
        /// <value>The cr stamp.</value>
        public StampMode CrStamp
        {
            get { return this.m_CrStamp; }
            // Credit stamp, checked for enum membership by ValidateCrStamp.
            set { this.m_CrStamp = value; }
        }

        /// <summary>
        /// 貸方予備1を取得、設定します。
        /// </summary>
        /// <value>The cr reserve1.</value>
        public int CrReserve1
        {
            get { return this.m_CrReserve1; }
            // The credit reserve setters, like the debit ones, store any integer until validation.
            set { this.m_CrReserve1 = value; }
        }

        /// <summary>
        /// 貸方予備2を取得、設定します。
        /// </summary>
        /// <value>The cr reserve2.</value>
        public int CrReserve2
        {
            get { return this.m_CrReserve2; }
            set { this.m_CrReserve2 = value; }
        }

        /// <summary>
        /// 貸方予備3を取得、設定します。
        /// </summary>
        /// <value>The cr reserve3.</value>
        public int CrReserve3
        {
            get { return this.m_CrReserve3; }
            set { this.m_CrReserve3 = value; }
        }
        #endregion

        /// <summary>
        /// 仕訳摘要を取得、設定します。
        /// </summary>
        /// <value>The journal summary.</value>
        public string JournalSummary
        {
            get { return this.m_JournalSummary; }
            // Null becomes an empty string, and trailing whitespace is removed before storing; for
            // example "memo  " is stored as "memo", while leading spaces are kept. Because
            // trimming happens here, trailing blanks never count toward the 256-character limit
            // checked by ValidateJournalSummary.
            set { this.m_JournalSummary = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 仕訳摘要IDを取得、設定します。
        /// </summary>
        /// <value>The rem id.</value>
        [ToStringParameter]
        public int RemId
        {
            get { return this.m_RemId; }
            // Summary ID, checked against a lower bound of 0. It is not compared with
            // JournalSummary.
            set { this.m_RemId = value; }
        }

        /// <summary>
        /// フセンを取得、設定します。
        /// </summary>
        /// <value>The label id.</value>
        [ToStringParameter]
        public int LabelId
        {
            get { return this.m_LabelId; }
            // Checked against 0 by ValidateLabelId. It is independent of LabelString.
            set { this.m_LabelId = value; }
        }

        /// <summary>
        /// フセン文字列を取得、設定します。
        /// </summary>
        /// <value>The label string.</value>
        public string LabelString
        {
            get { return this.m_LabelString; }
            // Same normalisation as JournalSummary: null becomes empty and trailing whitespace is
            // trimmed. For example, "note " is stored as "note" before the 30-character limit is
            // checked.
            set { this.m_LabelString = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 仕訳内部取引区分を取得、設定します。
        /// </summary>
        /// <value>The journal in tran type.</value>
        [ToStringParameter]
        public InTranType JournalInTranType
        {
            get { return this.m_JournalInTranType; }
            // Stored without checks. It is validated separately from InTranType, though both use
            // CheckEnum with the same enum type.
            set { this.m_JournalInTranType = value; }
        }

        /// <summary>
        /// 仕訳更新日付時間を取得、設定します。
        /// </summary>
        /// <value>The journal update time.</value>
        public DateTime JournalUpdateTime
        {
            get { return this.m_JournalUpdateTime; }
            // A plain store. Validate never checks this value.
            set { this.m_JournalUpdateTime = value; }
        }

        /// <summary>
        /// 伝票配賦データを取得、設定します。
        /// </summary>
        /// <value>The data list.</value>
        public List<BEInputSlipAllocationData> DataList { get; set; }

        /// <summary>
        /// 伝票状態を取得、設定します。
        /// </summary>
        /// <value>The state of the slip.</value>
        public SlipState SlipState { get; set; }

        /// <summary>
        /// ヘッダーIDを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="headerId">ヘッダーID。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
        {
            // The check runs as a delegate passed to ValidateItemHelper together with
            // throwOnError; the caption and tag go to EntityValidator for its message.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(headerId, 0,
                    HeaderIdCaption, tag);
            });
        }

        /// <summary>
        /// 伝票番号を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="journalNumber">伝票番号。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateJournalNumber(int journalNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Lower bound check. If it throws, the upper bound check below does not run in the
                // same call, so at most one message is produced for this field.
                EntityValidator.CheckGreater(journalNumber, 0,
                    JournalNumberCaption, tag);
                // Upper bound check with 99999.
                EntityValidator.CheckLessThan(journalNumber, 99999,
                    JournalNumberCaption, tag);
            });
        }

        /// <summary>
        /// 初期伝票番号を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="initJournalNumber">初期伝票番号。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateInitJournalNumber(int initJournalNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same two bounds as ValidateJournalNumber, applied to the initial number. Nothing
                // checks how the two numbers relate.
                EntityValidator.CheckGreater(initJournalNumber, 0,
                    InitJournalNumberCaption, tag);
                EntityValidator.CheckLessThan(initJournalNumber, 99999,
                    InitJournalNumberCaption, tag);
            });
        }

        /// <summary>
        /// 自動計算消費税額を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="taxOrgMoney">自動計算消費税額。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateTaxOrgMoney(decimal taxOrgMoney, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Lower bound -9999999999 and upper bound 99999999999 are not symmetric. These
                // bounds are what the checks enforce as written.
                EntityValidator.CheckGreater(taxOrgMoney, -9999999999m,
                    TaxOrgMoneyCaption, tag);
                EntityValidator.CheckLessThan(taxOrgMoney, 99999999999m,
                    TaxOrgMoneyCaption, tag);
                // Runs only if both bound checks passed. It applies EntityValidator's CheckZeroEnd
                // rule with argument 0.
                EntityValidator.CheckZeroEnd(taxOrgMoney, 0,
                    TaxOrgMoneyCaption, tag);
            });
        }

        /// <summary>
        /// 内部取引区分を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="inTranType">内部取引区分。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The only check here is enum membership against typeof(InTranType).
                EntityValidator.CheckEnum(inTranType, typeof(InTranType),
                    InTranTypeCaption, tag);
            });
        }

        #region 貸借属性

        /// <summary>
        /// 借方仕訳IDを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="drId">借方仕訳ID。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateDrId(int drId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // A single lower bound check against 0.
                EntityValidator.CheckGreater(drId, 0,
                    DrIdCaption, tag);
            });
        }

        /// <summary>
        /// 借方事業IDを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="drBuId">借方事業ID。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public bool ValidateDrBuId(int drBuId, bool throwOnError, object tag)
        {
            // This method is an instance method, unlike its neighbours, because the bound depends
            // on this.InputProgramClass. Validate calls it on the entity being checked.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The default lower bound for every program class other than DirectAllocation.
                int minValue = 0;
                // In DirectAllocation mode the bound rises to 1, so the lowest value accepted in
                // other modes may fail here. For example, the same DrBuId can pass when
                // InputProgramClass is something else and fail once it is DirectAllocation.
                if (this.InputProgramClass == InputProgramClass.DirectAllocation)
                {
                    minValue = 1;
                }
                // The bound chosen above is passed to CheckGreater with the computed caption
                // DrBuIdCaption.
                EntityValidator.CheckGreater(drBuId, minValue,
                    DrBuIdCaption, tag);
            });
        }

        /// <summary>
        /// 借方自動計算消費税額を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="drTaxOrgMoney">借方自動計算消費税額。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateDrTaxOrgMoney(decimal drTaxOrgMoney, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same lower bound, upper bound and CheckZeroEnd sequence as ValidateTaxOrgMoney,
                // applied to the debit amount with the debit caption.
                EntityValidator.CheckGreater(drTaxOrgMoney, -9999999999m,
                    DrTaxOrgMoneyCaption, tag);
                EntityValidator.CheckLessThan(drTaxOrgMoney, 99999999999m,
                    DrTaxOrgMoneyCaption, tag);
                EntityValidator.CheckZeroEnd(drTaxOrgMoney, 0,
                    DrTaxOrgMoneyCaption, tag);
            });
        }

        /// <summary>
        /// 借方スタンプを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="drStamp">借方スタンプ。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateDrStamp(StampMode drStamp, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Checks only that the stamp is a member of StampMode.
                EntityValidator.CheckEnum(drStamp, typeof(StampMode),
                    DrStampCaption, tag);
            });
        }

        /// <summary>
        /// 借方予備1を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="drReserve1">借方予備1。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateDrReserve1(int drReserve1, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(drReserve1,
                    DrReserve1Caption, tag);
                // Lower bound 0 for the first debit reserve value.
                EntityValidator.CheckGreater(drReserve1, 0,
                    DrReserve1Caption, tag);
            });
        }

        /// <summary>
        /// 借方予備2を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="drReserve2">借方予備2。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateDrReserve2(int drReserve2, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(drReserve2,
                    DrReserve2Caption, tag);
                // Lower bound 0 for the second debit reserve value.
                EntityValidator.CheckGreater(drReserve2, 0,
                    DrReserve2Caption, tag);
            });
        }

        /// <summary>
        /// 借方予備3を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="drReserve3">借方予備3。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateDrReserve3(int drReserve3, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(drReserve3,
                    DrReserve3Caption, tag);
                // Lower bound 0 for the third debit reserve value.
                EntityValidator.CheckGreater(drReserve3, 0,
                    DrReserve3Caption, tag);
            });
        }

        /// <summary>
        /// 貸方仕訳IDを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="crId">貸方仕訳ID。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateCrId(int crId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // A single lower bound check against 0, mirroring ValidateDrId.
                EntityValidator.CheckGreater(crId, 0,
                    CrIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方事業IDを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="crBuId">貸方事業ID。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public bool ValidateCrBuId(int crBuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Credit-side twin of the debit business ID rule: 0 by default, or 1 under
                // DirectAllocation.
                int minValue = 0;
                if (this.InputProgramClass == InputProgramClass.DirectAllocation)
                {
                    minValue = 1;
                }
                // Uses CrBuIdCaption, which, like the debit caption, is built from TermTool.事業 at
                // run time.
                EntityValidator.CheckGreater(crBuId, minValue,
                    CrBuIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方自動計算消費税額を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="crTaxOrgMoney">貸方自動計算消費税額。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateCrTaxOrgMoney(decimal crTaxOrgMoney, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same bounds as the other tax amounts, with the credit caption.
                EntityValidator.CheckGreater(crTaxOrgMoney, -9999999999m,
                    CrTaxOrgMoneyCaption, tag);
                EntityValidator.CheckLessThan(crTaxOrgMoney, 99999999999m,
                    CrTaxOrgMoneyCaption, tag);
                EntityValidator.CheckZeroEnd(crTaxOrgMoney, 0,
                    CrTaxOrgMoneyCaption, tag);
            });
        }

        /// <summary>
        /// 貸方スタンプを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="crStamp">貸方スタンプ。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateCrStamp(StampMode crStamp, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Checks only that the stamp is a member of StampMode.
                EntityValidator.CheckEnum(crStamp, typeof(StampMode),
                    CrStampCaption, tag);
            });
        }

        /// <summary>
        /// 貸方予備1を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="crReserve1">貸方予備1。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateCrReserve1(int crReserve1, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(crReserve1,
                    CrReserve1Caption, tag);
                // Lower bound 0 for the first credit reserve value.
                EntityValidator.CheckGreater(crReserve1, 0,
                    CrReserve1Caption, tag);
            });
        }

        /// <summary>
        /// 貸方予備2を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="crReserve2">貸方予備2。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateCrReserve2(int crReserve2, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(crReserve2,
                    CrReserve2Caption, tag);
                // Lower bound 0 for the second credit reserve value.
                EntityValidator.CheckGreater(crReserve2, 0,
                    CrReserve2Caption, tag);
            });
        }

        /// <summary>
        /// 貸方予備3を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="crReserve3">貸方予備3。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateCrReserve3(int crReserve3, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(crReserve3,
                    CrReserve3Caption, tag);
                // Lower bound 0 for the third credit reserve value.
                EntityValidator.CheckGreater(crReserve3, 0,
                    CrReserve3Caption, tag);
            });
        }
        #endregion

        /// <summary>
        /// 仕訳摘要を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="summary">仕訳摘要。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateJournalSummary(string summary, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The static method can be called with any string, so a null check comes first.
                // Values read through the JournalSummary property are already non-null and
                // trimmed.
                EntityValidator.CheckNull(summary,
                    JournalSummaryCaption, tag);
                // The length limit is JournalSummaryLength, which is 256. It is measured on the
                // string as passed, without any trimming done here.
                EntityValidator.CheckLength(summary, JournalSummaryLength,
                    JournalSummaryCaption, tag);
            });
        }

        /// <summary>
        /// 仕訳摘要IDを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="remId">仕訳摘要ID。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateRemId(int remId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // A single lower bound check against 0.
                EntityValidator.CheckGreater(remId, 0,
                    RemIdCaption, tag);
            });
        }

        /// <summary>
        /// フセンを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="labelId">フセン。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateLabelId(int labelId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // A single lower bound check against 0.
                EntityValidator.CheckGreater(labelId, 0,
                    LabelIdCaption, tag);
            });
        }

        /// <summary>
        /// フセン文字列を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="labelString">フセン文字列。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateLabelString(string labelString, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(labelString,
                    LabelStringCaption, tag);
                // The length limit is LabelStringLength, which is 30.
                EntityValidator.CheckLength(labelString, LabelStringLength,
                    LabelStringCaption, tag);
            });
        }

        /// <summary>
        /// 仕訳内部取引区分を検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="journalInTranType">仕訳内部取引区分。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateJournalInTranType(InTranType journalInTranType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Checks only membership in InTranType, independently of ValidateInTranType.
                EntityValidator.CheckEnum(journalInTranType, typeof(InTranType),
                    JournalInTranTypeCaption, tag);
            });
        }

        /// <summary>
        /// 伝票配賦データを検証します。問題がなければtrue、
        /// 問題があればthrowOnError=trueの場合は例外、falseの場合はfalseが返されます。
        /// </summary>
        /// <param name="dataList">伝票配賦データ。</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか。</param>
        /// <param name="tag">識別用オブジェクト。</param>
        /// <returns>検証結果。</returns>
        public static bool ValidateDataList(List<BEInputSlipAllocationData> dataList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check comes before the loop, which reads dataList.Count.
                EntityValidator.CheckNull(dataList,
                    DataListCaption, tag);
                for (int index = 0; index < dataList.Count; index++)
                {
                    // Each row is first null-checked with MasterName, an inherited member, as its
                    // caption, and then asked to validate itself.
                    BEInputSlipAllocationData item = dataList[index];
                    EntityValidator.CheckNull(item, MasterName, tag);
                    // The first row that fails its own Validate ends the check, so later rows are
                    // not examined. For example, with three rows where row 1 fails, the message
                    // names index 1 and row 2 is never validated.
                    if (!item.Validate())
                    {
                        // The index in the message is zero-based, and the row's own invalid
                        // message is not included. The row's GetInvalidMessage gives the details.
                        throw new TormetoBEException(string.Format("index {0} 番目の伝票リストが不正です。", index));
                    }
                }
            });
        }

        /// <summary>
        /// 指定したオブジェクトに内容をコピーします。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト。</param>
        public void CopyTo(BEInputAllocation obj)
        {
            // The cast selects the base overload that takes BusinessEntityBase. The base class
            // therefore decides which fields are copied.
            base.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        /// <returns>複製されたオブジェクト。</returns>
        public BEInputAllocation Clone()
        {
            // The base result is cast to this type. The cast throws InvalidCastException if the
            // base ever returns an object of another type.
            return (BEInputAllocation)base.Clone();
        }

        /// <summary>
        /// 各プロパティの値を検証します。問題がなければtrue、
        /// 問題があればfalseが返されます。
        /// </summary>
        /// <returns>検証結果。</returns>
        public bool Validate()
        {
            // The base result is kept and combined with this class's checks at the end, so a base
            // failure still makes the method return false even when no check here fails.
            bool result = base.Validate();
            // Collects one line per failed field check, in the order the checks run.
            StringBuilder message = new StringBuilder();
            // Cleared first so that a message from an earlier call does not survive a later
            // successful run.
            m_InvalidMessage = string.Empty;
            try
            {
                // Each check runs in its own try block so one failure does not stop the rest, and
                // all messages are collected. Only TormetoBEException is caught; any other
                // exception escapes and skips the remaining checks. The value being checked is
                // also passed as the tag.
                ValidateHeaderId(this.HeaderId, true, this.HeaderId);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine adds a newline after each message, so the stored text ends with a
                // line break whenever any check here fails.
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalNumber(this.JournalNumber, true, this.JournalNumber);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateInitJournalNumber(this.InitJournalNumber, true, this.InitJournalNumber);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateTaxOrgMoney(this.TaxOrgMoney, true, this.TaxOrgMoney);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateInTranType(this.InTranType, true, this.InTranType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateDrId(this.DrId, true, this.DrId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                // This is one of the two instance validators, so its result depends on this
                // entity's InputProgramClass.
                ValidateDrBuId(this.DrBuId, true, this.DrBuId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateDrTaxOrgMoney(this.DrTaxOrgMoney, true, this.DrTaxOrgMoney);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateDrStamp(this.DrStamp, true, this.DrStamp);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateDrReserve1(this.DrReserve1, true, this.DrReserve1);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateDrReserve2(this.DrReserve2, true, this.DrReserve2);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateDrReserve3(this.DrReserve3, true, this.DrReserve3);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateCrId(this.CrId, true, this.CrId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateCrBuId(this.CrBuId, true, this.CrBuId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateCrTaxOrgMoney(this.CrTaxOrgMoney, true, this.CrTaxOrgMoney);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateCrStamp(this.CrStamp, true, this.CrStamp);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateCrReserve1(this.CrReserve1, true, this.CrReserve1);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateCrReserve2(this.CrReserve2, true, this.CrReserve2);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateCrReserve3(this.CrReserve3, true, this.CrReserve3);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalSummary(this.JournalSummary, true, this.JournalSummary);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateRemId(this.RemId, true, this.RemId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateLabelId(this.LabelId, true, this.LabelId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateLabelString(this.LabelString, true, this.LabelString);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateJournalInTranType(this.JournalInTranType, true, this.JournalInTranType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                // Row failures surface here as a single message naming the first bad index, not as
                // one line per bad row.
                ValidateDataList(this.DataList, true, this.DataList);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            // The entity is invalid if the base failed or any message was collected. For example,
            // if the base passes but HeaderId is 0 and LabelString is 40 characters, two lines are
            // stored and false is returned.
            if (!result || 0 < message.Length)
            {
                // When only the base validation failed, message is empty, so this stores an empty
                // string. GetInvalidMessage then depends on the base for the text.
                m_InvalidMessage = message.ToString();
                return false;
            }
            // Reached only when the base passed and every check here passed, with m_InvalidMessage
            // left empty.
            return true;
        }

        /// <summary>
        /// 不正内容を取得します。不正項目がない場合はstring.Emptyが返されます。
        /// </summary>
        /// <returns>不正内容。</returns>
        public string GetInvalidMessage()
        {
            // The base message is consulted first.
            string result = base.GetInvalidMessage();
            if (!string.IsNullOrEmpty(result))
            {
                // A non-empty base message takes precedence, so when both the base and this class
                // report problems, only the base text is returned and this class's lines are
                // hidden.
                return result;
            }
            // Returns the text from the most recent Validate call, or an empty string if Validate
            // has not run or found nothing here.
            return m_InvalidMessage;
        }


        /// <summary>
        /// Written only by Validate and read only by GetInvalidMessage. Call Validate before
        /// GetInvalidMessage to get current results.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
    }
}
