/*
 * Holds one report-title record and checks it. Each field has a static ValidateXxx method that
 * runs its checks inside ValidateItemHelper. Validate calls all of these methods with throwOnError
 * true, catches each TormetoBEException on its own and joins the messages, which GetInvalidMessage
 * then returns. The string setters turn null into an empty string and trim trailing whitespace
 * before storing, so the checks always see the trimmed value. Id has no field of its own and is
 * another view of PaperType.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <remarks>帳票タイトル</remarks>
    [Serializable]
    public partial class BEPaperTitle : BusinessEntityBase, IEntityId, IMasterName
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "PaperTitle";

        /// <summary>マスタ名</summary>
        public const string MasterName = "帳票タイトル";

        /// <summary>帳票区分</summary>
        public const string PaperTypeCaption = "帳票区分";
        /// <summary>
        /// Starts at the enum's zero value, which is also what Id returns on a new instance.
        /// </summary>
        private PaperTitleType m_PaperType = default(PaperTitleType);

        /// <summary>処理ID</summary>
        public const string ProgramIdCaption = "処理ID";

        /// <summary>処理ID長</summary>
        public const int ProgramIdLength = 4;

        /// <summary>出力順序</summary>
        public const string OutputOrderCaption = "出力順序";
        private int m_OutputOrder = 0;

        /// <summary>ラベル文字列</summary>
        public const string LabelTextCaption = "ラベル文字列";

        /// <summary>ラベル文字列長</summary>
        public const int LabelTextLength = 80;

        /// <summary>名称</summary>
        public const string NameCaption = "名称";

        /// <summary>名称長</summary>
        public const int NameLength = 80;

        /// <summary>制限文字列長</summary>
        public const string MaxLengthCaption = "制限文字列長";
        /// <summary>
        /// ValidateMaxLength compares this field against 1, while ValidateOutputOrder compares
        /// OutputOrder against 0, so the two int fields do not share the same bound.
        /// </summary>
        private int m_MaxLength = 0;

        /// <summary>更新日付時間</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// Validate does not check UpdateTime, so any DateTime passes, including the default.
        /// </summary>
        private DateTime m_UpdateTime = default(DateTime);

        /// <summary>
        /// 入力チェック : 帳票区分
        /// </summary>
        /// <param name="paperType">帳票区分</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidatePaperType(PaperTitleType paperType, bool throwOnError, object tag)
        {
            // This is the same pattern for every ValidateXxx method. The check body runs inside
            // ValidateItemHelper, and throwOnError decides whether a failed check surfaces as a
            // TormetoBEException or as a false return.
            return ValidateItemHelper(throwOnError, () =>
            {
                // CheckEnum receives the enum type as well as the value. This matters because the
                // Id setter can push any int into PaperType, and casting an int to an enum in C#
                // never throws.
                EntityValidator.CheckEnum(paperType, typeof(PaperTitleType), PaperTypeCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 処理ID
        /// </summary>
        /// <param name="programId">処理ID</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateProgramId(string programId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check only matters for direct callers. Through the ProgramId property,
                // a null has already become an empty string, so the empty check is the one that
                // applies.
                EntityValidator.CheckNull(programId, ProgramIdCaption, tag);
                EntityValidator.CheckEmpty(programId, ProgramIdCaption, tag);
                // ProgramIdLength is 4, and the value that Validate sees is already trimmed at the
                // end. For example, "AB1 " arrives as "AB1", three characters, and is compared
                // against 4.
                EntityValidator.CheckEqualLength(programId, ProgramIdLength, false, ProgramIdCaption, tag);
                EntityValidator.CheckHarfCharacters(programId, ProgramIdCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 出力順序
        /// </summary>
        /// <param name="outputOrder">出力順序</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateOutputOrder(int outputOrder, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(outputOrder, 0, OutputOrderCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : ラベル文字列
        /// </summary>
        /// <param name="labelText">ラベル文字列</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateLabelText(string labelText, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Unlike ValidateName, this method adds an empty check. A label of only spaces is
                // trimmed to "" by the setter and then goes through CheckEmpty.
                EntityValidator.CheckNull(labelText, LabelTextCaption, tag);
                EntityValidator.CheckLength(labelText, LabelTextLength, LabelTextCaption, tag);
                EntityValidator.CheckEmpty(labelText, LabelTextCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 名称
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Name is checked only for null and against NameLength (80). There is no empty
                // check, so an empty Name is not reported here.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 制限文字列長
        /// </summary>
        /// <param name="maxLength">制限文字列長</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateMaxLength(int maxLength, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(maxLength, 1, MaxLengthCaption, tag);
            });
        }

        /// <summary>
        /// <see cref="BEPaperTitle"/>が妥当かどうかを返す
        /// </summary>
        /// <include path='doc/item[@name="Validate"]/*' />
        public bool Validate()
        {
            // Validate collects messages instead of stopping at the first bad field. Each
            // ValidateXxx call sits in its own try, so a failure in one field does not skip the
            // checks after it.
            StringBuilder invalid = new StringBuilder();
            // The message is cleared first so that GetInvalidMessage reflects only the latest
            // call, including a call that finds no errors.
            m_InvalidMessage = string.Empty;

            // The property value itself is passed as tag, so the error carries the value that was
            // checked. Only TormetoBEException is caught; any other exception leaves Validate.
            try { ValidatePaperType(this.PaperType, true, this.PaperType); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateProgramId(this.ProgramId, true, this.ProgramId); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateOutputOrder(this.OutputOrder, true, this.OutputOrder); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateLabelText(this.LabelText, true, this.LabelText); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateName(this.Name, true, this.Name); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateMaxLength(this.MaxLength, true, this.MaxLength); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            // Any appended message makes the length nonzero. For example, two failing fields give
            // two lines, which are stored for GetInvalidMessage, and the method returns false.
            if (0 < invalid.Length)
            {
                m_InvalidMessage = invalid.ToString();
                return false;
            }
            return true;
        }

        #region プロパティ

        /// <summary>I帳票タイトルを取得または設定します</summary>
        public int Id
        {
            // Id is the enum's underlying int. A PaperType whose value is 3 reads as Id 3, and
            // setting Id to 3 stores (PaperTitleType)3 in m_PaperType.
            get { return (int)PaperType; }
            set { PaperType = (PaperTitleType)value; }
        }

        /// <summary>帳票区分を取得または設定します</summary>
        /// <remarks>帳票区分</remarks>
        [ToStringParameterAttribute]
        public PaperTitleType PaperType
        {
            get { return m_PaperType; }
            set { m_PaperType = value; }
        }

        /// <summary>処理IDを取得または設定します</summary>
        /// <remarks>処理ID</remarks>
        [ToStringParameterAttribute]
        public string ProgramId
        {
            get { return m_ProgramId; }
            // Null becomes "" and trailing whitespace is removed, so "AB12  " is stored as "AB12".
            // Leading spaces are kept.
            set { m_ProgramId = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// Only Validate writes this field, and GetInvalidMessage reads it.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        private string m_ProgramId = string.Empty;

        /// <summary>出力順序を取得または設定します</summary>
        /// <remarks>出力順序</remarks>
        public int OutputOrder
        {
            get { return m_OutputOrder; }
            set { m_OutputOrder = value; }
        }

        /// <summary>ラベル文字列を取得または設定します</summary>
        /// <remarks>ラベル文字列</remarks>
        public string LabelText
        {
            get { return m_LabelText; }
            // Follows the same null-to-empty and TrimEnd rule as ProgramId, so a label of only
            // spaces is stored as an empty string.
            set { m_LabelText = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_LabelText = string.Empty;

        /// <summary>名称を取得または設定します</summary>
        /// <remarks>名称</remarks>
        [ToStringParameterAttribute]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Name = string.Empty;

        /// <summary>制限文字列長を取得または設定します</summary>
        /// <remarks>制限文字列長</remarks>
        public int MaxLength
        {
            get { return m_MaxLength; }
            set { m_MaxLength = value; }
        }

        /// <summary>更新日付時間を取得または設定します</summary>
        /// <remarks>更新日付時間</remarks>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        #endregion

        #region メソッド

        /// <include path='doc/item[@name="GetInvalidMessage"]/*' />
        public string GetInvalidMessage()
        {
            // Returns the joined messages from the last Validate call. Before any call, or after a
            // call with no errors, it returns an empty string.
            return m_InvalidMessage;
        }

        /// <include path='doc/item[@name="CopyTo"]/*' />
        public void CopyTo(BEPaperTitle obj)
        {
            // The copying is done entirely by BusinessEntityBase.CopyTo; this overload only
            // narrows the parameter type.
            base.CopyTo(obj);
        }

        /// <include path='doc/item[@name="Clone"]/*' />
        public new BEPaperTitle Clone()
        {
            // Hides the base Clone and returns a typed result. The cast throws
            // InvalidCastException if the base returns an object of another type.
            return (BEPaperTitle)base.Clone();
        }
        #endregion

        /// <summary>表示エンティティを取得する</summary>
        public string DisplayEntity
        {
            get
            {
                // When Name is "月次", this builds "帳票タイトル [月次]"; an empty Name gives "帳票タイトル []".
                StringBuilder disp = new StringBuilder();
                disp.Append("帳票タイトル [");
                disp.Append(this.Name);
                disp.Append("]");
                return disp.ToString();
            }
        }
    }
}
