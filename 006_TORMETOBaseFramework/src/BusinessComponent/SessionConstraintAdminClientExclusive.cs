/*
 * Blocks any non-administrator logon while an administrator client session is registered.
 * Administrator logons return at once. Any other client type gets error 309 when
 * ExistsByClientType finds an Admin session.
 */
using System;
using TORMETO.Applications;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ログオンユーザーのクリアやシステム領域の作成・更新や資料解析の完了といった
    /// 全書籍に関わる処理が実行中であることから排他チェックエラーとなることを示す制約式です。
    /// </summary>
    internal class SessionConstraintAdminClientExclusive : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "309";
        /// <summary>
        /// The two sentences are joined with Environment.NewLine, so the message shows on two
        /// lines.
        /// </summary>
        private static readonly string ErrorMessage = "｢システム領域の作成・更新｣ などの管理者アプリケーションが実行されているため、ログオンできません。" + Environment.NewLine
            + "管理者アプリケーションを終了するか、管理者が「システムツール」からログオンユーザーのクリアを実行してください。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// ログオンユーザーのクリアやシステム領域の作成・更新や資料解析の完了といった
        /// 全書籍に関わる処理が実行中であることから排他チェックエラーとなることをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            // An administrator logon is not checked here; the opposite case, where a running main
            // client blocks an administrator, is handled by SessionConstraintMainClientExclusive.
            if (beContext.Condition.ClientType == LogOnClientType.Admin)
            {
                return;
            }

            // 管理クライアントが登録されている場合
            if (beContext.ExistsByClientType(LogOnClientType.Admin))
            {
                // 業務エラーを設定
                beContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
        #endregion
    }
}
