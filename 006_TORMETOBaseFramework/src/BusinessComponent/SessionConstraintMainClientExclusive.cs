/*
 * Rejects an administrator logon (error 310) while a Main or TORMETOOption client session is
 * registered; other client types are not checked.
 */
using TORMETO.BaseFramework;
using TORMETO.Applications;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 本体が実行中であることから排他チェックエラーとなることを示す制約式です。
    /// </summary>
    internal class SessionConstraintMainClientExclusive : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "310";
        private const string ErrorMessage = "本体または連携アプリケーションが実行されているため、ログオンできません。";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            // Only the administrator client is kept out while the main or linked clients run.
            if (beContext.Condition.ClientType != LogOnClientType.Admin)
            {
                return;
            }

            // Either client type being present is enough to set the error.
            if (beContext.ExistsByClientType(LogOnClientType.Main, LogOnClientType.TORMETOOption))
            {
                beContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
