/*
 * Validates the search condition held by the method context before an operation uses it. A null
 * condition is accepted or rejected depending on AllowNull. A non-null condition must pass its own
 * Validate. Failures throw TormetoBCException. The message names the entity, or its master name
 * when one is set. The default invalid-condition message also appends the condition's own
 * explanation.
 */
using System.Linq;
using System.Text;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 条件で空白が指定されていないか、または不正な値が指定されていないかを判定し、
    /// 業務制約違反の例外を発生させます。
    /// </summary>
    public sealed class ExceptionConstraintConditionSpec : IBusinessConstraint
    {
        /// <summary>
        /// 例外として発生されるエラーメッセージ
        /// </summary>
        private const string ErrorMessage = "指定した{0}の条件内容に誤りがあります。({1})";

        /// <summary>
        /// 条件に 'null' が指定された場合の処理を指定します。
        /// 規定値は true で 'null' を許す。
        /// </summary>
        public bool AllowNull { get; set; }

        /// <summary>
        /// エラーメッセージに規定値を使用し、インスタンスを生成します。
        /// </summary>
        public ExceptionConstraintConditionSpec() : this((string)null, true) { }

        /// <summary>
        /// 条件にヌルを許すかどうかを設定し、インスタンスを生成します。
        /// </summary>
        /// <param name="allowNull">条件にヌルを許すかどうか</param>
        public ExceptionConstraintConditionSpec(bool allowNull) : this((string)null, allowNull) { }

        /// <summary>
        /// 指定したエラーメッセージを使用し、インスタンスを生成します。
        /// </summary>
        /// <param name="errorMessage">例外メッセージ</param>
        public ExceptionConstraintConditionSpec(string errorMessage) : this(errorMessage, true) { }

        /// <summary>
        /// 例外として発生されるエラーメッセージ
        /// </summary>
        private string m_ErrorMessage = ErrorMessage;

        /// <summary>
        /// 指定したエラーメッセージを使用し、条件にヌルを許すかどうかを設定し、
        /// インスタンスを生成します。
        /// </summary>
        /// <param name="errorMessage">例外メッセージ</param>
        /// <param name="allowNull">条件にヌルを許すかどうか</param>
        public ExceptionConstraintConditionSpec(string errorMessage, bool allowNull)
        {
            // Null or empty input keeps the default template, which has slots for display name and
            // error code.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                m_ErrorMessage = errorMessage;
            }
            // Every constructor chains here, so AllowNull ends up true unless false is passed
            // explicitly.
            this.AllowNull = allowNull;
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            string displayName = methodContext.EntityName;
            var masterMethodContext = methodContext as BCMasterMethodContext;
            if (masterMethodContext != null && !string.IsNullOrEmpty(masterMethodContext.MasterName))
            {
                displayName = masterMethodContext.MasterName;
            }
            // A null condition never reaches Validate; it is either rejected by the null-specific
            // message or accepted by returning.
            if (methodContext.Condition == null)
            {
                if (!AllowNull)
                {
                    // 空白は指定できません
                    throw new TormetoBCException(string.Format("指定した{0}の条件内容に 'null' が設定されています。({1})"
                        , displayName, methodContext.ExceptionErrorCode));
                }
                return;
            }
            if (!methodContext.Condition.Validate())
            {
                // 空白または不正な条件の指定
                string errorMessage = m_ErrorMessage;
                // Only the default template is filled in. The result is the formatted first line,
                // a line break, then the text from GetInvalidMessage. A custom message is thrown
                // without any of these parts.
                if (errorMessage == ErrorMessage)
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.AppendFormat(errorMessage
                        , displayName, methodContext.ExceptionErrorCode);
                    stringBuilder.AppendLine();
                    stringBuilder.Append(methodContext.Condition.GetInvalidMessage());
                    errorMessage = stringBuilder.ToString();
                }
                throw new TormetoBCException(errorMessage);
            }
        }
    }
}
