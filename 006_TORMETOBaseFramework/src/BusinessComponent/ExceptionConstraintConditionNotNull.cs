/*
 * Fails a call whose search condition is null, by reading Condition from the method context and
 * throwing TormetoBCException. The entity name in the message is the context's EntityName, unless
 * a master context supplies a non-empty MasterName. Unlike ExceptionConstraintNotNull, it tests
 * Condition rather than Target.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// データの条件が 'null'(Visual Basic では存在しない) 値であるかを確認する制約クラスを定義します。
    /// </summary>
    public class ExceptionConstraintConditionNotNull : IBusinessConstraint
    {
        private const string ErrorMessage = "指定した{0}の条件内容に 'null' が設定されています。({1})";

        /// <summary>
        /// Check compares this against ErrorMessage. Only the default text gets the name put into
        /// {0} and the error code into {1}; a caller's message is thrown as given.
        /// </summary>
        private string m_ErrorMessage = "指定した{0}の条件内容に 'null' が設定されています。({1})";

        /// <summary>
        /// 既定の失敗エラーメッセージを使用して、<see cref="ExceptionConstraintConditionNotNull"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public ExceptionConstraintConditionNotNull() : this(null) { }

        /// <summary>
        /// 失敗時のエラーメッセージを指定して、
        /// <see cref="ExceptionConstraintConditionNotNull"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="errorMessage">
        /// 失敗時に発生させる<see cref="TormetoBCException"/>の<see cref="Exception.Message"/>を指定します。
        /// <para>
        /// <see langword="null" />もしくは<see cref="String.Empty"/>が指定された場合、既定のメッセージを使用します。
        /// </para>
        /// </param>
        public ExceptionConstraintConditionNotNull(string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                this.m_ErrorMessage = errorMessage;
            }
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            //検査対象を取得する

            // データベースから取得したテーブル名がマスタ名
            string entityName = methodContext.EntityName;

            BCMasterMethodContext context = methodContext as BCMasterMethodContext;
            if ((context != null) && (!string.IsNullOrEmpty(context.MasterName)))
            {
                // テーブル名がマスタ名ではない場合は変更する
                entityName = context.MasterName;
            }

            // A non-null Condition passes with no further checks of its content.
            if (methodContext.Condition == null)
            {
                string errorMessage = this.m_ErrorMessage;
                if (errorMessage == ErrorMessage)
                {
                    errorMessage = string.Format(errorMessage, entityName, methodContext.ExceptionErrorCode);
                }
                throw new TormetoBCException(errorMessage);
            }
        }

    }
}
