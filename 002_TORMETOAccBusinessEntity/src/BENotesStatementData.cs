/*
 * Represents one cell of a notes and supplementary statement table: where it sits (line type,
 * in-report division, line number, column number), its data type, the accounting, business-group
 * and business IDs, and its value as a number, an amount or text. Each static Validate method
 * wraps the checks for one item in the base class's ValidateItemHelper, passing throwOnError
 * through to it. The instance Validate calls every one of them with throwOnError true and collects
 * the base class's message and each item's message into m_InvalidMessage. GetInvalidMessage only
 * reads that field, so call Validate first to get a current message. Copying and cloning are
 * handed to the base class.
 */
using System;

using TORMETO.BaseFramework; //attributeを使用するため

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 注記・附属明細書データ テーブルの読み込みを行う業務エンティティを提供します。
    /// </summary>
    [Serializable]
    public partial class BENotesStatementData : BENotesStatementBase
    {
        /// <summary> 注記・附属明細書の見出し設定の仮ID設定フラグ　名称 </summary>
        public const string NotesStatementCaptionKariIdFlagCaption = "注記・附属明細書の見出し設定の仮ID設定フラグ";

        /// <summary> 注記・附属明細書の区分設定の仮ID設定フラグ　名称 </summary>
        public const string NotesStatementClassKariIdFlagCaption = "注記・附属明細書の区分設定の仮ID設定フラグ";

        /// <summary> テーブル名 </summary>
        public const string PhysicalTableName = "NotesStatementData";

        /// <summary> テーブルのマスタ名 </summary>
        public const string MasterName = "注記・附属明細書データ";

        /// <summary> 行タイプ　ｷｬﾌﾟｼｮﾝ </summary>
        public const string LineTypeCaption = "行タイプ";
        /// <summary> 行タイプ </summary>
        private NotesStatementLineType m_LineType;

        /// <summary> 帳票内区切り区分　ｷｬﾌﾟｼｮﾝ </summary>
        public const string PaperDivTypeCaption = "帳票内区切り区分";
        /// <summary> 帳票内区切り区分 </summary>
        private int m_PaperDivType;

        /// <summary> 行番号　ｷｬﾌﾟｼｮﾝ </summary>
        public const string LineNumberCaption = "行番号";
        /// <summary> 行番号 </summary>
        private int m_LineNumber;

        /// <summary> 列番号　ｷｬﾌﾟｼｮﾝ </summary>
        public const string ColumnNumberCaption = "列番号";
        /// <summary> 列番号 </summary>
        private int m_ColumnNumber;

        /// <summary> データタイプ　ｷｬﾌﾟｼｮﾝ </summary>
        public const string DataTypeCaption = "データタイプ";
        /// <summary> データタイプ </summary>
        private NotesStatementDataType m_DataType;

        /// <summary> 会計区分ID　ｷｬﾌﾟｼｮﾝ </summary>
        public const string MgrIdCaption = "会計区分ID";
        /// <summary> 会計区分ID </summary>
        private int m_MgrId;

        /// <summary> 事業グループID　ｷｬﾌﾟｼｮﾝ </summary>
        public const string BuGroupIdCaption = "事業グループID";
        /// <summary> 事業グループID </summary>
        private int m_BuGroupId;

        /// <summary> 事業ID　ｷｬﾌﾟｼｮﾝ </summary>
        public const string BuIdCaption = "事業ID";
        /// <summary> 事業ID </summary>
        private int m_BuId;

        /// <summary> 数値　ｷｬﾌﾟｼｮﾝ </summary>
        public const string NumericCaption = "数値";
        /// <summary> 数値 </summary>
        private int m_Numeric;

        /// <summary> 金額　ｷｬﾌﾟｼｮﾝ </summary>
        public const string MoneyCaption = "金額";
        /// <summary> 金額 </summary>
        private decimal m_Money;

        /// <summary> 文字列　ｷｬﾌﾟｼｮﾝ </summary>
        public const string TextCaption = "文字列";
        /// <summary> 文字列 </summary>
        private string m_Text = string.Empty;
        /// <summary> 文字列の最大バイト </summary>
        public const Int32 TextLength = 4000;

        /// <summary> 注記・附属明細書の見出し設定の仮ID設定フラグ </summary>
        public bool NotesStatementCaptionKariIdFlag { get; set; }

        /// <summary> 注記・附属明細書の区分設定の仮ID設定フラグ </summary>
        public bool NotesStatementClassKariIdFlag { get; set; }


        /// <summary>
        /// 行タイプﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateLineType(NotesStatementLineType lineType, bool throwOnError, object tag)
        {
            // Two checks run in order: CheckNull, then CheckEnum against the type
            // NotesStatementLineType. A throw from the first stops the second, because both run
            // inside the same delegate.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(lineType, LineTypeCaption, tag);
                EntityValidator.CheckEnum(lineType, typeof(NotesStatementLineType), LineTypeCaption, tag);
            });
        }

        /// <summary>
        /// 帳票内区切り区分ﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidatePaperDivType(Int32 paperDivType, bool throwOnError, object tag)
        {
            // The bound 0 is passed to CheckGreater. A PaperDivType that was never assigned holds
            // 0, the int default, so an unset entity is checked against that bound.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(paperDivType, PaperDivTypeCaption, tag);
                EntityValidator.CheckGreater(paperDivType, 0, PaperDivTypeCaption, tag);
            });
        }

        /// <summary>
        /// 行番号ﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateLineNumber(Int32 lineNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(lineNumber, LineNumberCaption, tag);
                EntityValidator.CheckGreater(lineNumber, 0, LineNumberCaption, tag);
            });
        }

        /// <summary>
        /// 列番号ﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateColumnNumber(Int32 columnNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(columnNumber, ColumnNumberCaption, tag);
                EntityValidator.CheckGreater(columnNumber, 0, ColumnNumberCaption, tag);
            });
        }

        /// <summary>
        /// データタイプﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateDataType(NotesStatementDataType dataType, bool throwOnError, object tag)
        {
            // The data type is checked against the type NotesStatementDataType, as the line type
            // is checked against its own enum.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(dataType, DataTypeCaption, tag);
                EntityValidator.CheckEnum(dataType, typeof(NotesStatementDataType), DataTypeCaption, tag);
            });
        }

        /// <summary>
        /// 会計区分IDﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateMgrId(Int32 mgrId, bool throwOnError, object tag)
        {
            // The three IDs (accounting division, business group, business) share one pattern:
            // CheckNull, then CheckGreater with bound 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(mgrId, MgrIdCaption, tag);
                EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            });
        }

        /// <summary>
        /// 事業グループIDﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateBuGroupId(Int32 buGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(buGroupId, BuGroupIdCaption, tag);
                EntityValidator.CheckGreater(buGroupId, 0, BuGroupIdCaption, tag);
            });
        }

        /// <summary>
        /// 事業IDﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateBuId(Int32 buId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(buId, BuIdCaption, tag);
                EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
            });
        }

        /// <summary>
        /// 数値ﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateNumeric(Int32 numeric, bool throwOnError, object tag)
        {
            // Only CheckNull runs here, with no bound. A negative or zero Numeric meets no range
            // check, unlike the ID and position items.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(numeric, NumericCaption, tag);
            });
        }

        /// <summary>
        /// 金額ﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateMoney(Decimal money, bool throwOnError, object tag)
        {
            // Money, like Numeric, gets only CheckNull and no range or sign check.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(money, MoneyCaption, tag);
            });
        }

        /// <summary>
        /// 文字列ﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateText(String text, bool throwOnError, object tag)
        {
            // TextLength (4000) goes to CheckLength. Text passed through the property has already
            // had trailing whitespace removed, so that whitespace does not count toward the limit.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(text, TextCaption, tag);
                EntityValidator.CheckLength(text, TextLength, TextCaption, tag);
            });
        }
        /// <summary>
        /// 注記・附属明細書の見出し設定の仮ID設定フラグﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateNotesStatementCaptionKariIdFlag(bool notesStatementCaptionKariIdFlag, bool throwOnError, object tag)
        {
            // A bool has no null state, so CheckNull is the only check on this flag.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(notesStatementCaptionKariIdFlag, NotesStatementCaptionKariIdFlagCaption, tag);
            });
        }

        /// <summary>
        /// 注記・附属明細書の区分設定の仮ID設定フラグﾌﾟﾛﾊﾟﾃｨの入力チェックを行います。
        /// </summary>
        public static bool ValidateNotesStatementClassKariIdFlag(bool notesStatementClassKariIdFlags, bool throwOnError, object tag)
        {
            // Same single CheckNull as the caption flag, applied to the class flag.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(notesStatementClassKariIdFlags, NotesStatementClassKariIdFlagCaption, tag);
            });
        }

        /// <summary>エラーメッセージの取得</summary>
        public override string GetInvalidMessage()
        {
            // Returns the report from the last Validate call. It is empty before any call and
            // after a run that passed.
            return m_InvalidMessage;
        }
        /// <summary>エラーメッセージ</summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// インスタンスの内容を検証します。
        /// </summary>
        public override bool Validate()
        {
            // Collects the lines of the report. Only the final length decides the result.
            System.Text.StringBuilder text = new System.Text.StringBuilder();

            // Clearing first means a passing run does not leave an earlier run's report behind.
            m_InvalidMessage = string.Empty; // エラーメッセージのクリア

            // The base class checks run first, so their message heads the report.
            if (!base.Validate())
            {
                // AppendLine always adds a line break. If the base class fails but returns an
                // empty message, the builder is still non-empty and this Validate returns false.
                text.AppendLine(base.GetInvalidMessage());
            }

            // Each check runs in its own try block, so one failing item does not stop the later
            // ones. Every message is collected into one report. throwOnError is true here, so a
            // failure comes back as a TormetoBEException and not as a false return. Only that
            // exception type is caught; any other exception leaves Validate.
            try { ValidateLineType(this.LineType, true, this.LineType); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            // Each call passes the property's own value as the tag argument as well as the value
            // to check.
            try { ValidatePaperDivType(this.PaperDivType, true, this.PaperDivType); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateLineNumber(this.LineNumber, true, this.LineNumber); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateColumnNumber(this.ColumnNumber, true, this.ColumnNumber); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateDataType(this.DataType, true, this.DataType); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateMgrId(this.MgrId, true, this.MgrId); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateBuId(this.BuId, true, this.BuId); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateNumeric(this.Numeric, true, this.Numeric); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateMoney(this.Money, true, this.Money); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateText(this.Text, true, this.Text); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateNotesStatementCaptionKariIdFlag(this.NotesStatementCaptionKariIdFlag, true, this.NotesStatementCaptionKariIdFlag); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }
            try { ValidateNotesStatementClassKariIdFlag(this.NotesStatementClassKariIdFlag, true, this.NotesStatementClassKariIdFlag); }
            catch (TormetoBEException e) { text.AppendLine(e.Message); }

            // Any appended line means a failure. That includes a line holding only a line break.
            if (0 < text.Length)
            {
                // The stored report ends with a line break, because every entry was added with
                // AppendLine.
                m_InvalidMessage = text.ToString();
                return false;
            }

            // Reached only when the base class and every item check added nothing.
            return true;
        }

        /// <summary>
        /// 行タイプ
        /// </summary>
        [ToStringParameterAttribute]
        public NotesStatementLineType LineType
        {
            // LineType, PaperDivType, DataType and the three IDs carry ToStringParameterAttribute.
            // LineNumber, ColumnNumber, Numeric, Money and Text do not.
            get { return this.m_LineType; }
            set { this.m_LineType = value; }
        }

        /// <summary>
        /// 帳票内区切り区分
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 PaperDivType
        {
            // Plain field access. Range checks happen only in Validate, never on assignment.
            get { return this.m_PaperDivType; }
            set { this.m_PaperDivType = value; }
        }

        /// <summary>
        /// 行番号
        /// </summary>
        public Int32 LineNumber
        {
            // Any int is accepted here. Zero or negative values are caught only when Validate
            // runs.
            get { return this.m_LineNumber; }
            set { this.m_LineNumber = value; }
        }

        /// <summary>
        /// 列番号
        /// </summary>
        public Int32 ColumnNumber
        {
            // Like LineNumber, the setter stores the value unchanged.
            get { return this.m_ColumnNumber; }
            set { this.m_ColumnNumber = value; }
        }

        /// <summary>
        /// データタイプ
        /// </summary>
        [ToStringParameterAttribute]
        public NotesStatementDataType DataType
        {
            // Any value of the enum type can be stored, including one that CheckEnum later
            // rejects.
            get { return this.m_DataType; }
            set { this.m_DataType = value; }
        }

        /// <summary>
        /// 会計区分ID
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 MgrId
        {
            // The ID setters store any int. The positive bound is applied only by the matching
            // Validate method.
            get { return this.m_MgrId; }
            set { this.m_MgrId = value; }
        }

        /// <summary>
        /// 事業グループID
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 BuGroupId
        {
            get { return this.m_BuGroupId; }
            set { this.m_BuGroupId = value; }
        }

        /// <summary>
        /// 事業ID
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 BuId
        {
            get { return this.m_BuId; }
            set { this.m_BuId = value; }
        }

        /// <summary>
        /// 数値
        /// </summary>
        public Int32 Numeric
        {
            // Stores the value as given. Validate applies no range check to it.
            get { return this.m_Numeric; }
            set { this.m_Numeric = value; }
        }

        /// <summary>
        /// 金額
        /// </summary>
        public Decimal Money
        {
            // Decimal, kept apart from the int Numeric, so amounts keep their fractional part.
            get { return this.m_Money; }
            set { this.m_Money = value; }
        }

        /// <summary>
        /// 文字列
        /// </summary>
        public String Text
        {
            // Never returns null. The field starts as string.Empty and the setter replaces null
            // with an empty string.
            get { return this.m_Text; }
            // Null becomes "", and only trailing whitespace is removed. For example, "  abc  " is
            // stored as "  abc", with its leading spaces kept.
            set { this.m_Text = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 内容を別オブジェクトにコピーする
        /// </summary>
        public void CopyTo(BENotesStatementData obj)
        {
            // The whole copy is done by the base class. This method adds no field assignments of
            // its own.
            base.CopyTo(obj);
        }
        /// <summary>
        /// このオブジェクトのコピーを作成する
        /// </summary>
        public new BENotesStatementData Clone()
        {
            // Hides the base Clone and casts its result. The cast needs base.Clone to return a
            // BENotesStatementData instance.
            return (BENotesStatementData)base.Clone();
        }

        /// <summary>
        /// 画面上等への表示目的で使用する文字列
        /// </summary>
        public override string DisplayEntity
        {
            get
            {
                // Nothing is appended to the builder before ToString, so DisplayEntity returns an
                // empty string.
                System.Text.StringBuilder buff = new System.Text.StringBuilder();
                return buff.ToString();
            }
        }
    }
}
