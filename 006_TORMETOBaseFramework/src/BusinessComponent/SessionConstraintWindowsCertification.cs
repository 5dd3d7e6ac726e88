/*
 * For OS-certified logons, checks that the system user exists and, for IDs starting with "*", that
 * a connection to the master database on the session's server opens with native certification. On
 * failure it sets error 311. Other certification types are not checked.
 */
using System;
using System.Security.Principal;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// Windows 認証を使用して処理を実行している場合に、
    /// システムでは、Window の認証に使用されているコンピューター上に、
    /// ユーザーが存在している必要があることを示す制約式です。
    /// </summary>
    internal class SessionConstraintWindowsCertification : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "311";
        private static readonly string ErrorMessage
            = "OS認証によってユーザーを認証することができませんでした。" + Environment.NewLine
            + "サーバーコンピュータにおけるローカルユーザーが、システムユーザーとして登録されていることを確認してください。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// Windows 認証を使用して処理を実行している場合に、
        /// システムでは、ドメインユーザーが存在している必要があることをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;
            BPContext localContext = CallContextAccessor.GetBPContext();

            // OS認証以外はチェックしない
            if (beContext.Condition.AppCertify != ApplicationCertifyType.Windows)
            {
                return;
            }

            // 認証失敗
            bool existUser = false;

            // システムユーザーがドメインユーザーの場合
            if (beContext.RetrieveSystemUser())
            {
                // IDs starting with "*" are verified by opening a real connection; any other
                // retrieved user passes without one.
                if (beContext.SystemUser.UserId.StartsWith("*"))
                {
                    string tempCon = DatabaseFactory.MakeConnectionString(localContext.Session.ServerName
                        , null, null, DatabaseSession.MasterDatabaseName, DatabaseCertifyType.Native, 10, 0
                        , string.Empty, string.Empty  // Failover 指定は不要
                        );

                    // Only DbException counts as an authentication failure; other exception types
                    // propagate to the caller.
                    try
                    {
                        using (System.Data.IDbConnection cn = DatabaseFactory.CreateConnection(tempCon))
                        {
                            // Success means only that Open returned; the connection is disposed at
                            // once and no query is run.
                            cn.Open();

                            // 成功
                            existUser = true;
                        }
                    }
                    catch (System.Data.Common.DbException)
                    {
                        // 認証失敗
                    }
                }
                else
                {
                    // 成功
                    existUser = true;
                }
            }

            if (!existUser)
            {
                // 業務エラーを設定
                beContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
        #endregion
    }
}
