/*
 * Describes search conditions for business-analysis elements, plus a sort key and direction. Each
 * condition field (the institution, the accounting-division ID, the business-group ID and the
 * business ID) can be a single value, a list, and a WhereQueryOperator that says how to compare.
 * Assigning a single value fills in Equal, and assigning a list fills in In, but only while that
 * field's operator is still None. So whichever is assigned first decides, unless the operator is
 * set directly. Validate runs one private check per field plus the sort key, joins whatever error
 * strings they return, and stores the result for GetInvalidMessage. The ID checks reuse
 * BEBusinessAnalysisElementEntry's static validators, so conditions follow the same rules as
 * stored entries.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 経営分析要素Conditionクラスです。
    /// </summary>
    [Serializable()]
    public class BEBusinessAnalysisElementCondition : BusinessEntityBase
    {
        #region PublicMember
        /// <summary>
        /// 施設を保持します。
        /// </summary>
        private InstitutionType m_Institution;

        /// <summary>
        /// 施設を取得、設定します。
        /// </summary>
        public InstitutionType Institution
        {
            set
            {
                // The value is stored even when the operator is left unchanged.
                m_Institution = value;
                // Only a None operator is replaced, so an operator chosen earlier is kept, whether
                // it was set directly or by assigning InstitutionCollection first. For example,
                // assign InstitutionCollection and then Institution, and the operator stays In.
                if (m_InstitutionOperator == WhereQueryOperator.None)
                {
                    m_InstitutionOperator = WhereQueryOperator.Equal;
                }
            }
            get { return m_Institution; }
        }

        /// <summary>
        /// 施設のリストを取得、設定します。
        /// </summary>
        private List<InstitutionType> m_InstitutionCollection = new List<InstitutionType>();

        /// <summary>
        /// 施設のリストを取得、設定します。
        /// </summary>
        public List<InstitutionType> InstitutionCollection
        {
            set
            {
                // The caller's list reference is stored as is, and null reaches ValidateCollection
                // unchanged. Items added later with Add through the getter's list never touch the
                // operator.
                m_InstitutionCollection = value;
                // In is filled in only when no operator has been chosen yet, mirroring the Equal
                // rule of the single-value setter.
                if (m_InstitutionOperator == WhereQueryOperator.None)
                {
                    m_InstitutionOperator = WhereQueryOperator.In;
                }
            }
            get { return m_InstitutionCollection; }
        }

        /// <summary>
        /// 施設の比較方法を保持します。
        /// </summary>
        private WhereQueryOperator m_InstitutionOperator;

        /// <summary>
        /// 施設の比較方法を取得、設定します。
        /// </summary>
        public WhereQueryOperator InstitutionOperator
        {
            // Setting the operator directly overrides the automatic choice. Unless it is set back
            // to None, the value and list setters leave it alone afterwards.
            set { m_InstitutionOperator = value; }
            get { return m_InstitutionOperator; }
        }

        /// <summary>
        /// 会計区分IDを保持します。
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// 会計区分IDを取得、設定します。
        /// </summary>
        public int MgrId
        {
            set
            {
                m_MgrId = value;
                // This follows the same first-assignment rule as Institution: the single ID picks
                // Equal only while the operator is still None.
                if (m_MgrIdOperator == WhereQueryOperator.None)
                {
                    m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
            get { return m_MgrId; }
        }

        /// <summary>
        /// 会計区分IDのリストを取得、設定します。
        /// </summary>
        private List<int> m_MgrIdCollection = new List<int>();

        /// <summary>
        /// 会計区分IDのリストを取得、設定します。
        /// </summary>
        public List<int> MgrIdCollection
        {
            set
            {
                m_MgrIdCollection = value;
                // Assigning the list picks In under the same rule; appending to the existing list
                // does not.
                if (m_MgrIdOperator == WhereQueryOperator.None)
                {
                    m_MgrIdOperator = WhereQueryOperator.In;
                }
            }
            get { return m_MgrIdCollection; }
        }

        /// <summary>
        /// 会計区分IDの比較方法を保持します。
        /// </summary>
        private WhereQueryOperator m_MgrIdOperator;

        /// <summary>
        /// 会計区分IDの比較方法を取得、設定します。
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            set { m_MgrIdOperator = value; }
            get { return m_MgrIdOperator; }
        }

        /// <summary>
        /// 事業グループIDを保持します。
        /// </summary>
        private int m_BuGroupId;

        /// <summary>
        /// 事業グループIDを取得、設定します。
        /// </summary>
        public int BuGroupId
        {
            set
            {
                m_BuGroupId = value;
                // The business-group ID follows the identical Equal-if-None rule.
                if (m_BuGroupIdOperator == WhereQueryOperator.None)
                {
                    m_BuGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
            get { return m_BuGroupId; }
        }

        /// <summary>
        /// 事業グループIDのリストを取得、設定します。
        /// </summary>
        private List<int> m_BuGroupIdCollection = new List<int>();

        /// <summary>
        /// 事業グループIDのリストを取得、設定します。
        /// </summary>
        public List<int> BuGroupIdCollection
        {
            set
            {
                m_BuGroupIdCollection = value;
                if (m_BuGroupIdOperator == WhereQueryOperator.None)
                {
                    m_BuGroupIdOperator = WhereQueryOperator.In;
                }
            }
            get { return m_BuGroupIdCollection; }
        }

        /// <summary>
        /// 事業グループIDの比較方法を保持します。
        /// </summary>
        private WhereQueryOperator m_BuGroupIdOperator;

        /// <summary>
        /// 事業グループIDの比較方法を取得、設定します。
        /// </summary>
        public WhereQueryOperator BuGroupIdOperator
        {
            set { m_BuGroupIdOperator = value; }
            get { return m_BuGroupIdOperator; }
        }

        /// <summary>
        /// 事業IDを保持します。
        /// </summary>
        private int m_BuId;

        /// <summary>
        /// 事業IDを取得、設定します。
        /// </summary>
        public int BuId
        {
            set
            {
                m_BuId = value;
                // The business ID follows the identical Equal-if-None rule.
                if (m_BuIdOperator == WhereQueryOperator.None)
                {
                    m_BuIdOperator = WhereQueryOperator.Equal;
                }
            }
            get { return m_BuId; }
        }

        /// <summary>
        /// 事業IDのリストを取得、設定します。
        /// </summary>
        private List<int> m_BuIdCollection = new List<int>();

        /// <summary>
        /// 事業IDのリストを取得、設定します。
        /// </summary>
        public List<int> BuIdCollection
        {
            set
            {
                m_BuIdCollection = value;
                if (m_BuIdOperator == WhereQueryOperator.None)
                {
                    m_BuIdOperator = WhereQueryOperator.In;
                }
            }
            get { return m_BuIdCollection; }
        }

        /// <summary>
        /// 事業IDの比較方法を保持します。
        /// </summary>
        private WhereQueryOperator m_BuIdOperator;

        /// <summary>
        /// 事業IDの比較方法を取得、設定します。
        /// </summary>
        public WhereQueryOperator BuIdOperator
        {
            set { m_BuIdOperator = value; }
            get { return m_BuIdOperator; }
        }

        /// <summary>
        /// 施設の不正チェックを行ないます。
        /// </summary>
        /// <returns>不正がある場合はエラーメッセージが返却されます。</returns>
        private string ValidateInstitution()
        {
            // An invalid single institution returns at once, so the list is not checked and only
            // that one message comes back.
            string errorMessage = ConditionValidator.ValidateEnumMember<InstitutionType>(Institution, "施設");
            if (!String.IsNullOrEmpty(errorMessage))
            {
                return errorMessage;
            }
            // Each list item gets the enum check with a null tag. The string that
            // ValidateCollection returns, empty or not, becomes this method's result.
            return ConditionValidator.ValidateCollection<InstitutionType>(InstitutionCollection, delegate(InstitutionType institution)
            {
                EntityValidator.CheckEnum(institution, typeof(InstitutionType), "施設", null);
            });
        }

        /// <summary>
        /// 会計区分IDの不正チェックを行ないます。
        /// </summary>
        /// <returns>不正がある場合はエラーメッセージが返却されます。</returns>
        private string ValidateMgrId()
        {
            // One delegate serves both the single value and every list item, so both follow
            // BEBusinessAnalysisElementEntry.ValidateMgrId's lower bound of 0.
            Action<int> MgrIdValidateAction = delegate(int mgrId)
            {
                BEBusinessAnalysisElementEntry.ValidateMgrId(mgrId, true, null);
            };
            // Zero is treated as not set and is skipped, unlike Institution, which is always
            // checked. A nonzero value that fails returns its message at once, and the list is
            // then not checked.
            if (MgrId != 0)
            {
                try
                {
                    MgrIdValidateAction(MgrId);
                }
                catch (TormetoBEException exception)
                {
                    // The exception becomes condition-style text instead of propagating, so
                    // Validate gets a string back from this check.
                    return MessageTool.CreateConditionErrorMessageSingle(exception);
                }
            }
            return ConditionValidator.ValidateCollection<int>(MgrIdCollection, MgrIdValidateAction);
        }

        /// <summary>
        /// 事業グループIDの不正チェックを行ないます。
        /// </summary>
        /// <returns>不正がある場合はエラーメッセージが返却されます。</returns>
        private string ValidateBuGroupId()
        {
            Action<int> BuGroupIdValidateAction = delegate(int buGroupId)
            {
                BEBusinessAnalysisElementEntry.ValidateBuGroupId(buGroupId, true, null);
            };
            // The business-group ID is handled the same way: zero skips the single check, and a
            // failure returns before the list is checked.
            if (BuGroupId != 0)
            {
                try
                {
                    BuGroupIdValidateAction(BuGroupId);
                }
                catch (TormetoBEException exception)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(exception);
                }
            }
            return ConditionValidator.ValidateCollection<int>(BuGroupIdCollection, BuGroupIdValidateAction);
        }

        /// <summary>
        /// 事業IDの不正チェックを行ないます。
        /// </summary>
        /// <returns>不正がある場合はエラーメッセージが返却されます。</returns>
        private string ValidateBuId()
        {
            Action<int> BuIdValidateAction = delegate(int buId)
            {
                BEBusinessAnalysisElementEntry.ValidateBuId(buId, true, null);
            };
            // The business ID is handled the same way, with its own delegate shared between the
            // single value and the list.
            if (BuId != 0)
            {
                try
                {
                    BuIdValidateAction(BuId);
                }
                catch (TormetoBEException exception)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(exception);
                }
            }
            return ConditionValidator.ValidateCollection<int>(BuIdCollection, BuIdValidateAction);
        }

        /// <summary>
        /// 並び替え順のEnumの不正チェックを行ないます。
        /// </summary>
        /// <returns>不正がある場合はエラーメッセージが返却されます。</returns>
        private string ValidateOrderByType()
        {
            // Only the sort key is checked here. OrderByDirection is a bool, so it has nothing to
            // check.
            return ConditionValidator.ValidateEnumMember<OrderByType>(OrderBy, "並び替え順");
        }

        /// <summary>
        /// 値の正当性をチェックします。
        /// </summary>
        /// <returns>正常の場合はTrueが、不正の場合はFalseが返却されます。</returns>
        public bool Validate()
        {
            StringBuilder message = new StringBuilder();
            // Reset first so that an earlier failure's text does not outlive a passing run.
            m_InvalidMessage = String.Empty;

            // Append, not AppendLine, is used, so the pieces are joined with no separator. An
            // empty or null result adds nothing, which is how a passing check leaves no trace.
            message.Append(ValidateInstitution());
            message.Append(ValidateMgrId());
            message.Append(ValidateBuGroupId());
            message.Append(ValidateBuId());
            message.Append(ValidateOrderByType());
            // Non-empty text from any of the five checks fails the whole condition.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 並び替え順を表す列挙型です。
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 指定なし
            /// </summary>
            None,
            /// <summary>
            /// 施設
            /// </summary>
            InstitutionCode
        }

        /// <summary>
        /// 並び替え順を保持します。
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.InstitutionCode;

        /// <summary>
        /// 並び替え順を取得、設定します。
        /// </summary>
        public OrderByType OrderBy
        {
            // The backing field defaults to InstitutionCode rather than None.
            set { m_OrderBy = value; }
            get { return m_OrderBy; }
        }

        /// <summary>
        /// 昇順/降順を保持します。
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// 昇順/降順を取得、設定します。
        /// </summary>
        public bool OrderByDirection
        {
            // The backing field starts as true.
            set { m_OrderByDirection = value; }
            get { return m_OrderByDirection; }
        }

        /// <summary>
        /// Holds the text from the last Validate call, or empty if that call passed or none has
        /// been made.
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
            // Reads the stored text only; it does not re-run the checks.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定したBEBusinessAnalysisElementConditionクラスのインスタンスにメンバの内容を複写します
        /// </summary>
        /// <param name="obj">複写先のインスタンス</param>
        public void CopyTo(BEBusinessAnalysisElementCondition obj)
        {
            // Copying is delegated wholly to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このBEBusinessAnalysisElementConditionクラスと同じ型で、内容が等しいオブジェクトを生成して返します。（シャローコピー）
        /// </summary>
        /// <returns>生成されたオブジェクト</returns>
        new public BEBusinessAnalysisElementCondition Clone()
        {
            // Hides the base Clone with a typed version; the cast throws if the base returns
            // another type.
            return (BEBusinessAnalysisElementCondition)base.Clone();
        }
        #endregion
        #region ProtectedMember
        #endregion
        #region PrivateMember
        #endregion
    }
}
