/*
 * Represents one line of an automatic journal entry, with matching debit (Dr) and credit (Cr)
 * fields for IDs, tax class, tax calculation mode and amount, plus summary, label, internal
 * transaction type, reserve and number fields. Each checked field has a public static Validate
 * method that puts its EntityValidator checks in an anonymous delegate and hands it to
 * ValidateItemHelper with a caller-chosen throwOnError flag. The instance Validate calls all of
 * those static methods with throwOnError set. It collects every exception message rather than
 * stopping at the first, and stores the text in m_InvalidMessage for GetInvalidMessage to return
 * afterwards. CustomizedClone returns a blank instance instead of a copy when the line holds no
 * account, amount, summary, label or internal-type data.
 */
using System;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Because of the Serializable attribute, every instance field below is part of the serialized
    /// state, including m_InvalidMessage, so a serialized entry carries the message from its last
    /// Validate call.
    /// </summary>
    [System.SerializableAttribute()]
    public class BEAutoEntry : global::TORMETO.BaseFramework.BusinessEntityBase, global::TORMETO.BaseFramework.ICustomClonable, IInputSlipData, ILineNumber, IDrCrKmkAndHojo, IDrCrKmk, IDrCrBu, IDrCrTaxClass, IDrCrTaxCalcMode, IDrCrMoney, IRem
    {
        #region 検証メッセージ
        /// <summary>検証メッセージ</summary>
        private string m_InvalidMessage = string.Empty;

        public const string PhysicalTableName = "AutoEntry";
        #endregion

        public const string MasterName = "自動仕訳内容";

        #region AutoId
        /// <summary>
        /// Like every ...Caption constant here, this is the label argument passed, together with
        /// the tag, to the EntityValidator checks for its field.
        /// </summary>
        public const string AutoIdCaption = "自動仕訳ID";

        /// <summary>[AutoId]</summary>
        private int m_AutoId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int AutoId
        {
            get { return m_AutoId; }
            set { m_AutoId = value; }
        }
        #endregion

        #region LineNumber
        /// <summary>
        /// LineNumber has a caption but no validator: Validate never checks it, and
        /// CustomizedClone's blank test ignores it.
        /// </summary>
        public const string LineNumberCaption = "行番号";

        /// <summary>[LineNumber]</summary>
        private int m_LineNumber;

        public int LineNumber
        {
            get { return m_LineNumber; }
            set { m_LineNumber = value; }
        }
        #endregion

        #region DrBuId
        /// <summary>
        /// Declared static readonly rather than const because the text is built at type
        /// initialization with string.Format from TermTool.事業, which a const cannot do. It
        /// therefore cannot be used where a compile-time constant is required, such as an attribute
        /// argument.
        /// </summary>
        public static readonly string DrBuIdCaption = string.Format("借方{0}ID", TermTool.事業);

        /// <summary>[DrBuId]</summary>
        private int m_DrBuId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int DrBuId
        {
            get { return m_DrBuId; }
            set { m_DrBuId = value; }
        }
        #endregion

        #region DrKmkId
        /// <summary>
        /// The Kmk, Hojo and Sho IDs for each side are three separate fields, each validated on its
        /// own against 0; nothing in this class checks them against one another.
        /// </summary>
        public const string DrKmkIdCaption = "借方主科目ID";

        /// <summary>[DrKmkId]</summary>
        private int m_DrKmkId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int DrKmkId
        {
            get { return m_DrKmkId; }
            set { m_DrKmkId = value; }
        }
        #endregion

        #region DrHojoId
        public const string DrHojoIdCaption = "借方補助・中科目ID";

        /// <summary>[DrHojoId]</summary>
        private int m_DrHojoId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int DrHojoId
        {
            get { return m_DrHojoId; }
            set { m_DrHojoId = value; }
        }
        #endregion

        #region DrShoId
        public const string DrShoIdCaption = "借方小科目ID";

        /// <summary>[DrShoId]</summary>
        private int m_DrShoId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int DrShoId
        {
            get { return m_DrShoId; }
            set { m_DrShoId = value; }
        }
        #endregion

        #region DrTaxClassId
        public const string DrTaxClassIdCaption = "借方税区分ID";

        /// <summary>[DrTaxClassId]</summary>
        private int m_DrTaxClassId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int DrTaxClassId
        {
            get { return m_DrTaxClassId; }
            set { m_DrTaxClassId = value; }
        }
        #endregion

        #region DrMoney
        /// <summary>
        /// Amounts are decimal, so values such as 1234.5m are held exactly; the setter accepts any
        /// value, and the range is enforced only by ValidateDrMoney.
        /// </summary>
        public const string DrMoneyCaption = "借方金額";

        /// <summary>[DrMoney]</summary>
        private decimal m_DrMoney;

        public decimal DrMoney
        {
            get { return m_DrMoney; }
            set { m_DrMoney = value; }
        }
        #endregion

        #region CrBuId
        /// <summary>
        /// Built at type initialization from TermTool.事業, the same way as DrBuIdCaption, so it is
        /// static readonly for the same reason.
        /// </summary>
        public static readonly string CrBuIdCaption = string.Format("貸方{0}ID", TermTool.事業);

        /// <summary>[CrBuId]</summary>
        private int m_CrBuId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int CrBuId
        {
            get { return m_CrBuId; }
            set { m_CrBuId = value; }
        }
        #endregion

        #region CrKmkId
        public const string CrKmkIdCaption = "貸方主科目ID";

        /// <summary>[CrKmkId]</summary>
        private int m_CrKmkId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int CrKmkId
        {
            get { return m_CrKmkId; }
            set { m_CrKmkId = value; }
        }
        #endregion

        #region CrHojoId
        public const string CrHojoIdCaption = "貸方補助・中科目ID";

        /// <summary>[CrHojoId]</summary>
        private int m_CrHojoId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int CrHojoId
        {
            get { return m_CrHojoId; }
            set { m_CrHojoId = value; }
        }
        #endregion

        #region CrShoId
        public const string CrShoIdCaption = "貸方小科目ID";

        /// <summary>[CrShoId]</summary>
        private int m_CrShoId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int CrShoId
        {
            get { return m_CrShoId; }
            set { m_CrShoId = value; }
        }
        #endregion

        #region CrTaxClassId
        public const string CrTaxClassIdCaption = "貸方税区分ID";

        /// <summary>[CrTaxClassId]</summary>
        private int m_CrTaxClassId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int CrTaxClassId
        {
            get { return m_CrTaxClassId; }
            set { m_CrTaxClassId = value; }
        }
        #endregion

        #region CrMoney
        public const string CrMoneyCaption = "貸方金額";

        /// <summary>[CrMoney]</summary>
        private decimal m_CrMoney;

        public decimal CrMoney
        {
            get { return m_CrMoney; }
            set { m_CrMoney = value; }
        }
        #endregion

        #region Summary
        /// <summary>
        /// SummaryLength is the limit ValidateSummary passes to CheckLength, and that check sees
        /// the value after the setter has trimmed it.
        /// </summary>
        public const string SummaryCaption = "摘要";
        public const int SummaryLength = 256;

        /// <summary>[Summary]</summary>
        private string m_Summary = string.Empty;

        public string Summary
        {
            get { return m_Summary; }
            // Null becomes string.Empty and trailing white space is removed, so this setter never
            // stores null. For example "rent  " is stored as "rent", while leading spaces are
            // kept.
            set { m_Summary = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region LabelId
        public const string LabelIdCaption = "フセン";

        /// <summary>[LabelId]</summary>
        private int m_LabelId;

        [global::TORMETO.BaseFramework.ToStringParameter()]
        public int LabelId
        {
            get { return m_LabelId; }
            set { m_LabelId = value; }
        }
        #endregion

        #region LabelString
        public const string LabelStringCaption = "フセン文字列";
        /// <summary>
        /// LabelString is limited to 30 characters by ValidateLabelString, counted after the
        /// setter's trailing trim.
        /// </summary>
        public const int LabelStringLength = 30;

        /// <summary>[LabelString]</summary>
        private string m_LabelString = string.Empty;

        public string LabelString
        {
            get { return m_LabelString; }
            // Same normalisation as Summary: null becomes empty and trailing white space is
            // dropped.
            set { m_LabelString = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region InTranType
        public const string InTranTypeCaption = "内部取引区分";

        /// <summary>[InTranType]</summary>
        private InTranType m_InTranType;

        /// <summary>
        /// CustomizedClone compares this value with 0, so the enum member whose value is 0 is what
        /// the blank-line test accepts.
        /// </summary>
        [global::TORMETO.BaseFramework.ToStringParameter()]
        public InTranType InTranType
        {
            get { return m_InTranType; }
            set { m_InTranType = value; }
        }
        #endregion

        #region Reserve1
        /// <summary>
        /// Reserve1 to Reserve3 are plain integers with no validator; both Validate and
        /// CustomizedClone's blank test leave them out.
        /// </summary>
        public const string Reserve1Caption = "予備1";

        /// <summary>[Reserve1]</summary>
        private int m_Reserve1;

        public int Reserve1
        {
            get { return m_Reserve1; }
            set { m_Reserve1 = value; }
        }
        #endregion

        #region Reserve2
        public const string Reserve2Caption = "予備2";

        /// <summary>[Reserve2]</summary>
        private int m_Reserve2;

        public int Reserve2
        {
            get { return m_Reserve2; }
            set { m_Reserve2 = value; }
        }
        #endregion

        #region Reserve3
        public const string Reserve3Caption = "予備3";

        /// <summary>[Reserve3]</summary>
        private int m_Reserve3;

        public int Reserve3
        {
            get { return m_Reserve3; }
            set { m_Reserve3 = value; }
        }
        #endregion

        #region DrTaxCalcMode
        /// <summary>
        /// The Dr and Cr tax calculation modes start at TaxCalcMode.未定 through their field
        /// initializers. They are validated with CheckEnum but are not part of CustomizedClone's
        /// blank test, so a line with only a mode set still clones as blank.
        /// </summary>
        public const string DrTaxCalcModeCaption = "借方税計算モード";

        /// <summary>[DrTaxCalcMode]</summary>
        private global::TORMETO.BaseFramework.TaxCalcMode m_DrTaxCalcMode = global::TORMETO.BaseFramework.TaxCalcMode.未定;

        public global::TORMETO.BaseFramework.TaxCalcMode DrTaxCalcMode
        {
            get { return m_DrTaxCalcMode; }
            set { m_DrTaxCalcMode = value; }
        }
        #endregion

        #region CrTaxCalcMode
        public const string CrTaxCalcModeCaption = "貸方税計算モード";

        /// <summary>[CrTaxCalcMode]</summary>
        private global::TORMETO.BaseFramework.TaxCalcMode m_CrTaxCalcMode = global::TORMETO.BaseFramework.TaxCalcMode.未定;

        public global::TORMETO.BaseFramework.TaxCalcMode CrTaxCalcMode
        {
            get { return m_CrTaxCalcMode; }
            set { m_CrTaxCalcMode = value; }
        }
        #endregion

        #region Number1
        /// <summary>[Number1]</summary>
        private string m_Number1 = string.Empty;

        /// <summary>
        /// The Caption and Length constants for Number1 and Number2 are declared beside their
        /// validators further down, not in these regions.
        /// </summary>
        public string Number1
        {
            get { return m_Number1; }
            // Normalised like Summary, so ValidateNumber1 checks the trimmed value and trailing
            // spaces never count toward the 6-character limit.
            set { m_Number1 = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region Number2
        /// <summary>[Number2]</summary>
        private string m_Number2 = string.Empty;

        public string Number2
        {
            get { return m_Number2; }
            set { m_Number2 = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        /// <summary>
        /// 不正な入力状態になっているかどうか検証する。
        /// </summary>
        /// <returns>検証の結果、不正がなかったらtrue</returns>
        public bool Validate()
        {
            // Messages from every check are collected rather than stopping at the first failure,
            // so one call reports all invalid fields.
            var errors = new StringBuilder();
            // Cleared first so that a message from an earlier failed call does not survive a call
            // that now passes.
            m_InvalidMessage = string.Empty;
            
            // Passing true makes the helper throw a TormetoBEException on failure, which is
            // caught just below. The value itself is passed as the tag the exception carries.
            try { ValidateAutoId(this.AutoId, true, this.AutoId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateDrBuId(this.DrBuId, true, this.DrBuId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateDrKmkId(this.DrKmkId, true, this.DrKmkId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateDrHojoId(this.DrHojoId, true, this.DrHojoId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateDrShoId(this.DrShoId, true, this.DrShoId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateDrTaxClassId(this.DrTaxClassId, true, this.DrTaxClassId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateDrMoney(this.DrMoney, true, this.DrMoney); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateCrBuId(this.CrBuId, true, this.CrBuId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateCrKmkId(this.CrKmkId, true, this.CrKmkId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateCrHojoId(this.CrHojoId, true, this.CrHojoId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateCrShoId(this.CrShoId, true, this.CrShoId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateCrTaxClassId(this.CrTaxClassId, true, this.CrTaxClassId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateCrMoney(this.CrMoney, true, this.CrMoney); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateSummary(this.Summary, true, this.Summary); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateLabelId(this.LabelId, true, this.LabelId); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateLabelString(this.LabelString, true, this.LabelString); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateInTranType(this.InTranType, true, this.InTranType); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateDrTaxCalcMode(this.DrTaxCalcMode, true, this.DrTaxCalcMode); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateCrTaxCalcMode(this.CrTaxCalcMode, true, this.CrTaxCalcMode); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateNumber1(this.Number1, true, this.Number1); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            try { ValidateNumber2(this.Number2, true, this.Number2); }
            catch (global::TORMETO.BaseFramework.TormetoBEException e) { errors.AppendLine(e.Message); }
            
            // Each caught exception adds one AppendLine, so the stored text ends with a line break
            // and keeps the call order above. For example, failures on DrKmkId and CrMoney give
            // the DrKmkId message first, then the CrMoney message.
            if (0 < errors.Length)
            {
                m_InvalidMessage = errors.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a fresh BEAutoEntry when the line holds none of the account, amount, summary,
        /// label or internal-type data, and the typed Clone otherwise. The blank test skips AutoId,
        /// LineNumber, the tax calculation modes, the reserves and Number1 and Number2, so the
        /// fresh instance drops those values. A line with AutoId 5, LineNumber 2 and everything
        /// else zero comes back with both set to 0.
        /// </summary>
        public object CustomizedClone()
        {
            // Because the setters never store null, string.IsNullOrEmpty acts as an empty check
            // here. Whitespace-only text also counts as empty, since the setters trim it down to
            // "".
            if (this.DrKmkId == 0 && this.CrKmkId == 0 &&
                this.DrHojoId == 0 && this.CrHojoId == 0 &&
                this.DrShoId == 0 && this.CrShoId == 0 &&
                this.DrBuId == 0 && this.CrBuId == 0 &&
                this.DrTaxClassId == 0 && this.CrTaxClassId == 0 &&
                this.DrMoney == 0m && this.CrMoney == 0m &&
                string.IsNullOrEmpty(this.Summary) &&
                this.LabelId == 0 && string.IsNullOrEmpty(this.LabelString) &&
                this.InTranType == 0)
                {
                    return new BEAutoEntry();
                }
            return this.Clone();
        }

        #region ValidateAutoId
        /// <summary>
        /// AutoIdの検証を行います。
        /// </summary> 
        /// <param name="autoId">検証を行うAutoIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateAutoId(int autoId, bool throwOnError, object tag)
        {
            // Every Validate method in this class has this shape: the checks live in an anonymous
            // delegate, and ValidateItemHelper runs it with throwOnError, so the caller chooses
            // between an exception and the bool result. Because the methods are static and take
            // the value as an argument, a value can be checked before it is assigned to any
            // entity.
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    // The caller's tag is forwarded to CheckGreater along with the caption;
                    // Validate passes the value itself as the tag.
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(autoId, 0, AutoIdCaption, tag);
                });
        }
        #endregion

        #region ValidateDrBuId
        /// <summary>
        /// DrBuIdの検証を行います。
        /// </summary> 
        /// <param name="drBuId">検証を行うDrBuIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateDrBuId(int drBuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(drBuId, 0, DrBuIdCaption, tag);
                });
        }
        #endregion

        #region ValidateDrKmkId
        /// <summary>
        /// DrKmkIdの検証を行います。
        /// </summary> 
        /// <param name="drKmkId">検証を行うDrKmkIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    // Every ID validator in this class uses this same CheckGreater call with a
                    // bound of 0.
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(drKmkId, 0, DrKmkIdCaption, tag);
                });
        }
        #endregion

        #region ValidateDrHojoId
        /// <summary>
        /// DrHojoIdの検証を行います。
        /// </summary> 
        /// <param name="drHojoId">検証を行うDrHojoIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(drHojoId, 0, DrHojoIdCaption, tag);
                });
        }
        #endregion

        #region ValidateDrShoId
        /// <summary>
        /// DrShoIdの検証を行います。
        /// </summary> 
        /// <param name="drShoId">検証を行うDrShoIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(drShoId, 0, DrShoIdCaption, tag);
                });
        }
        #endregion

        #region ValidateDrTaxClassId
        /// <summary>
        /// DrTaxClassIdの検証を行います。
        /// </summary> 
        /// <param name="drTaxClassId">検証を行うDrTaxClassIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(drTaxClassId, 0, DrTaxClassIdCaption, tag);
                });
        }
        #endregion

        #region ValidateDrMoney
        /// <summary>
        /// DrMoneyの検証を行います。
        /// </summary> 
        /// <param name="drMoney">検証を行うDrMoneyです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    // Three checks run in sequence on the same value: a lower bound of
                    // -9999999999, an upper bound of 99999999999, then CheckZeroEnd with 0. The
                    // lower bound has ten nines and the upper has eleven, so the accepted range is
                    // not symmetric around zero.
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(drMoney, -9999999999m, DrMoneyCaption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckLessThan(drMoney, 99999999999m, DrMoneyCaption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckZeroEnd(drMoney, 0, DrMoneyCaption, tag);
                });
        }
        #endregion

        #region ValidateCrBuId
        /// <summary>
        /// CrBuIdの検証を行います。
        /// </summary> 
        /// <param name="crBuId">検証を行うCrBuIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateCrBuId(int crBuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(crBuId, 0, CrBuIdCaption, tag);
                });
        }
        #endregion

        #region ValidateCrKmkId
        /// <summary>
        /// CrKmkIdの検証を行います。
        /// </summary> 
        /// <param name="crKmkId">検証を行うCrKmkIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(crKmkId, 0, CrKmkIdCaption, tag);
                });
        }
        #endregion

        #region ValidateCrHojoId
        /// <summary>
        /// CrHojoIdの検証を行います。
        /// </summary> 
        /// <param name="crHojoId">検証を行うCrHojoIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(crHojoId, 0, CrHojoIdCaption, tag);
                });
        }
        #endregion

        #region ValidateCrShoId
        /// <summary>
        /// CrShoIdの検証を行います。
        /// </summary> 
        /// <param name="crShoId">検証を行うCrShoIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(crShoId, 0, CrShoIdCaption, tag);
                });
        }
        #endregion

        #region ValidateCrTaxClassId
        /// <summary>
        /// CrTaxClassIdの検証を行います。
        /// </summary> 
        /// <param name="crTaxClassId">検証を行うCrTaxClassIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(crTaxClassId, 0, CrTaxClassIdCaption, tag);
                });
        }
        #endregion

        #region ValidateCrMoney
        /// <summary>
        /// CrMoneyの検証を行います。
        /// </summary> 
        /// <param name="crMoney">検証を行うCrMoneyです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    // Credit amounts use the same bound literals and CheckZeroEnd call as
                    // ValidateDrMoney, so the two sides accept the same range only while these
                    // literals stay in step.
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(crMoney, -9999999999m, CrMoneyCaption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckLessThan(crMoney, 99999999999m, CrMoneyCaption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckZeroEnd(crMoney, 0, CrMoneyCaption, tag);
                });
        }
        #endregion

        #region ValidateSummary
        /// <summary>
        /// Summaryの検証を行います。
        /// </summary> 
        /// <param name="summary">検証を行うSummaryです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        // <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateSummary(string summary, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate()
                {
                    // Through Validate the value comes from the Summary property, whose setter
                    // never stores null; when this method is called directly, the argument can
                    // still be null.
                    global::TORMETO.BaseFramework.EntityValidator.CheckNull(summary, SummaryCaption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
                });
        }
        #endregion

        #region ValidateLabelId
        /// <summary>
        /// LabelIdの検証を行います。
        /// </summary> 
        /// <param name="labelId">検証を行うLabelIdです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateLabelId(int labelId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    // LabelId uses the same 0 bound as the account IDs, and CustomizedClone also
                    // treats a LabelId of 0 as part of a blank line.
                    global::TORMETO.BaseFramework.EntityValidator.CheckGreater(labelId, 0, LabelIdCaption, tag);
                });
        }
        #endregion

        #region ValidateLabelString
        /// <summary>
        /// LabelStringの検証を行います。
        /// </summary> 
        /// <param name="labelString">検証を行うLabelStringです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        // <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateLabelString(string labelString, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate()
                {
                    // Same null-then-length pair as ValidateSummary, but with the 30-character
                    // LabelStringLength.
                    global::TORMETO.BaseFramework.EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
                });
        }
        #endregion

        #region ValidateInTranType
        /// <summary>
        /// InTranTypeの検証を行います。
        /// </summary> 
        /// <param name="inTranType">検証を行うInTranTypeです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    // CheckEnum receives the InTranType type object along with the value, as the
                    // enum type to check it against.
                    global::TORMETO.BaseFramework.EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
                });
        }
        #endregion

        #region ValidateDrTaxCalcMode
        /// <summary>
        /// DrTaxCalcModeの検証を行います。
        /// </summary> 
        /// <param name="drTaxCalcMode">検証を行うDrTaxCalcModeです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateDrTaxCalcMode(global::TORMETO.BaseFramework.TaxCalcMode drTaxCalcMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    // Debit and credit modes are checked the same way against TaxCalcMode; when
                    // nothing was assigned, the value checked is the initial 未定.
                    global::TORMETO.BaseFramework.EntityValidator.CheckEnum(drTaxCalcMode, typeof(global::TORMETO.BaseFramework.TaxCalcMode), DrTaxCalcModeCaption, tag);
                });
        }
        #endregion

        #region ValidateCrTaxCalcMode
        /// <summary>
        /// CrTaxCalcModeの検証を行います。
        /// </summary> 
        /// <param name="crTaxCalcMode">検証を行うCrTaxCalcModeです。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        /// <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateCrTaxCalcMode(global::TORMETO.BaseFramework.TaxCalcMode crTaxCalcMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate
                {
                    global::TORMETO.BaseFramework.EntityValidator.CheckEnum(crTaxCalcMode, typeof(global::TORMETO.BaseFramework.TaxCalcMode), CrTaxCalcModeCaption, tag);
                });
        }
        #endregion

        #region ValidateNumber1
        /// <summary>
        /// Number1 is limited to 6 characters by CheckLength below.
        /// </summary>
        public const string Number1Caption = "数字1";
        public const int Number1Length = 6;

        /// <summary>
        /// Number1の検証を行います。
        /// </summary> 
        /// <param name="number1">検証を行うNumber1です。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        // <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateNumber1(string number1, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate()
                {
                    // Four checks run in order: null, length up to Number1Length,
                    // CheckHarfCharacters, then CheckSpace. The last one comes from
                    // AccEntityValidator rather than EntityValidator.
                    global::TORMETO.BaseFramework.EntityValidator.CheckNull(number1, Number1Caption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckLength(number1, Number1Length, Number1Caption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckHarfCharacters(number1, Number1Caption, tag);
                    AccEntityValidator.CheckSpace(number1, Number1Caption, tag);
                });
        }
        #endregion

        #region ValidateNumber2
        public const string Number2Caption = "数字2";
        public const int Number2Length = 23;

        /// <summary>
        /// Number2の検証を行います。
        /// </summary> 
        /// <param name="number2">検証を行うNumber2です。</param>
        /// <param name="throwOnError">不正な場合は例外を発生させるかどうか。</param>
        /// <param name="tag">値の用途を表すユーザー定義データです。検出された例外にこの値が付けられます。</param>
        /// <returns>検証可能状態であるかどうか</returns>
        // <exception cref="global::TORMETO.BaseFramework.TormetoBEException">不正な入力値である場合</exception>
        public static bool ValidateNumber2(string number2, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                delegate()
                {
                    // Same four checks as Number1, with the 23-character Number2Length.
                    global::TORMETO.BaseFramework.EntityValidator.CheckNull(number2, Number2Caption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckLength(number2, Number2Length, Number2Caption, tag);
                    global::TORMETO.BaseFramework.EntityValidator.CheckHarfCharacters(number2, Number2Caption, tag);
                    AccEntityValidator.CheckSpace(number2, Number2Caption, tag);
                });
        }
        #endregion

        /// <summary>
        /// Returns the text left by the last Validate call. Call Validate first, since the setters
        /// do not refresh it.
        /// </summary>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// Defers entirely to the base CopyTo with obj as the target; this method only fixes the
        /// parameter type to BEAutoEntry.
        /// </summary>
        public void CopyTo(BEAutoEntry obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// Hides the base Clone with new, so callers get a BEAutoEntry without casting. The cast
        /// throws InvalidCastException if base.Clone returns an object of another type.
        /// </summary>
        public new BEAutoEntry Clone()
        { 
            return (BEAutoEntry)base.Clone();
        }

        /// <summary>
        /// Builds a short label from the two identifying numbers: AutoId 12 and LineNumber 3 give
        /// "自動仕訳内容 [12 3]".
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder text = new StringBuilder();
                // This literal has the same text as MasterName but is written out separately, so
                // changing one does not change the other.
                text.Append("自動仕訳内容 [");
                text.Append(this.AutoId);
                text.Append(" ");
                text.Append(this.LineNumber);
                text.Append("]");
                
                return text.ToString();
            }
        }
    }
}
