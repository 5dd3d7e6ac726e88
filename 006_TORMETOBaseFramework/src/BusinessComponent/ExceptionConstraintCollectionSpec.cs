/*
 * Fails a collection write when any element reports itself invalid through its Validate method.
 * Check resolves the entity name from EntityName, or from a non-empty MasterName of a master
 * context, and then walks the targets in list order. The first invalid element stops the walk, and
 * later elements are not checked. It throws TormetoBCException carrying the formatted header and,
 * on the next line, that element's GetInvalidMessage text.
 */
using System;
using System.Text;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// データのコレクションが仕様を満たすかを確認する制約クラスを定義します。
    /// </summary>
    /// <typeparam name="T">
    ///  チェック対象の型を示す型パラメータです。
    ///  この型は <see cref="IBusinessEntityBase"/> インターフェースを実装する必要があります。
    /// </typeparam>
    /// <seealso cref="ICollectionMethodContext&lt;T&gt;"/>
    public sealed class ExceptionConstraintCollectionSpec<T> : IBusinessConstraint where T : IBusinessEntityBase
    {
        private const string ErrorMessage = "指定した {0}リスト のインデックス '{1}' の内容に誤りがあります。({2})";

        /// <summary>
        /// Formatted on every failure, custom or default, with the name as {0}, the zero-based
        /// position as {1} and the error code as {2}.
        /// </summary>
        private string m_ErrorMessage = "指定した {0}リスト のインデックス '{1}' の内容に誤りがあります。({2})";

        /// <summary>
        /// 既定の失敗エラーメッセージを使用して、<see cref="ExceptionConstraintCollectionSpec&lt;T&gt;"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public ExceptionConstraintCollectionSpec() : this(null) { }

        /// <summary>
        /// 失敗時のエラーメッセージを指定して、
        /// <see cref="ExceptionConstraintCollectionSpec&lt;T&gt;"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="errorMessage">
        /// 失敗時に発生させる<see cref="TormetoBCException"/>の<see cref="Exception.Message"/>を指定します。
        /// <para>
        /// 'null' もしくは<see cref="String.Empty"/>が指定された場合、既定のメッセージを使用します。
        /// </para>
        /// </param>
        public ExceptionConstraintCollectionSpec(string errorMessage)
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

            //指定された全ての検査対象のデータが、仕様を満たしているかを確認します。
            var collectionMethodContext = methodContext as ICollectionMethodContext<T>;
            // Holds the position of the current element so the message can point at it. For
            // targets [valid, invalid, invalid], the walk stops with index 1.
            var index = 0;
            // Targets is read through the cast without a null check, so the context must implement
            // ICollectionMethodContext<T> and hold a non-null list.
            foreach (T target in collectionMethodContext.Targets)
            {
                if (!target.Validate())
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendFormat(
                        this.m_ErrorMessage,
                        entityName,
                        index,
                        methodContext.ExceptionErrorCode);
                    builder.AppendLine();
                    builder.Append(target.GetInvalidMessage());
                    
                    throw new TormetoBCException(builder.ToString());
                }

                index++;
            }
        }
    }
}
