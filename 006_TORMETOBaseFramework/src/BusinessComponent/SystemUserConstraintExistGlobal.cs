/*
 * Sets constraint error 303 when RetrieveGlobal(true) returns false. The message is built from two
 * sentences joined by Environment.NewLine.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 対象のシステムユーザーがグローバルに
    /// 存在していることをチェックする制約。
    /// </summary>
    internal class SystemUserConstraintExistGlobal : IBusinessConstraint
    {
        // エラーコード
        private const string ErrorCode = "303";

        // エラーメッセージ
        private static readonly string ErrorMessage = "要求されたシステムユーザーは存在しません。" + Environment.NewLine
                    + "他のユーザーに削除された可能性があります。";

        // 制約条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemUserMethodContext context = methodContext as BCCommonSystemUserMethodContext;

            // The retrieval result alone decides the outcome; no user fields are read here.
            if (!context.RetrieveGlobal(true))
            {
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
