/*
 * Holds one business-analysis element record: an institution, a short code, a name, a unit,
 * integer and decimal digit counts, and a list of BEBusinessAnalysisElementEntry rows, together
 * with the rules each field must meet. Each field rule lives in a static ValidateXxx method that
 * runs its checks inside ValidateItemHelper, so a caller can test one value on its own. Per the
 * method docs, throwOnError chooses between a false result and an exception. Validate runs all of
 * these rules against the current property values and collects each TormetoBEException message. It
 * leaves the combined text for GetInvalidMessage, and it checks the entry list by calling each
 * entry's own Validate. The stored message changes only when Validate runs, so call Validate
 * before reading GetInvalidMessage.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 経営分析要素クラスです。
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisElement : BusinessEntityBase, IMasterIntId ,ICloneable
    {
        #region PublicMember
        /// <summary>
        /// 識別キーの項目名を表します。
        /// </summary>
        public const string IdCaption = "分析要素ID";

        /// <summary>
        /// 識別キーのフィールドへの参照を保持します。
        /// </summary>
        private int m_Id = default(System.Int32);

        /// <summary>
        /// 経営分析要素内容リストの項目名を表します。
        /// </summary>
        public const string BusinessAnalysisElementEntryListCaption = "経営分析要素内容";

        /// <summary>
        /// テーブル名を表します。
        /// </summary>
        public const string PhysicalTableName = "BusinessAnalysisElement";

        /// <summary>
        /// マスタ名を表します。
        /// </summary>
        public const string MasterName = "経営分析分析要素";

        /// <summary>
        /// 施設の項目名を表します。
        /// </summary>
        public const string InstitutionCaption = "施設";

        /// <summary>
        /// 要素コードの項目名を表します。
        /// </summary>
        public const string CodeCaption = "要素コード";

        /// <summary>
        /// 要素コードの最大可能文字数を表します。
        /// </summary>
        public const int CodeLength = 3;

        /// <summary>
        /// 名称の項目名を表します。
        /// </summary>
        public const string NameCaption = "名称";

        /// <summary>
        /// 名称の最大可能文字数を表します。
        /// </summary>
        public const int NameLength = 48;

        /// <summary>
        /// 単位の項目名を表します。
        /// </summary>
        public const string UnitCaption = "単位";

        /// <summary>
        /// 単位の最大可能文字数を表します。
        /// </summary>
        public const int UnitLength = 6;

        /// <summary>
        /// 整数桁の項目名を表します。
        /// </summary>
        public const string IntegerDigitCaption = "整数桁";

        /// <summary>
        /// 整数桁のフィールドへの参照を保持します。
        /// </summary>
        private Int16 m_IntegerDigit = default(System.Int16);

        /// <summary>
        /// 小数桁の項目名を表します。
        /// </summary>
        public const string DecimalDigitCaption = "小数桁";

        /// <summary>
        /// 小数桁のフィールドへの参照を保持します。
        /// </summary>
        private Int16 m_DecimalDigit = default(System.Int16);

        /// <summary>
        /// 分析要素IDを取得、設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public Int32 Id
        {
            // Assignment does not check the value. ValidateId's lower bound of 0 is applied only
            // when ValidateId or Validate is called.
            set { m_Id = value; }
            get { return m_Id; }
        }

        /// <summary>
        /// 経営分析要素内容リストを保持します。
        /// </summary>
        private List<BEBusinessAnalysisElementEntry> m_BEBusinessAnalysisElementEntryList = new List<BEBusinessAnalysisElementEntry>();

        /// <summary>
        /// 経営分析要素内容リストを取得、設定します。
        /// </summary>
        public List<BEBusinessAnalysisElementEntry> BusinessAnalysisElementEntryList
        {
            // The setter stores the caller's list reference itself, not a copy, so later changes
            // the caller makes to that list show through here. Null is accepted and is only
            // reported later by ValidateBusinessAnalysisElementEntryList's null check.
            set { m_BEBusinessAnalysisElementEntryList = value; }
            get { return m_BEBusinessAnalysisElementEntryList; }
        }

        /// <summary>
        /// 表示文字列を取得します。
        /// </summary>
        /// <returns>表示文字列を返します</returns>
        public String DisplayEntity
        {
            get
            {
                // Always yields the MasterName constant, whatever the field values are; the
                // builder holds just that one piece.
                StringBuilder entity = new StringBuilder();
                entity.Append(MasterName);
                return entity.ToString();
            }
        }

        /// <summary>
        /// 識別キーのデータの正当性をチェックします。
        /// </summary>
        /// <param name="id">識別キー</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateId(Int32 id, bool throwOnError, object tag)
        {
            // Only a lower bound of 0 is given for the ID. The tag travels to the validator so
            // that it can ride on the exception, and Validate passes the Id value itself as that
            // tag.
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    EntityValidator.CheckGreater<Int32>(id, 0, IdCaption, tag);
                }
            );
        }

        /// <summary>
        /// 施設のデータの正当性をチェックします。
        /// </summary>
        /// <param name="institution">施設</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateInstitution(InstitutionType institution, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    // The generic enum check runs first. The None test below adds a rule specific
                    // to this entity, because None is a member of InstitutionType and a check for
                    // defined members alone would let it through.
                    EntityValidator.CheckEnum(institution, typeof(InstitutionType), InstitutionCaption, tag);
                    if (institution == InstitutionType.None)
                    {
                        // None is rejected with its own enum exception, which carries the caption
                        // and the caller's tag like the other checks.
                        throw new TormetoBEEnumException(InstitutionCaption, string.Format("{0}にInstitutionType.None(指定なし)を設定することはできません。", InstitutionCaption), tag);
                    }
                }
            );
        }

        /// <summary>
        /// 要素コードのデータの正当性をチェックします。
        /// </summary>
        /// <param name="code">要素コード</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateCode(String code, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    // Through the Code property a null never arrives, because the setter turns
                    // null into an empty string; in Validate the empty check is therefore the one
                    // that fires. The regex step below reads code.Length, so it relies on
                    // CheckNull stopping a null code first.
                    EntityValidator.CheckNull(code, CodeCaption, tag);
                    EntityValidator.CheckEmpty(code, CodeCaption, tag);
                    EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                    EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                    // The pattern is built from the code's own length, so it asks for exactly that
                    // many ASCII letters or digits. For example, code "A1" gives [0-9a-zA-Z]{2},
                    // and "A-1" gives [0-9a-zA-Z]{3}, which the hyphen cannot satisfy. CheckLength
                    // above receives CodeLength (3) as its limit.
                    EntityValidator.CheckStringByRegex(code, "[0-9a-zA-Z]{" + code.Length.ToString() + "}", CodeCaption, tag);
                    AccEntityValidator.CheckSpace(code, CodeCaption, tag);
                }
            );
        }

        /// <summary>
        /// 名称のデータの正当性をチェックします。
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateName(String name, bool throwOnError, object tag)
        {
            // The name gets only null, empty and length checks, with NameLength (48) as the limit.
            // Unlike the code, it has no character-set rule.
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    EntityValidator.CheckNull(name, NameCaption, tag);
                    EntityValidator.CheckEmpty(name, NameCaption, tag);
                    EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                }
            );
        }

        /// <summary>
        /// 単位のデータの正当性をチェックします。
        /// </summary>
        /// <param name="unit">単位</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateUnit(String unit, bool throwOnError, object tag)
        {
            // These are the same three checks as for the name, with UnitLength (6) as the limit.
            // Because the setter's TrimEnd runs first, trailing spaces never count toward that
            // limit.
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    EntityValidator.CheckNull(unit, UnitCaption, tag);
                    EntityValidator.CheckEmpty(unit, UnitCaption, tag);
                    EntityValidator.CheckLength(unit, UnitLength, UnitCaption, tag);
                }
            );
        }

        /// <summary>
        /// 整数桁のデータの正当性をチェックします。
        /// </summary>
        /// <param name="integerDigit">整数桁</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateIntegerDigit(Int16 integerDigit, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    // The bounds passed are 0 and 9. The setter accepts any Int16, negatives
                    // included, so an out-of-range digit count is only caught here.
                    EntityValidator.CheckGreater<Int16>(integerDigit, 0, IntegerDigitCaption, tag);
                    EntityValidator.CheckLessThan<Int16>(integerDigit, 9, IntegerDigitCaption, tag);
                }
            );
        }

        /// <summary>
        /// 小数桁のデータの正当性をチェックします。
        /// </summary>
        /// <param name="decimalDigit">小数桁</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateDecimalDigit(Int16 decimalDigit, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    // Decimal digits get a much narrower window, bounds 0 and 1, than the integer
                    // digits' 0 and 9.
                    EntityValidator.CheckGreater<Int16>(decimalDigit, 0, DecimalDigitCaption, tag);
                    EntityValidator.CheckLessThan<Int16>(decimalDigit, 1, DecimalDigitCaption, tag);
                }
            );
        }

        /// <summary>
        /// 経営分析要素内容リストのデータの正当性をチェックします。
        /// </summary>
        /// <param name="businessAnalysisElementEntryList">経営分析要素内容リスト</param>
        /// <param name="throwOnError">エラー発生時に例外発生させる場合はtrue</param>
        /// <param name="tag">任意のオブジェクト。エラー時の例外クラスにてTagプロパティで参照できます。</param>
        /// <returns>正常の場合はtrue、不正の場合はFlaseを返します。また、throwOnErrorがtrueの場合はPcaBEExceptionをスローします。</returns>
        public static bool ValidateBusinessAnalysisElementEntryList(List<BEBusinessAnalysisElementEntry> businessAnalysisElementEntryList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate
                {
                    // A null list is reported here. The loop below reads Count, so it depends on
                    // this check having ended the delegate for a null list.
                    EntityValidator.CheckNull(businessAnalysisElementEntryList, BusinessAnalysisElementEntryListCaption, tag);
                    // The loop stops at the first bad entry, because the throw leaves it. A list
                    // with errors at indexes 1 and 3 therefore reports only index 1.
                    for (int i = 0; i < businessAnalysisElementEntryList.Count; i++)
                    {
                        BEBusinessAnalysisElementEntry businessAnalysisElementEntry = businessAnalysisElementEntryList[i];
                        // A null element is reported under the list caption, without its index.
                        EntityValidator.CheckNull(businessAnalysisElementEntry, BusinessAnalysisElementEntryListCaption, tag);
                        // The entry's own Validate runs its field checks. On failure, the entry's
                        // GetInvalidMessage text is placed after a line that names the zero-based
                        // index i.
                        if (!businessAnalysisElementEntry.Validate())
                        {
                            throw new TormetoBEException(
                                String.Format("指定した {0}リスト のインデックス '{1}' の内容に誤りがあります。", BusinessAnalysisElementEntryListCaption, i) + Environment.NewLine +
                                businessAnalysisElementEntry.GetInvalidMessage()
                            );
                        }
                    }
                }
            );
        }
        /// <summary>
        /// データの正当性をチェックし、不正であった場合にエラー原因となったフィールド名をカンマ区切りで列挙した文字列を返却プロパティ(GetInvalidMessage)に格納します。
        /// </summary>
        /// <returns>
        /// 正常の場合はtrue
        /// 不正があった場合はfalse
        /// 呼び出した後にマスタ別の返却プロパティ(GetInvalidMessage)を参照してください。
        /// </returns>
        public bool Validate()
        {
            StringBuilder message = new StringBuilder();
            // Clearing the stored message first stops text from an earlier failed run from
            // outliving a run that passes.
            m_InvalidMessage = String.Empty;

            // Each field check has its own try block, so one failure does not skip the checks that
            // follow and every error is collected. Only TormetoBEException is caught; any other
            // exception escapes Validate.
            try
            {
                // throwOnError is true so that each failure arrives as an exception whose message
                // the catch can keep. The checked value itself is passed as the tag.
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The institution is checked next; a new instance starts at OldPersonsHome, so it
                // is not caught by the None rule unless None was assigned.
                ValidateInstitution(Institution, true, Institution);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // Code is checked after its setter has already trimmed trailing whitespace and
                // replaced null with empty.
                ValidateCode(Code, true, Code);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateName(Name, true, Name);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateUnit(Unit, true, Unit);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateIntegerDigit(IntegerDigit, true, IntegerDigit);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateDecimalDigit(DecimalDigit, true, DecimalDigit);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                // The whole entry list counts as one field here. Its first bad entry yields one
                // caught message, and that message itself holds the entry's multi-line report.
                ValidateBusinessAnalysisElementEntryList(BusinessAnalysisElementEntryList, true, BusinessAnalysisElementEntryList);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            // Any collected text means at least one check failed. Messages are separated by
            // newlines, one per failed field, in the order the checks ran.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 施設を保持します。
        /// </summary>
        private InstitutionType m_Institution = InstitutionType.OldPersonsHome;

        /// <summary>
        /// 施設を取得、設定します。
        /// </summary>
        public InstitutionType Institution
        {
            // No check happens on assignment. None can be stored here and is rejected only by
            // ValidateInstitution; the backing field starts at OldPersonsHome, not None.
            set { m_Institution = value; }
            get { return m_Institution; }
        }

        /// <summary>
        /// 要素コードを保持します。
        /// </summary>
        private string m_Code = String.Empty;

        /// <summary>
        /// 要素コードを取得、設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public string Code
        {
            // Null becomes empty and trailing whitespace is trimmed, so a stored code is never
            // null; for example, "A1 " is kept as "A1". Leading whitespace stays for the
            // validators to see.
            set { m_Code = (value ?? String.Empty).TrimEnd(); }
            get { return m_Code; }
        }

        /// <summary>
        /// 名称を保持します。
        /// </summary>
        private string m_Name = String.Empty;

        /// <summary>
        /// 名称を取得、設定します。
        /// </summary>
        [ToStringParameterAttribute]
        public string Name
        {
            // This uses the same normalisation as Code: null becomes empty, and trailing
            // whitespace is removed before the length limit is ever checked.
            set { m_Name = (value ?? String.Empty).TrimEnd(); }
            get { return m_Name; }
        }

        /// <summary>
        /// 単位を保持します。
        /// </summary>
        private string m_Unit = String.Empty;

        /// <summary>
        /// 単位を取得、設定します。
        /// </summary>
        public string Unit
        {
            // The unit is normalised the same way, so ValidateUnit's empty check also catches a
            // value made only of spaces.
            set { m_Unit = (value ?? String.Empty).TrimEnd(); }
            get { return m_Unit; }
        }

        /// <summary>
        /// 整数桁を取得、設定します。
        /// </summary>
        public Int16 IntegerDigit
        {
            // Any Int16 is accepted; range rules apply only in ValidateIntegerDigit.
            set { m_IntegerDigit = value; }
            get { return m_IntegerDigit; }
        }

        /// <summary>
        /// 小数桁を取得、設定します。
        /// </summary>
        public Int16 DecimalDigit
        {
            set { m_DecimalDigit = value; }
            get { return m_DecimalDigit; }
        }

        /// <summary>
        /// Holds the text from the last Validate call. It is empty after a passing run or before
        /// any call.
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        /// <summary>
        /// Validate()メソッド実行で不正があった場合、その内容を返します。
        /// </summary>
        /// <returns>
        /// 不正のあったフィールド名をカンマ区切りで列挙した文字列が返却されます。
        /// </returns>
        public string GetInvalidMessage()
        {
            // Returns what the latest Validate stored; it runs no checks itself.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定したBEBusinessAnalysisElementクラスのインスタンスにメンバの内容を複写します
        /// </summary>
        /// <param name="obj">複写先のインスタンス</param>
        public void CopyTo(BEBusinessAnalysisElement obj)
        {
            // All copying is left to BusinessEntityBase.CopyTo; this overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このBEBusinessAnalysisElementクラスと同じ型で、内容が等しいオブジェクトを生成して返します。（シャローコピー）
        /// </summary>
        /// <returns>生成されたオブジェクト</returns>
        new public BEBusinessAnalysisElement Clone()
        {
            // The new modifier hides the base Clone with a typed result. The cast throws
            // InvalidCastException if the base ever returns a different type.
            return (BEBusinessAnalysisElement)base.Clone();
        }
        #endregion
        #region ProtectedMember
        #endregion
        #region PrivateMember
        #endregion
    }
}
