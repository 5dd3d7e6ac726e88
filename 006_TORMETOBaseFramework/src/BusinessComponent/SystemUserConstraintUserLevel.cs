/*
 * Sets error 304 when the user level differs between source and target while that user is logged
 * on.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムユーザーのユーザーレベルが変更されていないことをチェックする制約。
    /// </summary>
    internal class SystemUserConstraintUserLevel : IBusinessConstraint
    {
        // エラーコード
        private const string ErrorCode = "304";

        // エラーメッセージ
        private const string ErrorMessage = "このシステムユーザーはアプリケーションを使用中のため、ユーザーレベルを変更できません。";

        // 制約条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemUserMethodContext context
                = (methodContext as BCCommonSystemUserMethodContext);

            BECommonSystemUser source = context.Source;
            BECommonSystemUser target = context.Target;

            // ソースとターゲットの両方がある場合だけ、ユーザーレベルの変更を判定する
            bool isChanged = false;
            // If either side is null, isChanged stays false, so the session lookup never runs and
            // source.UserId is never read from a null source.
            if (source != null && target != null)
            { 
                isChanged = (source.AppUserLevel != target.AppUserLevel);
            }

            // ユーザーレベルが修正された場合で、システムユーザーがログオン中かどうか
            if (isChanged
                && BCCommonFactory.Instance.CreateBCCommonSessionInternal().ExistsLoggedOnUser_Internal(null, source.UserId, true))
            {
                // Reached only when the level changed and ExistsLoggedOnUser_Internal finds the
                // source's UserId logged on. Example: a source at SystemAdmin with a target at
                // another level, while the user is logged on.
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
