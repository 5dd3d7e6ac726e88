/*
 * Fails a method with constraint error 303 when its context cannot retrieve the entity collection,
 * putting the entity name into a "does not exist, possibly deleted by another user" message. The
 * retrieval itself is done by the context's RetrieveCollectionHelper. That helper is told whether
 * rows are fetched for update, which is true unless the constructor is given false.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using System;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// 存在確認を行う制約の物理クラスです。
    /// </summary>
    internal class ConstraintCollectionExist<T> : IBusinessConstraint
        where T: BusinessEntityBase, IMasterIntId
    {
        /// <summary>
        /// エンティティが存在しない場合の制約エラーを表します。
        /// </summary>
        private const string ErrorCode = "303";

        /// <summary>
        /// 更新用に取得するかどうかです。
        /// </summary>
        private bool m_ForUpdate = true;

        /// <summary>
        /// ConstraintCollectionExist
        /// のインスタンスです。
        /// </summary>
        public ConstraintCollectionExist()
            : this(true)
        {
        }

        /// <summary>
        /// ConstraintCollectionExist
        /// のインスタンスです。
        /// </summary>
        /// <param name="forUpdate">更新用に取得する場合は
        /// <c>true</c>
        /// 。</param>
        public ConstraintCollectionExist(bool forUpdate)
        {
            this.m_ForUpdate = forUpdate;
        }

        #region IBusinessConstraint メンバ（EditableEntityBaseの場合）

        /// <summary>
        /// 制約のチェックを行います。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト</param>
        public void Check(BCMethodContext methodContext)
        {
            ISupportRetrieveCollection<T> context = methodContext as ISupportRetrieveCollection<T>;
            // A context that does not support collection retrieval throws ArgumentException before
            // any retrieval is attempted.
            if (!(methodContext is ISupportRetrieveCollection<T>))
            {
                throw new ArgumentException();
            }

            // A false return from the helper is the only case treated as missing.
            if (!context.RetrieveCollectionHelper(this.m_ForUpdate))
            {
                methodContext.SetConstraintError(ErrorCode, "要求された" + methodContext.GetEntityName() + "は存在しません。他のユーザーに削除された可能性があります。");
            }
        }

        #endregion
    }
}
