/*
 * Fails a collection write when the target list itself, or any element of it, is null. Check takes
 * the entity name from the context, preferring a non-empty MasterName from a master context, and
 * reads the list through ICollectionMethodContext<T>. The list is tested first and its elements
 * second. Each failure throws TormetoBCException, with a suffix added to the name to say which of
 * the two was null.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// データのコレクションを 'null' 値であるかを確認する制約クラスを定義します。
    /// </summary>
    /// <typeparam name="T"> チェック対象の型を示す型パラメータです。 </typeparam>
    /// <seealso cref="ICollectionMethodContext&lt;T&gt;"/>
    public sealed class ExceptionConstraintCollectionNotNull<T> : IBusinessConstraint
    {
        private const string ErrorMessage = "指定した{0}に 'null' が指定されています。({1})";

        /// <summary>
        /// Check formats this message on every failure, so a custom message is also given the
        /// suffixed name as {0} and the error code as {1}.
        /// </summary>
        private string m_ErrorMessage = "指定した{0}に 'null' が指定されています。({1})";

        /// <summary>
        /// 既定の失敗エラーメッセージを使用して、<see cref="ExceptionConstraintCollectionNotNull&lt;T&gt;"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public ExceptionConstraintCollectionNotNull() : this(null) { }

        /// <summary>
        /// 失敗時のエラーメッセージを指定して、
        /// <see cref="ExceptionConstraintCollectionNotNull&lt;T&gt;"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="errorMessage">
        /// 失敗時に発生させる<see cref="TormetoBCException"/>の<see cref="Exception.Message"/>を指定します。
        /// <para>
        /// 'null' もしくは<see cref="String.Empty"/>が指定された場合、既定のメッセージを使用します。
        /// </para>
        /// </param>
        public ExceptionConstraintCollectionNotNull(string errorMessage)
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

            //リストが 'null' の場合は例外を発生させます。
            var collectionMethodContext = methodContext as ICollectionMethodContext<T>;
            // The cast result is dereferenced without a null check, so the context passed in must
            // implement ICollectionMethodContext<T>.
            if (collectionMethodContext.Targets == null)
            {
                throw new TormetoBCException(string.Format(
                this.m_ErrorMessage, entityName + "リスト", methodContext.ExceptionErrorCode));
            }

            List<T> targetList = collectionMethodContext.Targets;

            //リスト内の要素が 'null' の場合は例外を発生させます。
            if (targetList.Any<T>(target => target == null))
            {
                // Reached only when some element equals null, which can never happen for a
                // non-nullable value-type T.
                throw new TormetoBCException(string.Format(
                    this.m_ErrorMessage, entityName + "リストの要素", methodContext.ExceptionErrorCode));
            }
        }
    }
}
