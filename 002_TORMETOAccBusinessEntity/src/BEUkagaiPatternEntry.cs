/*
 * Holds one line of a 伺書パターン as an entity: paired debit and credit values (business, account,
 * sub-account and small-account IDs, tax class IDs, tax calc modes and amounts), plus a summary, a
 * label, two number strings and reserve slots. Most checked fields have a caption constant, a
 * backing field and a static ValidateX method that wraps EntityValidator checks in
 * ValidateItemHelper. Callers can therefore test one value either through an exception or through
 * a bool result. Validate runs those static checks over the instance's current property values,
 * joins the failure messages and keeps them for GetInvalidMessage. String setters normalize input
 * before any check sees it, and CustomizedClone chooses between a blank instance and a full Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>伺書パターン内容</summary>
    /// <remarks>伺書パターン内容を取り扱うEntityクラスです。</remarks>
    [Serializable]
    public class BEUkagaiPatternEntry : BusinessEntityBase, ICustomClonable, IDrCrKmkAndHojo, ILineNumber
                                        , IDrCrTaxClass, IDrCrTaxCalcMode, IDrCrBu, IDrCrMoney
    {
        #region データベース物理テーブル名

        /// <summary>伺書パターン内容</summary>
        public const string PhysicalTableName = "UkagaiPatternEntry";

        #endregion

        #region ヘッダ

        /// <summary>エンティティ説明名称</summary>
        public const string MasterName = "伺書パターン内容";

        /// <summary>伺書パターンID </summary>
        public const string PatternIdCaption = "伺書パターンID";

        /// <summary>
        /// Starts at 0 and the setter accepts any int. The value is only checked when Validate or
        /// ValidatePatternId runs, and that check passes 0 to CheckGreater as the bound. A freshly
        /// constructed entity therefore sends its default 0 straight into that check.
        /// </summary>
        private int m_PatternId = 0;

        /// <summary>行番号 </summary>
        public const string LineNumberCaption = "行番号";

        /// <summary>
        /// Backing value for LineNumber, checked the same way as the pattern ID. Unlike PatternId,
        /// the LineNumber property carries no ToStringParameter attribute, so the two ID-like
        /// values are not marked alike even though they share the same validation rule.
        /// </summary>
        private int m_LineNumber = 0;

        #region IDrCrBu

        /// <summary>借方事業ID</summary>
        public static readonly string DrBuIdCaption
            = string.Format("借方{0}ID", TermTool.事業);

        /// <summary>
        /// The matching caption, DrBuIdCaption, is static readonly rather than const because it is
        /// built with string.Format around TermTool.事業. A computed string cannot be a const, so the
        /// text is fixed once, when the type is initialized, and every DrBuId message uses that
        /// text.
        /// </summary>
        private int m_DrBuId = 0;

        /// <summary>貸方事業ID</summary>
        public static readonly string CrBuIdCaption
            = string.Format("貸方{0}ID", TermTool.事業);

        /// <summary>
        /// Credit-side counterpart of m_DrBuId. Validate checks each side on its own, and no shown
        /// code compares the debit and credit business IDs with each other.
        /// </summary>
        private int m_CrBuId = 0;

        #endregion

        #region IDrCrKmkAndHojo

        /// <summary>借方主科目ID </summary>
        public const string DrKmkIdCaption = "借方主科目ID";

        /// <summary>
        /// The six account IDs (主, 補助・中 and 小 for each side) are all checked in Validate by
        /// CheckGreater with 0 as the bound. A default entity therefore sends 0 into each of those
        /// six checks.
        /// </summary>
        private int m_DrKmkId = 0;

        /// <summary>借方補助・中科目ID </summary>
        public const string DrHojoIdCaption = "借方補助・中科目ID";

        /// <summary>
        /// Kept independent of m_DrKmkId. Nothing in the setter or the validator relates the
        /// sub-account ID to the main account ID, so each one is checked only against its own
        /// bound.
        /// </summary>
        private int m_DrHojoId = 0;

        /// <summary>借方小科目ID </summary>
        public const string DrShoIdCaption = "借方小科目ID";

        private int m_DrShoId = 0;

        /// <summary>貸方主科目ID </summary>
        public const string CrKmkIdCaption = "貸方主科目ID";

        private int m_CrKmkId = 0;

        /// <summary>貸方補助・中科目ID </summary>
        public const string CrHojoIdCaption = "貸方補助・中科目ID";

        private int m_CrHojoId = 0;

        /// <summary>貸方小科目ID </summary>
        public const string CrShoIdCaption = "貸方小科目ID";

        /// <summary>
        /// Last of the credit account IDs. Together with m_CrKmkId and m_CrHojoId it is one of the
        /// fields CustomizedClone tests to decide whether the entry counts as blank.
        /// </summary>
        private int m_CrShoId = 0;

        #endregion

        #region IDrCrTaxClass

        /// <summary>借方税区分ID </summary>
        public const string DrTaxClassIdCaption = "借方税区分ID";

        /// <summary>
        /// Tax class IDs use the same positive-ID check as the account IDs. The matching tax calc
        /// mode is a separate enum field further down, with its own enum check.
        /// </summary>
        private int m_DrTaxClassId = 0;

        /// <summary>貸方税区分ID </summary>
        public const string CrTaxClassIdCaption = "貸方税区分ID";

        private int m_CrTaxClassId = 0;

        #endregion

        #region IDrCrMoney

        /// <summary>借方金額 </summary>
        public const string DrMoneyCaption = "借方金額";

        /// <summary>
        /// Amounts are decimal. ValidateDrMoney passes them to CheckGreater with -9999999999, to
        /// CheckLessThan with 99999999999 and then to CheckZeroEnd. The setter itself stores any
        /// decimal without checking it.
        /// </summary>
        private decimal m_DrMoney = 0;

        /// <summary>貸方金額 </summary>
        public const string CrMoneyCaption = "貸方金額";

        /// <summary>
        /// Credit amount, checked by ValidateCrMoney with the same bounds and order as the debit
        /// amount. It is one of the fields CustomizedClone tests against 0.
        /// </summary>
        private decimal m_CrMoney = 0;

        #endregion

        /// <summary>摘要 </summary>
        public const string SummaryCaption = "摘要";

        /// <summary>摘要の文字数 </summary>
        public const int SummaryLength = 256;

        /// <summary>
        /// The Summary setter turns null into string.Empty and trims trailing white space before
        /// storing. SummaryLength (256) is therefore compared against text that has already been
        /// trimmed.
        /// </summary>
        private string m_Summary = string.Empty;

        /// <summary>フセン </summary>
        public const string LabelIdCaption = "フセン";

        /// <summary>
        /// Label ID. It must pass the same CheckGreater-with-0 check as the other IDs, so a default
        /// entity sends 0 into it when Validate runs.
        /// </summary>
        private int m_LabelId = 0;

        /// <summary>フセン文字列 </summary>
        public const string LabelStringCaption = "フセン文字列";

        /// <summary>フセン文字列の文字数 </summary>
        public const int LabelStringLength = 30;

        /// <summary>
        /// Stored through the same null-to-empty and trailing-trim setter as Summary, and validated
        /// against LabelStringLength (30).
        /// </summary>
        private string m_LabelString = string.Empty;

        #region IDrCrTaxCalcMode

        /// <summary>借方税計算モード </summary>
        public const string DrTaxCalcModeCaption = "借方税計算モード";

        /// <summary>
        /// Starts at TaxCalcMode.NONE. An enum field can also hold an integer cast to the enum that
        /// matches no declared member, and the setter stores such values as well. That is why
        /// ValidateDrTaxCalcMode sends the value to CheckEnum with typeof(TaxCalcMode).
        /// </summary>
        private TaxCalcMode m_DrTaxCalcMode = TaxCalcMode.NONE;

        /// <summary>貸方税計算モード </summary>
        public const string CrTaxCalcModeCaption = "貸方税計算モード";

        private TaxCalcMode m_CrTaxCalcMode = TaxCalcMode.NONE;

        #endregion

        /// <summary>数字1 </summary>
        public const string Number1Caption = "数字1";

        /// <summary>数字1 の文字数 </summary>
        public const int Number1Length = 6;

        /// <summary>
        /// Kept as a string rather than a number. ValidateNumber1 runs a null check, a length check
        /// against Number1Length (6), CheckHarfCharacters and AccEntityValidator.CheckSpace, in
        /// that order.
        /// </summary>
        private string m_Number1 = string.Empty;

        /// <summary>数字2 </summary>
        public const string Number2Caption = "数字2";

        /// <summary>数字2 の文字数 </summary>
        public const int Number2Length = 23;

        /// <summary>
        /// Same handling as m_Number1, except that the length limit passed is Number2Length (23).
        /// </summary>
        private string m_Number2 = string.Empty;

        /// <summary>予備文字列１ </summary>
        public const string ReserveStr1Caption = "予備文字列１";

        /// <summary>予備文字列１ の文字数 </summary>
        public const int ReserveStr1Length = 128;

        /// <summary>
        /// The five reserve strings share a 128-character limit. Their validators run only the null
        /// check and the length check, with no character or space checks.
        /// </summary>
        private string m_ReserveStr1 = string.Empty;

        /// <summary>予備文字列２ </summary>
        public const string ReserveStr2Caption = "予備文字列２";

        /// <summary>予備文字列２ の文字数 </summary>
        public const int ReserveStr2Length = 128;

        private string m_ReserveStr2 = string.Empty;

        /// <summary>予備文字列３ </summary>
        public const string ReserveStr3Caption = "予備文字列３";

        /// <summary>予備文字列３ の文字数 </summary>
        public const int ReserveStr3Length = 128;

        private string m_ReserveStr3 = string.Empty;

        /// <summary>予備文字列４ </summary>
        public const string ReserveStr4Caption = "予備文字列４";

        /// <summary>予備文字列４ の文字数 </summary>
        public const int ReserveStr4Length = 128;

        private string m_ReserveStr4 = string.Empty;

        /// <summary>予備文字列５ </summary>
        public const string ReserveStr5Caption = "予備文字列５";

        /// <summary>予備文字列５ の文字数 </summary>
        public const int ReserveStr5Length = 128;

        private string m_ReserveStr5 = string.Empty;

        /// <summary>予備数字１ </summary>
        public const string ReserveInt1Caption = "予備数字１";

        /// <summary>
        /// The reserve int slots, and the reserve money slots below, have no ValidateX method.
        /// Validate does not check them, and CustomizedClone does not look at them when it decides
        /// whether the entry is blank.
        /// </summary>
        private int m_ReserveInt1 = 0;

        /// <summary>予備数字２ </summary>
        public const string ReserveInt2Caption = "予備数字２";

        private int m_ReserveInt2 = 0;

        /// <summary>予備数字３ </summary>
        public const string ReserveInt3Caption = "予備数字３";

        private int m_ReserveInt3 = 0;

        /// <summary>予備数字４ </summary>
        public const string ReserveInt4Caption = "予備数字４";

        private int m_ReserveInt4 = 0;

        /// <summary>予備数字５ </summary>
        public const string ReserveInt5Caption = "予備数字５";

        private int m_ReserveInt5 = 0;

        /// <summary>予備金額１ </summary>
        public const string ReserveMoney1Caption = "予備金額１";

        /// <summary>
        /// The setters store reserve amounts as given, with no bounds such as those applied to
        /// DrMoney and CrMoney.
        /// </summary>
        private decimal m_ReserveMoney1 = 0;

        /// <summary>予備金額２ </summary>
        public const string ReserveMoney2Caption = "予備金額２";

        private decimal m_ReserveMoney2 = 0;

        /// <summary>予備金額３ </summary>
        public const string ReserveMoney3Caption = "予備金額３";

        private decimal m_ReserveMoney3 = 0;

        /// <summary>予備金額４ </summary>
        public const string ReserveMoney4Caption = "予備金額４";

        private decimal m_ReserveMoney4 = 0;

        /// <summary>予備金額５ </summary>
        public const string ReserveMoney5Caption = "予備金額５";

        private decimal m_ReserveMoney5 = 0;

        #endregion

        #region エンティティ検証

        /// <summary>伺書パターンIDの検証</summary>
        /// <param name="patternId">チェックする対象の伺書パターンID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が伺書パターンIDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidatePatternId(int patternId, bool throwOnError, object tag)
        {
            // The result is whatever ValidateItemHelper reports for this delegate. The delegate
            // only calls CheckGreater with 0 as the bound, along with PatternIdCaption and the
            // caller's tag, so a failure carries that caption and tag.
            return ValidateItemHelper(throwOnError, delegate
            {
                // With throwOnError false, a failure is reported as a false return instead of a
                // TormetoBEException. The helper decides which of the two happens.
                EntityValidator.CheckGreater(patternId, 0, PatternIdCaption, tag);
            });
        }

        /// <summary>行番号の検証</summary>
        /// <param name="lineNumber">チェックする対象の行番号</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が行番号として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
        {
            // Same shape as ValidatePatternId, but with LineNumberCaption. Validate passes the
            // line number itself as the tag, so the tag on a failure equals the rejected value.
            // For example, LineNumber 0 gives tag 0.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(lineNumber, 0, LineNumberCaption, tag);
            });
        }

        /// <summary>借方事業IDの検証</summary>
        /// <param name="drBuId">チェックする対象の借方事業ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が借方事業IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateDrBuId(int drBuId, bool throwOnError, object tag)
        {
            // The caption comes from the static readonly DrBuIdCaption. A failure here therefore
            // uses the text built from TermTool.事業 when the type was initialized, not a literal.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(drBuId, 0, DrBuIdCaption, tag);
            });
        }

        /// <summary>借方主科目IDの検証</summary>
        /// <param name="drKmkId">チェックする対象の借方主科目ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が借方主科目IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag)
        {
            // Main account ID on the debit side. Same CheckGreater-with-0 rule as the other IDs,
            // with DrKmkIdCaption attached to any failure.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(drKmkId, 0, DrKmkIdCaption, tag);
            });
        }

        /// <summary>借方補助・中科目IDの検証</summary>
        /// <param name="drHojoId">チェックする対象の借方補助・中科目ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が借方補助・中科目IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag)
        {
            // Debit sub-account (補助・中) ID. It is checked alone, with no dependency on the main
            // account ID passed to ValidateDrKmkId.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(drHojoId, 0, DrHojoIdCaption, tag);
            });
        }

        /// <summary>借方小科目IDの検証</summary>
        /// <param name="drShoId">チェックする対象の借方小科目ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が借方小科目IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag)
        {
            // Debit small-account ID. Same rule and call pattern as the other account IDs.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(drShoId, 0, DrShoIdCaption, tag);
            });
        }

        /// <summary>借方税区分IDの検証</summary>
        /// <param name="drTaxClassId">チェックする対象の借方税区分ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が借方税区分IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
        {
            // Debit tax class ID. Same positive-ID check. DrTaxClassIdCaption is attached so a
            // failure can be told apart from the credit-side one.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(drTaxClassId, 0, DrTaxClassIdCaption, tag);
            });
        }

        /// <summary>借方金額の検証 </summary>
        /// <param name="drMoney">検証する借方金額</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値</param>
        /// <returns>指定された値が借方金額として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる</exception>
        public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // The bounds are decimal literals (m suffix), so the comparison stays in decimal
                // and needs no floating-point conversion. For example, an amount of 12345 lies
                // between -9999999999 and 99999999999.
                EntityValidator.CheckGreater(drMoney, -9999999999m, DrMoneyCaption, tag);
                // Runs after the lower-bound check. If that check throws, this line and
                // CheckZeroEnd are skipped, so each call reports at most one failure for the
                // amount.
                EntityValidator.CheckLessThan(drMoney, 99999999999m, DrMoneyCaption, tag);
                // CheckZeroEnd receives 0 as its second argument, together with the caption and
                // tag. It is reached only when neither bound check has thrown.
                EntityValidator.CheckZeroEnd(drMoney, 0, DrMoneyCaption, tag);
            });
        }

        /// <summary>貸方事業IDの検証</summary>
        /// <param name="crBuId">チェックする対象の貸方事業ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が貸方事業IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateCrBuId(int crBuId, bool throwOnError, object tag)
        {
            // Credit business ID. It mirrors ValidateDrBuId, and CrBuIdCaption is likewise built
            // at type initialization with TermTool.事業.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(crBuId, 0, CrBuIdCaption, tag);
            });
        }

        /// <summary>貸方主科目IDの検証</summary>
        /// <param name="crKmkId">チェックする対象の貸方主科目ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が貸方主科目IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag)
        {
            // Credit main account ID, checked with the same positive-ID rule as the debit side.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(crKmkId, 0, CrKmkIdCaption, tag);
            });
        }

        /// <summary>貸方補助・中科目IDの検証</summary>
        /// <param name="crHojoId">チェックする対象の貸方補助・中科目ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が貸方補助・中科目IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag)
        {
            // Credit sub-account ID. Same rule, and no link to the credit main account ID.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(crHojoId, 0, CrHojoIdCaption, tag);
            });
        }

        /// <summary>貸方小科目IDの検証</summary>
        /// <param name="crShoId">チェックする対象の貸方小科目ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が貸方小科目IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag)
        {
            // Credit small-account ID, the last of the six account-ID checks that Validate runs.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(crShoId, 0, CrShoIdCaption, tag);
            });
        }

        /// <summary>貸方税区分IDの検証</summary>
        /// <param name="crTaxClassId">チェックする対象の貸方税区分ID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が貸方税区分IDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
        {
            // Credit tax class ID. The rule is identical to the debit side, and only the caption
            // differs.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(crTaxClassId, 0, CrTaxClassIdCaption, tag);
            });
        }

        /// <summary>貸方金額の検証 </summary>
        /// <param name="crMoney">検証する貸方金額</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値</param>
        /// <returns>指定された値が貸方金額として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる</exception>
        public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag)
        {
            // Credit amount. It passes through the same bound and CheckZeroEnd sequence as
            // ValidateDrMoney, with CrMoneyCaption.
            return ValidateItemHelper(throwOnError, delegate
            {
                // The lower bound is the same -9999999999 decimal literal as on the debit side, so
                // both amounts share one accepted range.
                EntityValidator.CheckGreater(crMoney, -9999999999m, CrMoneyCaption, tag);
                EntityValidator.CheckLessThan(crMoney, 99999999999m, CrMoneyCaption, tag);
                // Reached only when both bound checks on the credit amount have passed without
                // throwing.
                EntityValidator.CheckZeroEnd(crMoney, 0, CrMoneyCaption, tag);
            });
        }

        /// <summary>摘要の検証</summary>
        /// <param name="summary">検証する摘要</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が摘要として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateSummary(string summary, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // CheckNull comes before CheckLength so that a null summary is rejected before its
                // length is read. Values taken from the Summary property are never null, because
                // the setter turns null into string.Empty. A null can only arrive when this method
                // is called directly.
                EntityValidator.CheckNull(summary, SummaryCaption, tag);
                // SummaryLength (256) is the limit passed. Text stored through the setter has
                // already lost its trailing white space, so "abc   " is measured as "abc", three
                // characters.
                EntityValidator.CheckLength(summary,
                                                SummaryLength,
                                                SummaryCaption,
                                                tag);
            });
        }

        /// <summary>フセンIDの検証</summary>
        /// <param name="labelId">チェックする対象のフセンID</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値がフセンIDとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateLabelId(int labelId, bool throwOnError, object tag)
        {
            // Label ID uses the same positive-ID rule as the other ID fields, with LabelIdCaption
            // attached to any failure.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(labelId, 0, LabelIdCaption, tag);
            });
        }

        /// <summary>フセン文字列の検証</summary>
        /// <param name="labelString">チェックする対象のフセン文字列</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値がフセン文字列として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateLabelString(string labelString, bool throwOnError, object tag)
        {
            // Same null-then-length pattern as ValidateSummary, but with the shorter
            // LabelStringLength (30).
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
                // Trailing spaces never count toward the 30 for values that came through the
                // LabelString setter. For example, "ABC  " is stored and measured as "ABC".
                EntityValidator.CheckLength(labelString,
                                                LabelStringLength,
                                                LabelStringCaption,
                                                tag);
            });
        }

        /// <summary>借方税計算モードの検証</summary>
        /// <param name="drTaxCalcMode">チェックする対象の借方税計算モード</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が借方税計算モードとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateDrTaxCalcMode(TaxCalcMode drTaxCalcMode, bool throwOnError, object tag)
        {
            // The check is delegated to CheckEnum with the enum type. This covers values cast from
            // integers that match no declared TaxCalcMode member, which the setter stores without
            // complaint.
            return ValidateItemHelper(throwOnError, delegate
                {
                    // typeof(TaxCalcMode) tells CheckEnum which enum definition the value must
                    // belong to.
                    EntityValidator.CheckEnum(drTaxCalcMode,
                                                typeof(TaxCalcMode),
                                                DrTaxCalcModeCaption,
                                                tag);
                });
        }

        /// <summary>貸方税計算モードの検証</summary>
        /// <param name="crTaxCalcMode">チェックする対象の貸方税計算モード</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が貸方税計算モードとして正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateCrTaxCalcMode(TaxCalcMode crTaxCalcMode, bool throwOnError, object tag)
        {
            // Credit-side mirror of ValidateDrTaxCalcMode, differing only in the caption passed.
            return ValidateItemHelper(throwOnError, delegate
                {
                    EntityValidator.CheckEnum(crTaxCalcMode,
                                                typeof(TaxCalcMode),
                                                CrTaxCalcModeCaption,
                                                tag);
                });
        }

        /// <summary>数字1の検証</summary>
        /// <param name="number1">検証する数字1</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が数字1として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateNumber1(string number1, bool throwOnError, object tag)
        {
            // The four checks run in a fixed order: null, length 6, CheckHarfCharacters, then
            // AccEntityValidator.CheckSpace. The first one that throws ends the delegate, so later
            // checks do not run for that value.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(number1, Number1Caption, tag);

                // Null has already been ruled out by this point, so the length of the string can
                // be read safely against Number1Length (6).
                EntityValidator.CheckLength(number1,
                                                Number1Length,
                                                Number1Caption,
                                                tag);

                // Runs only on a non-null value that is within the 6-character limit.
                EntityValidator.CheckHarfCharacters(number1,
                            Number1Caption, tag);

                // Comes from AccEntityValidator rather than EntityValidator. This is the last
                // check applied to Number1.
                AccEntityValidator.CheckSpace(number1,
                                                Number1Caption,
                                                tag);
            });
        }

        /// <summary>数字2の検証</summary>
        /// <param name="number2">検証する数字2</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が数字2として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateNumber2(string number2, bool throwOnError, object tag)
        {
            // Same four-step sequence as ValidateNumber1, but with Number2Length (23) and
            // Number2Caption.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(number2, Number2Caption, tag);

                // The 23-character limit is checked before the character checks, so an overlong
                // value fails here first.
                EntityValidator.CheckLength(number2,
                                                Number2Length,
                                                Number2Caption,
                                                tag);

                EntityValidator.CheckHarfCharacters(number2,
                            Number2Caption, tag);

                // Final check on Number2. It is reached only after the null, length and
                // CheckHarfCharacters checks have passed without throwing.
                AccEntityValidator.CheckSpace(number2,
                                                Number2Caption,
                                                tag);
            });
        }

        /// <summary>予備文字列１の検証</summary>
        /// <param name="reserveStr1">検証する予備文字列１</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が予備文字列１として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateReserveStr1(string reserveStr1, bool throwOnError, object tag)
        {
            // Reserve strings get only the null and length checks. There is no character-type or
            // space check like the one applied to Number1 and Number2.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(reserveStr1, ReserveStr1Caption, tag);

                // ReserveStr1Length (128) is the limit. Values set through the property have
                // already been trimmed at the end.
                EntityValidator.CheckLength(reserveStr1,
                                                ReserveStr1Length,
                                                ReserveStr1Caption,
                                                tag);
            });
        }

        /// <summary>予備文字列２の検証</summary>
        /// <param name="reserveStr2">検証する予備文字列２</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が予備文字列２として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateReserveStr2(string reserveStr2, bool throwOnError, object tag)
        {
            // Same rule as ValidateReserveStr1, using the second reserve slot's caption and its
            // 128 limit.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(reserveStr2, ReserveStr2Caption, tag);

                EntityValidator.CheckLength(reserveStr2,
                                                ReserveStr2Length,
                                                ReserveStr2Caption,
                                                tag);
            });
        }

        /// <summary>予備文字列３の検証</summary>
        /// <param name="reserveStr3">検証する予備文字列３</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が予備文字列３として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateReserveStr3(string reserveStr3, bool throwOnError, object tag)
        {
            // Third reserve string. Same null and 128-character length checks.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(reserveStr3, ReserveStr3Caption, tag);

                EntityValidator.CheckLength(reserveStr3,
                                                ReserveStr3Length,
                                                ReserveStr3Caption,
                                                tag);
            });
        }

        /// <summary>予備文字列４の検証</summary>
        /// <param name="reserveStr4">検証する予備文字列４</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が予備文字列４として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateReserveStr4(string reserveStr4, bool throwOnError, object tag)
        {
            // Fourth reserve string. Same null and 128-character length checks.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(reserveStr4, ReserveStr4Caption, tag);

                EntityValidator.CheckLength(reserveStr4,
                                                ReserveStr4Length,
                                                ReserveStr4Caption,
                                                tag);
            });
        }

        /// <summary>予備文字列５の検証</summary>
        /// <param name="reserveStr5">検証する予備文字列５</param>
        /// <param name="throwOnError">真の場合、エラーの時に TormetoBEException をスローします。
        /// 偽の場合、エラーの時に例外をスローしません。指定しない場合は真。</param>
        /// <param name="tag">エラーの時に、例外のタグに指定する値。</param>
        /// <returns>指定された値が予備文字列５として正しければ真、正しくなければ偽。</returns>
        /// <exception cref="TormetoBEException">errorOccurredがTrueでThrowOnErrorがTrueの時にスローされる。</exception>
        public static bool ValidateReserveStr5(string reserveStr5, bool throwOnError, object tag)
        {
            // Fifth reserve string, the last static validator. Validate calls it after all the
            // other field checks.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(reserveStr5, ReserveStr5Caption, tag);

                EntityValidator.CheckLength(reserveStr5,
                                                ReserveStr5Length,
                                                ReserveStr5Caption,
                                                tag);
            });
        }
        #endregion

        #region IBusinessEntityBase メンバ

        /// <summary>エンティティ内部検証</summary>
        /// <returns>エンティティが正しくあれば真が返されます。
        /// 正しくなければ偽が返されます。</returns>
        public bool Validate()
        {
            // Each field check below sits in its own try block, so one failing check does not stop
            // the rest. Every failing field contributes a message, not only the first one. Only
            // TormetoBEException is caught here. Any other exception raised by a check leaves
            // Validate without setting m_InvalidMessage.
            StringBuilder buf = new StringBuilder();
            // Cleared first so that a passing run leaves GetInvalidMessage empty, rather than
            // still holding the text of an earlier failed run.
            m_InvalidMessage = string.Empty;

            try
            {
                // throwOnError is true so that a failure arrives as a TormetoBEException for the
                // catch below. The value itself is passed as the tag.
                ValidatePatternId(this.PatternId, true, this.PatternId);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine adds a line break after each message, so the stored text has one
                // failure per line and ends with a line break.
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateLineNumber(this.LineNumber, true, this.LineNumber);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                // The order of these blocks sets the order of the messages: header IDs first, then
                // the debit side, then the credit side, then the text, label, tax-mode, number and
                // reserve fields.
                ValidateDrBuId(this.DrBuId, true, this.DrBuId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateDrKmkId(this.DrKmkId, true, this.DrKmkId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateDrHojoId(this.DrHojoId, true, this.DrHojoId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateDrShoId(this.DrShoId, true, this.DrShoId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateDrTaxClassId(this.DrTaxClassId, true, this.DrTaxClassId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                // Each amount check can add at most one message here, because the first failing
                // check inside ValidateDrMoney throws and ends that call.
                ValidateDrMoney(this.DrMoney, true, this.DrMoney);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                // The credit-side blocks repeat the debit-side sequence: business ID, the three
                // account IDs, tax class, then amount.
                ValidateCrBuId(this.CrBuId, true, this.CrBuId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateCrKmkId(this.CrKmkId, true, this.CrKmkId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateCrHojoId(this.CrHojoId, true, this.CrHojoId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateCrShoId(this.CrShoId, true, this.CrShoId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateCrTaxClassId(this.CrTaxClassId, true, this.CrTaxClassId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateCrMoney(this.CrMoney, true, this.CrMoney);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                // Summary is read through its property, so it is never null here. CheckNull cannot
                // fail on this path, and only the length check can add a message.
                ValidateSummary(this.Summary, true, this.Summary);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateLabelId(this.LabelId, true, this.LabelId);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateLabelString(this.LabelString, true, this.LabelString);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                // Tax calc modes are checked after the label fields, so their messages come after
                // any label failures.
                ValidateDrTaxCalcMode(this.DrTaxCalcMode, true, this.DrTaxCalcMode);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateCrTaxCalcMode(this.CrTaxCalcMode, true, this.CrTaxCalcMode);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                // A Number1 failure adds one message, from whichever of its four checks failed
                // first.
                ValidateNumber1(this.Number1, true, this.Number1);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateNumber2(this.Number2, true, this.Number2);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                // The reserve string blocks come last. The reserve int and money fields have no
                // block, so they never add a message.
                ValidateReserveStr1(this.ReserveStr1, true, this.ReserveStr1);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateReserveStr2(this.ReserveStr2, true, this.ReserveStr2);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateReserveStr3(this.ReserveStr3, true, this.ReserveStr3);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateReserveStr4(this.ReserveStr4, true, this.ReserveStr4);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            try
            {
                ValidateReserveStr5(this.ReserveStr5, true, this.ReserveStr5);
            }
            catch (TormetoBEException ex)
            {
                buf.AppendLine(ex.Message);
            }

            // Any caught failure makes buf non-empty. Even an exception whose Message is empty
            // still adds a line break through AppendLine, so a single failure always leads to a
            // false result.
            if (0 < buf.Length)
            {
                // The message is stored only on failure. On success it stays at the string.Empty
                // set at the start of this method.
                m_InvalidMessage = buf.ToString();
                // False means at least one field check threw a TormetoBEException. The caller
                // reads the details through GetInvalidMessage.
                return false;
            }

            // Reached only when no block appended anything, that is, every field check passed.
            return true;
        }

        #endregion

        /// <summary>デフォルトのコンストラクタ</summary>
        public BEUkagaiPatternEntry()
            : base()
        {
        }

        #region プロパティ

        #region ヘッダ

        /// <summary>エラーメッセージ</summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>伺書パターンID</summary>
        [ToStringParameter]
        public int PatternId
        {
            get
            {
                return m_PatternId;
            }
            set
            {
                // No check on assignment: 0 and negative values are stored. Range rules apply only
                // when Validate or ValidatePatternId is called.
                m_PatternId = value;
            }
        }

        /// <summary>行番号</summary>
        public int LineNumber
        {
            get
            {
                return m_LineNumber;
            }
            set
            {
                // Stores the value as given. The line number is checked only by
                // ValidateLineNumber, through Validate or a direct call.
                m_LineNumber = value;
            }
        }

        #region IDrCrBu

        /// <summary>借方事業ID</summary>
        [ToStringParameter]
        public int DrBuId
        {
            get
            {
                return m_DrBuId;
            }
            set
            {
                // Stores any int. The positive-ID rule is applied later, by ValidateDrBuId.
                m_DrBuId = value;
            }
        }

        /// <summary>貸方事業ID</summary>
        [ToStringParameter]
        public int CrBuId
        {
            get
            {
                return m_CrBuId;
            }
            set
            {
                m_CrBuId = value;
            }
        }

        #endregion

        #region IDrCrKmkAndHojo

        /// <summary>借方主科目ID</summary>
        [ToStringParameter]
        public int DrKmkId
        {
            get
            {
                return m_DrKmkId;
            }
            set
            {
                // Stores any int. Setting one account level does not change or clear the other
                // levels on the same side.
                m_DrKmkId = value;
            }
        }

        /// <summary>借方補助・中科目ID</summary>
        [ToStringParameter]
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

        /// <summary>借方小科目ID</summary>
        [ToStringParameter]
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

        /// <summary>貸方主科目ID</summary>
        [ToStringParameter]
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

        /// <summary>貸方補助・中科目ID</summary>
        [ToStringParameter]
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

        /// <summary>貸方小科目ID</summary>
        [ToStringParameter]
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
        #endregion

        #region IDrCrTaxClass

        /// <summary>借方税区分ID</summary>
        [ToStringParameter]
        public int DrTaxClassId
        {
            get
            {
                return m_DrTaxClassId;
            }
            set
            {
                // Stores any int. No check is made against the tax calc mode on the same side.
                m_DrTaxClassId = value;
            }
        }

        /// <summary>貸方税区分ID</summary>
        [ToStringParameter]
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

        #endregion

        #region IDrCrMoney

        /// <summary>借方金額</summary>
        public decimal DrMoney
        {
            get
            {
                return m_DrMoney;
            }
            set
            {
                // Stores the amount exactly as given. The range and CheckZeroEnd rules apply only
                // in ValidateDrMoney.
                m_DrMoney = value;
            }
        }

        /// <summary>貸方金額</summary>
        public decimal CrMoney
        {
            get
            {
                return m_CrMoney;
            }
            set
            {
                // Stores the credit amount as given. Nothing keeps it in step with DrMoney.
                m_CrMoney = value;
            }
        }

        #endregion

        /// <summary>摘要</summary>
        public string Summary
        {
            get
            {
                return m_Summary;
            }
            set
            {
                // Null becomes string.Empty, and TrimEnd(null) removes trailing white-space
                // characters only. For example, "  入金 \t" is stored as "  入金", with its leading
                // spaces kept.
                m_Summary = (value ?? string.Empty).TrimEnd(null);
            }
        }

        /// <summary>フセン</summary>
        [ToStringParameter]
        public int LabelId
        {
            get
            {
                return m_LabelId;
            }
            set
            {
                // Stores any int. The label ID and the label string are set independently of each
                // other.
                m_LabelId = value;
            }
        }

        /// <summary>フセン文字列</summary>
        public string LabelString
        {
            get
            {
                return m_LabelString;
            }
            set
            {
                // Same normalization as Summary: null becomes string.Empty and trailing white
                // space is removed before the 30-character limit is applied.
                m_LabelString = (value ?? string.Empty).TrimEnd(null);
            }
        }

        #region IDrCrTaxCalcMode

        /// <summary>借方税計算モード</summary>
        public TaxCalcMode DrTaxCalcMode
        {
            get
            {
                return m_DrTaxCalcMode;
            }
            set
            {
                // Stores any TaxCalcMode value, including integers cast to the enum that match no
                // declared member. CheckEnum is what catches those.
                m_DrTaxCalcMode = value;
            }
        }

        /// <summary>貸方税計算モード</summary>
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

        #endregion

        /// <summary>数字1</summary>
        public string Number1
        {
            get
            {
                return m_Number1;
            }
            set
            {
                // Trimmed before storing, so trailing spaces never reach the length check. Leading
                // or inner spaces stay and are left for AccEntityValidator.CheckSpace.
                m_Number1 = (value ?? string.Empty).TrimEnd(null);
            }
        }

        /// <summary>数字2</summary>
        public string Number2
        {
            get
            {
                return m_Number2;
            }
            set
            {
                // Same null-to-empty and trailing-trim handling as Number1, ahead of the
                // 23-character check.
                m_Number2 = (value ?? string.Empty).TrimEnd(null);
            }
        }

        /// <summary>予備文字列１</summary>
        public string ReserveStr1
        {
            get
            {
                return m_ReserveStr1;
            }
            set
            {
                // Reserve strings get the same null-to-empty and trailing-trim handling as the
                // other text fields.
                m_ReserveStr1 = (value ?? string.Empty).TrimEnd(null);
            }
        }

        /// <summary>予備文字列２</summary>
        public string ReserveStr2
        {
            get
            {
                return m_ReserveStr2;
            }
            set
            {
                m_ReserveStr2 = (value ?? string.Empty).TrimEnd(null);
            }
        }

        /// <summary>予備文字列３</summary>
        public string ReserveStr3
        {
            get
            {
                return m_ReserveStr3;
            }
            set
            {
                m_ReserveStr3 = (value ?? string.Empty).TrimEnd(null);
            }
        }

        /// <summary>予備文字列４</summary>
        public string ReserveStr4
        {
            get
            {
                return m_ReserveStr4;
            }
            set
            {
                m_ReserveStr4 = (value ?? string.Empty).TrimEnd(null);
            }
        }

        /// <summary>予備文字列５</summary>
        public string ReserveStr5
        {
            get
            {
                return m_ReserveStr5;
            }
            set
            {
                m_ReserveStr5 = (value ?? string.Empty).TrimEnd(null);
            }
        }

        /// <summary>予備数字１</summary>
        public int ReserveInt1
        {
            get
            {
                return m_ReserveInt1;
            }
            set
            {
                // Reserve ints are stored as given and are not checked anywhere in this class.
                m_ReserveInt1 = value;
            }
        }

        /// <summary>予備数字２</summary>
        public int ReserveInt2
        {
            get
            {
                return m_ReserveInt2;
            }
            set
            {
                m_ReserveInt2 = value;
            }
        }

        /// <summary>予備数字３</summary>
        public int ReserveInt3
        {
            get
            {
                return m_ReserveInt3;
            }
            set
            {
                m_ReserveInt3 = value;
            }
        }

        /// <summary>予備数字４</summary>
        public int ReserveInt4
        {
            get
            {
                return m_ReserveInt4;
            }
            set
            {
                m_ReserveInt4 = value;
            }
        }

        /// <summary>予備数字５</summary>
        public int ReserveInt5
        {
            get
            {
                return m_ReserveInt5;
            }
            set
            {
                m_ReserveInt5 = value;
            }
        }

        /// <summary>予備金額１</summary>
        public decimal ReserveMoney1
        {
            get
            {
                return m_ReserveMoney1;
            }
            set
            {
                // Reserve amounts are stored as given, with none of the bounds used for DrMoney
                // and CrMoney.
                m_ReserveMoney1 = value;
            }
        }

        /// <summary>予備金額２</summary>
        public decimal ReserveMoney2
        {
            get
            {
                return m_ReserveMoney2;
            }
            set
            {
                m_ReserveMoney2 = value;
            }
        }

        /// <summary>予備金額３</summary>
        public decimal ReserveMoney3
        {
            get
            {
                return m_ReserveMoney3;
            }
            set
            {
                m_ReserveMoney3 = value;
            }
        }

        /// <summary>予備金額４</summary>
        public decimal ReserveMoney4
        {
            get
            {
                return m_ReserveMoney4;
            }
            set
            {
                m_ReserveMoney4 = value;
            }
        }

        /// <summary>予備金額５</summary>
        public decimal ReserveMoney5
        {
            get
            {
                return m_ReserveMoney5;
            }
            set
            {
                m_ReserveMoney5 = value;
            }
        }

        #endregion

        #endregion

        #region メソッド

        /// <summary>エラーメッセージを取得</summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the last Validate call. It is string.Empty before the first
            // call and after any passing call.
            return m_InvalidMessage;
        }

        /// <summary>指定したオブジェクトにこのオブジェクトのデータの複製をします。</summary>
        /// <param name="obj">複製を受けるオブジェクト</param>
        /// <exception cref="ArgumentNullException">objがnullならスローする。</exception>
        public void CopyTo(BEUkagaiPatternEntry obj)
        {
            // Delegates all copying to the base implementation. This overload only narrows the
            // parameter to this entity type.
            base.CopyTo(obj);
        }

        /// <summary>このインスタンスの現在のオブジェクトのディープ コピーである新しいオブジェクトを作成します。</summary>
        /// <returns>伺書パターン内容エンティティクラス</returns>
        public new BEUkagaiPatternEntry Clone()
        {
            // Marked new, so it hides the base Clone instead of overriding it. Callers holding a
            // base-typed reference reach the base method, while callers using this type get the
            // typed result through this cast.
            return (BEUkagaiPatternEntry)base.Clone();
        }

        /// <summary>クローンを作成する</summary>
        /// <returns>クローンした新しいオブジェクト</returns>
        public object CustomizedClone()
        {
            // The blank test covers the debit and credit IDs, the amounts, Summary, LabelId and
            // LabelString. PatternId, LineNumber, the tax calc modes, Number1, Number2 and the
            // reserve fields are not looked at, so an entry with only PatternId 5 set counts as
            // blank.
            if (DrKmkId == 0
                && CrKmkId == 0
                && DrHojoId == 0
                && CrHojoId == 0
                && DrShoId == 0
                && CrShoId == 0
                && DrBuId == 0
                && CrBuId == 0
                && DrTaxClassId == 0
                && CrTaxClassId == 0
                && DrMoney == 0
                && CrMoney == 0
                && string.IsNullOrEmpty(Summary)
                && LabelId == 0
                && string.IsNullOrEmpty(LabelString))
            {
                // Returns a default instance, so values in fields outside the blank test, such as
                // PatternId or LineNumber, are not carried into the result.
                return new BEUkagaiPatternEntry();
            }
            else
            {
                // Reached when any tested field is non-zero or non-empty. The typed Clone result
                // is returned as object through this method's return type.
                return Clone();
            }
        }

        #endregion

        #region リフレクターのサポート

        #region DisplayEntity - エンティティの表示名称の取得

        /// <summary>フォーマット済み表示用の文言の取得</summary>
        public string DisplayEntity
        {
            get
            {
                // The builder only ever holds MasterName, so the display text is always that fixed
                // entity name, whatever values the instance holds.
                StringBuilder buf = new StringBuilder();
                buf.Append(MasterName);
                return buf.ToString();
            }
        }

        #endregion

        #endregion

    }
}
