/*
 * Fails a call whose target entity reports itself invalid through its Validate method, by throwing
 * TormetoBCException. The entity name comes from EntityName, or from a non-empty MasterName of a
 * master context.
 */
using System;
using System.Text;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// データが仕様を満たすかを確認する制約クラスを定義します。
    /// </summary>
    public sealed class ExceptionConstraintSpec : IBusinessConstraint
    {
        private const string ErrorMessage = "指定した{0}の内容に誤りがあります。({1})";

        /// <summary>
        /// With the default text, Check formats the name and error code and appends the target's
        /// GetInvalidMessage on a new line. A custom message replaces all of that and carries no
        /// detail from the entity.
        /// </summary>
        private string m_ErrorMessage = "指定した{0}の内容に誤りがあります。({1})";

        /// <summary>
        /// 既定の失敗エラーメッセージを使用して、<see cref="ExceptionConstraintSpec"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public ExceptionConstraintSpec() : this(null) { }

        /// <summary>
        /// 失敗時のエラーメッセージを指定して、
        /// <see cref="ExceptionConstraintSpec"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="errorMessage">
        /// 失敗時に発生させる<see cref="TormetoBCException"/>の<see cref="Exception.Message"/>を指定します。
        /// <para>
        /// 'null' もしくは<see cref="String.Empty"/>が指定された場合、既定のメッセージを使用します。
        /// </para>
        /// </param>
        public ExceptionConstraintSpec(string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                this.m_ErrorMessage = errorMessage;
            }
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // 検査対象を取得する
            string entityName = methodContext.EntityName;
            BCMasterMethodContext context = methodContext as BCMasterMethodContext;
            if ((context != null) && (!string.IsNullOrEmpty(context.MasterName)))
            {
                entityName = context.MasterName;
            }

            //検査対象のデータが、仕様を満たしているかを確認します。
            if (!methodContext.Target.Validate())
            {
                // Target was dereferenced above without a null test, so a null Target has to be
                // excluded before this constraint runs.
                string errorMessage = this.m_ErrorMessage;
                if (errorMessage == ErrorMessage)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendFormat(errorMessage, entityName, methodContext.ExceptionErrorCode);
                    builder.AppendLine();
                    builder.Append(methodContext.Target.GetInvalidMessage());
                    errorMessage = builder.ToString();
                }
                throw new TormetoBCException(errorMessage);
            }
        }
    }
}
