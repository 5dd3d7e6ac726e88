/*
 * Holds one entry line of a reserve slip, keyed by a reserve ID and a line number. Each line has a
 * debit side and a credit side, each with unit, main, sub and small account IDs, a tax class, a
 * tax calculation mode and an amount, plus summary text, a label, an internal-transaction type,
 * spare integers and two number strings. Each field has a static Validate method that wraps its
 * EntityValidator checks in a delegate handed to ValidateItemHelper, so a caller can check one
 * value on its own. The instance Validate runs those checks on the current property values,
 * collects the failure messages for GetInvalidMessage and returns whether none failed.
 * CustomizedClone returns a blank entity when the accounting fields are all empty, and a full
 * Clone otherwise.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>	<para>予約伝票ID（BEReserveEntry）データの管理クラス</para></summary>
    [Serializable()]
    public class BEReserveEntry : BusinessEntityBase, ICustomClonable, IInputSlipData, ILineNumber,
        IDrCrKmkAndHojo, IDrCrKmk, IDrCrBu, IDrCrTaxClass, IDrCrTaxCalcMode, IDrCrMoney, IRem, IMasterEntity
    {
        #region Constant

        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "ReserveEntry";
        /// <summary>エンティティ名</summary>
        public const string MasterName = "予約伝票内容";

        // 実装順序のため意図しない位置に定義しています

        // 伝票ID + 行

        /// <summary>予約伝票IDフィールド名</summary>
        public const string ReserveIdCaption = "予約伝票ID";
        /// <summary>行番号フィールド名</summary>
        public const string LineNumberCaption = "行番号";

        // 借方

        /// <summary>借方部門IDフィールド名</summary>
        public static readonly string DrBuIdCaption = string.Format("借方{0}ID", TermTool.事業);
        /// <summary>借方主科目IDフィールド名</summary>
        public const string DrKmkIdCaption = "借方主科目ID";
        /// <summary>借方補助科目IDフィールド名</summary>
        public const string DrHojoIdCaption = "借方補助・中科目ID";
        /// <summary>借方小科目IDフィールド名</summary>
        public const string DrShoIdCaption = "借方小科目ID";
        /// <summary>借方税区分IDフィールド名</summary>
        public const string DrTaxClassIdCaption = "借方税区分ID";
        /// <summary>借方金額フィールド名</summary>
        public const string DrMoneyCaption = "借方金額";

        // 貸方

        /// <summary>貸方部門IDフィールド名</summary>
        public static readonly string CrBuIdCaption = string.Format("貸方{0}ID", TermTool.事業);
        /// <summary>貸方主科目IDフィールド名</summary>
        public const string CrKmkIdCaption = "貸方主科目ID";
        /// <summary>貸方補助科目IDフィールド名</summary>
        public const string CrHojoIdCaption = "貸方補助・中科目ID";
        /// <summary>貸方小科目IDフィールド名</summary>
        public const string CrShoIdCaption = "貸方小科目ID";
        /// <summary>貸方税区分IDフィールド名</summary>
        public const string CrTaxClassIdCaption = "貸方税区分ID";
        /// <summary>貸方金額フィールド名</summary>
        public const string CrMoneyCaption = "貸方金額";

        // 共通

        /// <summary>摘要フィールド名</summary>
        public const string SummaryCaption = "摘要";
        /// <summary>摘要フィールド長</summary>
        public const int SummaryLength = 256;

        /// <summary>フセンフィールド名</summary>
        public const string LabelIdCaption = "フセン";

        /// <summary>フセン文字列フィールド名</summary>
        public const string LabelStringCaption = "フセン文字列";
        /// <summary>フセン文字列フィールド長</summary>
        public const int LabelStringLength = 30;

        /// <summary>内部取引区分フィールド名</summary>
        public const string InTranTypeCaption = "内部取引区分";
        
        /// <summary>予備1フィールド名</summary>
        public const string Reserve1Caption = "予備1";

        /// <summary>予備2フィールド名</summary>
        public const string Reserve2Caption = "予備2";

        /// <summary>予備3フィールド名</summary>
        public const string Reserve3Caption = "予備3";

        /// <summary>借方税計算モードフィールド名</summary>
        public const string DrTaxCalcModeCaption = "借方税計算モード";

        /// <summary>貸方税計算モードフィールド名</summary>
        public const string CrTaxCalcModeCaption = "貸方税計算モード";

        /// <summary>数字1フィールド名</summary>
        public const string Number1Caption = "数字1";
        /// <summary>数字1フィールド長</summary>
        public const int Number1Length = 6;

        /// <summary>数字2フィールド名</summary>
        public const string Number2Caption = "数字2";
        /// <summary>数字2フィールド長</summary>
        public const int Number2Length = 23;
        #endregion

        #region Field
        /// <summary>
        /// Holds the joined messages from the latest Validate call. It is cleared at the start of
        /// every call and set only when at least one check fails, so GetInvalidMessage returns an
        /// empty string before Validate has run and after a passing run.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        
        /// <summary>
        /// The reserve ID is checked by Validate with CheckGreater against 0, but CustomizedClone
        /// ignores it when deciding whether the line is blank.
        /// </summary>
        private int m_ReserveId;
        /// <summary>
        /// Validate never checks the line number, and CustomizedClone does not look at it, so a
        /// blank result from that method drops it.
        /// </summary>
        private int m_LineNumber;

        /// <summary>
        /// Validate checks each debit-side ID with CheckGreater against 0. CustomizedClone needs
        /// every one of them to be 0 before it treats the line as blank.
        /// </summary>
        private int m_DrBuId;
        private int m_DrKmkId;
        private int m_DrHojoId;
        private int m_DrShoId;
        private int m_DrTaxClassId;
        /// <summary>
        /// Validate keeps the debit amount above -9999999999 and below 99999999999, then applies
        /// CheckZeroEnd. The positive bound has eleven nines and the negative bound ten.
        /// </summary>
        private decimal m_DrMoney;

        /// <summary>
        /// The credit-side IDs follow the same rules as the debit side: each is checked against 0
        /// by Validate, and all must be 0 for a blank CustomizedClone.
        /// </summary>
        private int m_CrBuId;
        private int m_CrKmkId;
        private int m_CrHojoId;
        private int m_CrShoId;
        private int m_CrTaxClassId;
        /// <summary>
        /// The credit amount has the same bounds and CheckZeroEnd step as the debit amount.
        /// </summary>
        private decimal m_CrMoney;

        /// <summary>
        /// Never null when set through the Summary property, because the setter replaces null with
        /// an empty string and trims trailing whitespace before storing.
        /// </summary>
        private string m_Summary = string.Empty;

        /// <summary>
        /// The label ID is checked against 0, and the label text is capped at LabelStringLength
        /// (30) by Validate. Both must be empty or zero for CustomizedClone to return a blank
        /// entity.
        /// </summary>
        private int m_LabelId;
        private string m_LabelString = string.Empty;

        /// <summary>
        /// Validate checks this with CheckEnum against the InTranType type. CustomizedClone
        /// requires it to equal InTranType.None before treating the line as blank.
        /// </summary>
        private InTranType m_InTranType;

        /// <summary>
        /// The three spare integers have plain accessors; Validate does not check them, and
        /// CustomizedClone does not consider them.
        /// </summary>
        private int m_Reserve1;
        private int m_Reserve2;
        private int m_Reserve3;

        /// <summary>
        /// Both modes start as TaxCalcMode.Empty instead of the enum's default value. Validate
        /// checks each with CheckEnum, while CustomizedClone ignores them.
        /// </summary>
        private TaxCalcMode m_DrTaxCalcMode = TaxCalcMode.Empty;
        private TaxCalcMode m_CrTaxCalcMode = TaxCalcMode.Empty;
        
        /// <summary>
        /// Both strings start empty and their setters trim trailing whitespace. Validate limits
        /// them to Number1Length (6) and Number2Length (23), and also runs CheckHarfCharacters and
        /// AccEntityValidator.CheckSpace on them.
        /// </summary>
        private string m_Number1 = string.Empty;
        private string m_Number2 = string.Empty;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEReserveEntry() { }
        #endregion

        #region Validate

        /// <summary>
        /// 予約伝票IDのValidate
        /// </summary>
        /// <param name="autoId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateReserveId(int autoId, bool throwOnError, object tag)
        {
            // The check runs inside an anonymous delegate given to ValidateItemHelper with
            // throwOnError. The instance Validate passes true and catches TormetoBEException, so a
            // failure there arrives as that exception.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // The parameter is named autoId but carries the reserve
                                          // ID, and ReserveIdCaption names the field in any
                                          // resulting error.
                                          EntityValidator.CheckGreater(autoId, 0, ReserveIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 借方部門IDのValidate
        /// </summary>
        /// <param name="drBuId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateDrBuId(int drBuId, bool throwOnError, object tag)
        {
            // Same single-check pattern as the reserve ID. Only the value and caption differ.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // DrBuIdCaption is a static readonly string built with
                                          // string.Format from TermTool.事業 when the type is
                                          // initialised, so it cannot be a const like the other
                                          // captions.
                                          EntityValidator.CheckGreater(drBuId, 0, DrBuIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 借方主科目IDのValidate
        /// </summary>
        /// <param name="drKmkId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag)
        {
            // Checks the debit main account ID against 0, labelled with DrKmkIdCaption.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(drKmkId, 0, DrKmkIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 借方補助科目IDのValidate
        /// </summary>
        /// <param name="drHojoId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag)
        {
            // Checks the debit sub account ID against 0. CustomizedClone also needs this to be 0
            // for a blank result.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(drHojoId, 0, DrHojoIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 借方小科目IDのValidate
        /// </summary>
        /// <param name="drShoId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag)
        {
            // Checks the debit small account ID against 0, labelled with DrShoIdCaption.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(drShoId, 0, DrShoIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 借方税区分IDのValidate
        /// </summary>
        /// <param name="drTaxClassId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
        {
            // Checks the debit tax class ID against 0, using the same single CheckGreater pattern.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(drTaxClassId, 0, DrTaxClassIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 借方金額のValidate
        /// </summary>
        /// <param name="drMoney">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag)
        {
            // The three checks share one delegate and run in order. If an earlier one throws, the
            // later ones in the same delegate are not reached, so only the first failing rule is
            // reported for this amount.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // Lower bound of -9999999999; the instance Validate also
                                          // passes the amount itself as the tag.
                                          EntityValidator.CheckGreater(drMoney, -9999999999M, DrMoneyCaption, tag);
                                          // Upper bound of 99999999999, checked only after the
                                          // lower bound has passed.
                                          EntityValidator.CheckLessThan(drMoney, 99999999999M, DrMoneyCaption, tag);
                                          // Runs last, with 0 as its extra argument, and only for
                                          // an amount already inside both bounds.
                                          EntityValidator.CheckZeroEnd(drMoney, 0, DrMoneyCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 貸方部門IDのValidate
        /// </summary>
        /// <param name="crBuId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateCrBuId(int crBuId, bool throwOnError, object tag)
        {
            // Credit-side counterpart of ValidateDrBuId, using CrBuIdCaption, which is also
            // formatted from TermTool.事業.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(crBuId, 0, CrBuIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 貸方主科目IDのValidate
        /// </summary>
        /// <param name="crKmkId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag)
        {
            // Checks the credit main account ID against 0, labelled with CrKmkIdCaption.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(crKmkId, 0, CrKmkIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 貸方補助科目IDのValidate
        /// </summary>
        /// <param name="crHojoId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag)
        {
            // Checks the credit sub account ID against 0, labelled with CrHojoIdCaption.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(crHojoId, 0, CrHojoIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 貸方小科目IDのValidate
        /// </summary>
        /// <param name="crShoId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag)
        {
            // Checks the credit small account ID against 0, labelled with CrShoIdCaption.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(crShoId, 0, CrShoIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 貸方税区分IDのValidate
        /// </summary>
        /// <param name="crTaxClassId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
        {
            // Checks the credit tax class ID against 0, using the same single-check pattern.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(crTaxClassId, 0, CrTaxClassIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 貸方金額のValidate
        /// </summary>
        /// <param name="crMoney">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag)
        {
            // Same three ordered checks and bounds as ValidateDrMoney, labelled with
            // CrMoneyCaption.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(crMoney, -9999999999M, CrMoneyCaption, tag);
                                          EntityValidator.CheckLessThan(crMoney, 99999999999M, CrMoneyCaption, tag);
                                          EntityValidator.CheckZeroEnd(crMoney, 0, CrMoneyCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 摘要のValidate
        /// </summary>
        /// <param name="summary">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateSummary(string summary, bool throwOnError, object tag)
        {
            // CheckNull runs before CheckLength, so a null summary is reported by the null check
            // before its length is measured.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckNull(summary, SummaryCaption, tag);
                                          // The limit is SummaryLength (256). Values read from the
                                          // Summary property have already lost trailing
                                          // whitespace, so trailing spaces do not count toward it.
                                          EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// フセンのValidate
        /// </summary>
        /// <param name="labelId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateLabelId(int labelId, bool throwOnError, object tag)
        {
            // Checks the label ID against 0, labelled with LabelIdCaption.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckGreater(labelId, 0, LabelIdCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// フセン文字列のValidate
        /// </summary>
        /// <param name="labelString">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateLabelString(string labelString, bool throwOnError, object tag)
        {
            // The null check comes first, then the length cap of LabelStringLength (30).
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
                                          EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 内部取引区分のValidate
        /// </summary>
        /// <param name="inTranType">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // CheckEnum receives the value together with
                                          // typeof(InTranType), so the check is made against that
                                          // enum type.
                                          EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 借方税計算モードのValidate
        /// </summary>
        /// <param name="drTaxCalcMode">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateDrTaxCalcMode(TaxCalcMode drTaxCalcMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // Checks the debit tax calculation mode against the
                                          // TaxCalcMode type. The field's initial value is
                                          // TaxCalcMode.Empty.
                                          EntityValidator.CheckEnum(drTaxCalcMode, typeof(TaxCalcMode), DrTaxCalcModeCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 貸方税計算モードのValidate
        /// </summary>
        /// <param name="crTaxCalcMode">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateCrTaxCalcMode(TaxCalcMode crTaxCalcMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // Checks the credit tax calculation mode in the same
                                          // way, against the TaxCalcMode type.
                                          EntityValidator.CheckEnum(crTaxCalcMode, typeof(TaxCalcMode), CrTaxCalcModeCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 数字1のValidate
        /// </summary>
        /// <param name="number1">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateNumber1(string number1, bool throwOnError, object tag)
        {
            // Four checks run in order; any that throws stops the rest for this value.
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckNull(number1, Number1Caption, tag);
                                          // The length limit is Number1Length (6), applied after
                                          // the null check.
                                          EntityValidator.CheckLength(number1, Number1Length, Number1Caption, tag);
                                          EntityValidator.CheckHarfCharacters(number1, Number1Caption, tag);
                                          // This last step comes from AccEntityValidator rather
                                          // than EntityValidator, after CheckHarfCharacters.
                                          AccEntityValidator.CheckSpace(number1, Number1Caption, tag);
                                      }
                );
        }

        /// <summary>
        /// 数字2のValidate
        /// </summary>
        /// <param name="number2">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateNumber2(string number2, bool throwOnError, object tag)
        {
            // Same four ordered checks as ValidateNumber1, with the limit raised to Number2Length
            // (23).
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          EntityValidator.CheckNull(number2, Number2Caption, tag);
                                          EntityValidator.CheckLength(number2, Number2Length, Number2Caption, tag);
                                          EntityValidator.CheckHarfCharacters(number2, Number2Caption, tag);
                                          AccEntityValidator.CheckSpace(number2, Number2Caption, tag);
                                      }
                );
        }

        /// <summary>
        /// プロパティの妥当性チェック
        /// </summary>
        /// <returns>妥当であるか？</returns>
        public bool Validate()
        {
            // Collects one message per failing field so that a single call reports every problem
            // instead of stopping at the first.
            var invalidMsg = new StringBuilder();
            // Cleared first so that a message left by an earlier failing call does not survive a
            // later run that passes.
            m_InvalidMessage = string.Empty;

            // 予約伝票ID
            try
            {
                // Each field is checked in its own try/catch with throwOnError true, and its own
                // value is passed as the tag. Only TormetoBEException is caught, so any other
                // exception leaves Validate with m_InvalidMessage still empty.
                ValidateReserveId(ReserveId, true, ReserveId);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine adds one line per failing field, in the order the fields are checked
                // here.
                invalidMsg.AppendLine(ex.Message);
            }

            // 借方部門ID
            try
            {
                // Reads through the DrBuId property, as every step here does, so the checks see
                // the same values a caller would.
                ValidateDrBuId(DrBuId, true, DrBuId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 借方主科目ID
            try
            {
                ValidateDrKmkId(DrKmkId, true, DrKmkId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 借方補助科目ID
            try
            {
                ValidateDrHojoId(DrHojoId, true, DrHojoId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 借方小科目ID
            try
            {
                ValidateDrShoId(DrShoId, true, DrShoId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 借方税区分ID
            try
            {
                ValidateDrTaxClassId(DrTaxClassId, true, DrTaxClassId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 借方金額
            try
            {
                // The decimal amount itself becomes the tag, and only the first failing rule among
                // its three checks produces a message.
                ValidateDrMoney(DrMoney, true, DrMoney);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 貸方部門ID
            try
            {
                ValidateCrBuId(CrBuId, true, CrBuId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 貸方主科目ID
            try
            {
                ValidateCrKmkId(CrKmkId, true, CrKmkId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 貸方補助科目ID
            try
            {
                ValidateCrHojoId(CrHojoId, true, CrHojoId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 貸方小科目ID
            try
            {
                ValidateCrShoId(CrShoId, true, CrShoId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 貸方税区分ID
            try
            {
                ValidateCrTaxClassId(CrTaxClassId, true, CrTaxClassId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 貸方金額
            try
            {
                ValidateCrMoney(CrMoney, true, CrMoney);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 摘要
            try
            {
                // Summary is read through the property, so it is already non-null and trimmed
                // before the null and length checks.
                ValidateSummary(Summary, true, Summary);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // フセン
            try
            {
                ValidateLabelId(LabelId, true, LabelId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // フセン文字列
            try
            {
                ValidateLabelString(LabelString, true, LabelString);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 内部取引区分
            try
            {
                // The enum value is checked as-is, so a value cast from an integer outside the
                // enum goes to CheckEnum.
                ValidateInTranType(InTranType, true, InTranType);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 借方税計算モード
            try
            {
                // Both tax calculation modes are checked, and both start as TaxCalcMode.Empty on a
                // new entity.
                ValidateDrTaxCalcMode(DrTaxCalcMode, true, DrTaxCalcMode);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 貸方税計算モード
            try
            {
                ValidateCrTaxCalcMode(CrTaxCalcMode, true, CrTaxCalcMode);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 数字1
            try
            {
                // Number1 and Number2 come through setters that trim trailing whitespace, so
                // trailing spaces never reach the length or space checks.
                ValidateNumber1(Number1, true, Number1);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 数字2
            try
            {
                ValidateNumber2(Number2, true, Number2);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // Any appended message makes the builder non-empty. For example, if only DrKmkId and
            // CrMoney fail, the result holds two lines and false is returned.
            if (0 < invalidMsg.Length)
            {
                // The stored text keeps the trailing newline that AppendLine added after the last
                // message.
                m_InvalidMessage = invalidMsg.ToString();
                return false;
            }

            // Reached only when no field produced a message, leaving m_InvalidMessage empty.
            return true;
        }
        #endregion

        #region ICustomClonable

        /// <summary>
        /// 実無しクラスを返します
        /// </summary>
        /// <returns></returns>
        public object CustomizedClone()
        {
            // The line counts as blank only when every debit and credit ID and amount is 0,
            // Summary and LabelString are empty, LabelId is 0 and InTranType is None. ReserveId,
            // LineNumber, the spare integers, the tax calculation modes and the number strings are
            // not considered.
            if (DrKmkId == 0 && CrKmkId == 0
                && DrHojoId == 0 && CrHojoId == 0
                && DrShoId == 0 && CrShoId == 0
                && DrBuId == 0 && CrBuId == 0
                && DrTaxClassId == 0 && CrTaxClassId == 0
                && DrMoney == 0 && CrMoney == 0
                && string.IsNullOrEmpty(Summary) && LabelId == 0 && string.IsNullOrEmpty(LabelString)
                && InTranType == InTranType.None)
            {
                // Returns a fresh default entity, so any values in the fields the test ignores are
                // not carried over. For example, ReserveId 5 with LineNumber 3 on an otherwise
                // empty line yields an entity with ReserveId 0.
                return new BEReserveEntry();
            }
            else
            {
                // Any non-empty accounting field leads here, and the full Clone keeps every field.
                return Clone();
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 予約伝票ID
        /// </summary>
        [ToStringParameter()]
        public int ReserveId
        {
            get { return m_ReserveId; }
            set { m_ReserveId = value; }
        }

        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber
        {
            get { return m_LineNumber; }
            set { m_LineNumber = value; }
        }

        /// <summary>
        /// 借方部門ID
        /// </summary>
        [ToStringParameter()]
        public int DrBuId
        {
            get { return m_DrBuId; }
            set { m_DrBuId = value; }
        }

        /// <summary>
        /// 借方主科目ID
        /// </summary>
        [ToStringParameter()]
        public int DrKmkId
        {
            get { return m_DrKmkId; }
            set { m_DrKmkId = value; }
        }

        /// <summary>
        /// 借方補助科目ID
        /// </summary>
        [ToStringParameter()]
        public int DrHojoId
        {
            get { return m_DrHojoId; }
            set { m_DrHojoId = value; }
        }

        /// <summary>
        /// 借方小科目ID
        /// </summary>
        [ToStringParameter()]
        public int DrShoId
        {
            get { return m_DrShoId; }
            set { m_DrShoId = value; }
        }

        /// <summary>
        /// 借方税区分ID
        /// </summary>
        [ToStringParameter()]
        public int DrTaxClassId
        {
            get { return m_DrTaxClassId; }
            set { m_DrTaxClassId = value; }
        }

        /// <summary>
        /// 借方金額
        /// </summary>
        public decimal DrMoney
        {
            get { return m_DrMoney; }
            set { m_DrMoney = value; }
        }

        /// <summary>
        /// 貸方部門ID
        /// </summary>
        [ToStringParameter()]
        public int CrBuId
        {
            get { return m_CrBuId; }
            set { m_CrBuId = value; }
        }

        /// <summary>
        /// 貸方主科目ID
        /// </summary>
        [ToStringParameter()]
        public int CrKmkId
        {
            get { return m_CrKmkId; }
            set { m_CrKmkId = value; }
        }

        /// <summary>
        /// 貸方補助科目ID
        /// </summary>
        [ToStringParameter()]
        public int CrHojoId
        {
            get { return m_CrHojoId; }
            set { m_CrHojoId = value; }
        }

        /// <summary>
        /// 貸方小科目ID
        /// </summary>
        [ToStringParameter()]
        public int CrShoId
        {
            get { return m_CrShoId; }
            set { m_CrShoId = value; }
        }

        /// <summary>
        /// 貸方税区分ID
        /// </summary>
        [ToStringParameter()]
        public int CrTaxClassId
        {
            get { return m_CrTaxClassId; }
            set { m_CrTaxClassId = value; }
        }

        /// <summary>
        /// 貸方金額
        /// </summary>
        public decimal CrMoney
        {
            get { return m_CrMoney; }
            set { m_CrMoney = value; }
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Summary
        {
            get { return m_Summary; }
            // For example, assigning "abc  " stores "abc", and assigning null stores an empty
            // string.
            set { m_Summary = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// フセン
        /// </summary>
        [ToStringParameter()]
        public int LabelId
        {
            get { return m_LabelId; }
            set { m_LabelId = value; }
        }

        /// <summary>
        /// フセン文字列
        /// </summary>
        public string LabelString
        {
            get { return m_LabelString; }
            // Same normalisation as Summary: null becomes empty and trailing whitespace is
            // removed.
            set { m_LabelString = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 内部取引区分
        /// </summary>
        [ToStringParameter()]
        public InTranType InTranType
        {
            get { return m_InTranType; }
            set { m_InTranType = value; }
        }

        /// <summary>
        /// 予備1
        /// </summary>
        public int Reserve1
        {
            get { return m_Reserve1; }
            set { m_Reserve1 = value; }
        }

        /// <summary>
        /// 予備2
        /// </summary>
        public int Reserve2
        {
            get { return m_Reserve2; }
            set { m_Reserve2 = value; }
        }

        /// <summary>
        /// 予備3
        /// </summary>
        public int Reserve3
        {
            get { return m_Reserve3; }
            set { m_Reserve3 = value; }
        }

        /// <summary>
        /// 借方税計算モード
        /// </summary>
        public TaxCalcMode DrTaxCalcMode
        {
            get { return m_DrTaxCalcMode; }
            set { m_DrTaxCalcMode = value; }
        }

        /// <summary>
        /// 貸方税計算モード
        /// </summary>
        public TaxCalcMode CrTaxCalcMode
        {
            get { return m_CrTaxCalcMode; }
            set { m_CrTaxCalcMode = value; }
        }

        /// <summary>
        /// 数字1
        /// </summary>
        public string Number1
        {
            get { return m_Number1; }
            // Trimming here means a value such as "123 " is stored as "123" before ValidateNumber1
            // ever sees it.
            set { m_Number1 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 数字2
        /// </summary>
        public string Number2
        {
            get { return m_Number2; }
            // Normalised the same way as Number1.
            set { m_Number2 = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region 固有メソッド

        /// <summary>
        /// レコードの妥当性を示すメッセージを取得<br />
        /// Validateメソッドの結果がfalseの場合、このメソッドでエラー原因を知ることができる。<br />
        /// エラーがない場合にこのメソッドを呼ぶと、EmptyString(リソース文字列)を返す。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns only what the last Validate call stored; no checks run here.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 引数のBEReserveEntryクラスに値をセットする（汎用クラスで使用）
        /// </summary>
        public void CopyTo(BEReserveEntry obj)
        {
            // The copy is done entirely by BusinessEntityBase.CopyTo; this overload only narrows
            // the parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製
        /// </summary>
        new public BEReserveEntry Clone()
        {
            // Hides the base Clone with new and casts the base result. A call made through a
            // BusinessEntityBase reference runs the base method instead, and the cast throws if
            // the base returns another type.
            return (BEReserveEntry)base.Clone();
        }
        #endregion

        #region IMasterEntity メンバ

        /// <summary>
        /// このマスターデータの名称
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Built from MasterName alone, so the result always equals MasterName.
                var sb = new StringBuilder();

                sb.Append(MasterName);

                return sb.ToString();
            }
        }

        #endregion
    }
}
