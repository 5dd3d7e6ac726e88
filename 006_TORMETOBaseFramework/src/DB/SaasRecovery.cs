/*
 * Recovery for the SaaS database reuses the PostgreSQL recovery logic. It changes only how
 * framework DbType values are turned into native column type names.
 */
using System;
using System.Data.Common;
using System.Security.Permissions;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// DatabaseRecoveryクラスの、Saasのデータベース固有処理を実装するクラスです。
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
    public class SaasRecovery : NpgRecovery, IDatabaseRecovery
    {
        #region メソッド
        /// <summary>
        /// 標準のDB型情報を実際に使用しているDBの型情報に変換します。
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        protected override string ToNativeDbType(System.Data.DbType dbType)
        {
            var saasType = SaasClientFactory.ToSaasDbType(dbType);
            // Money and SmallMoney become numeric (19, 4). Every other type becomes the
            // lower-cased name of its SaasDbType member.
            if (saasType == SaasClient.SaasDbType.Money || saasType == SaasClient.SaasDbType.SmallMoney)
            {
                // MONEY型はサポート外
                return "numeric (19, 4)";
            }
            return saasType.ToString().ToLower();
        }
        #endregion
    }
}
