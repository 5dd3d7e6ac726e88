/*
 * Throws TormetoBCException when the logged-on user cannot be retrieved. It also throws when that
 * user edits their own record and the source's AccountUse is None while the target's is not None.
 * Edits of other users always pass once retrieval succeeds.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 自分自身を無効化していないことをチェックする例外制約
    /// </summary>
    internal class SystemUserExceptionConstraintSelfValid : IBusinessConstraint
    {
        // エラーメッセージ
        private const string ErrorMessage = "自分自身のシステムユーザーを無効にすることはできません。({0})";

        // 例外条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemUserMethodContext context
                = (methodContext as BCCommonSystemUserMethodContext);

            // Stays false when RetrieveLogOnUser fails, so that case throws.
            bool valid = false;

            if (context.RetrieveLogOnUser())
            {
                BECommonSystemUser logOnUser = context.LogOnUser;
                BECommonSystemUser source = context.Source;
                BECommonSystemUser target = context.Target;

                // ログオン中のシステムユーザーがこのシステムユーザーと同じなら
                if (logOnUser.UserId == source.UserId)
                {
                    // 元が無効ならOK
                    if (source.AccountUse != AccountUse.None
                        // 修正後が有効ならOK
                        || target.AccountUse == AccountUse.None)
                    {
                        valid = true;
                    }
                }
                else
                {
                    // Edits to a different user are not limited by this check.
                    valid = true;
                }
            }

            if (!valid)
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }
}
