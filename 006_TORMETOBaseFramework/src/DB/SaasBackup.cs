/*
 * Adapts the PostgreSQL backup to the first SaaS client by translating catalog data type names
 * into DbType values through SaasDbType and SaasClientFactory.ToDbType.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Security.Permissions;
using TORMETO.BaseFramework.SaasClient;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// SaaSのバックアップ実装
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class SaasBackup : NpgBackup, IDatabaseBackup
    {
        /// <summary>
        /// SaaSデータベースのデータ型を <see cref="System.Data.DbType"/> 列挙型に変換します。
        /// </summary>
        /// <param name="dataType">SaaSデータベースのデータ型</param>
        /// <returns><see cref="System.Data.DbType"/> 列挙型のデータ型</returns>
        protected override DbType ToDbType(string dataType)
        {
            // For example, "character varying" maps to Varchar and then String, and "integer"
            // parses case-insensitively to Integer and then Int32. Any failure, including an
            // unknown name or a null dataType, is rethrown as ArgumentOutOfRangeException.
            try
            {
                // character と character varying と timestamp のデータ型はベンダ固有の列挙型名称に無いので置換する
                var type = dataType == "character"
                    ? SaasDbType.Char : dataType == "character varying"
                    ? SaasDbType.Varchar : dataType == "timestamp without time zone"
                    ? SaasDbType.Timestamp : (SaasDbType)Enum.Parse(typeof(SaasDbType), dataType, true);

                return SaasClientFactory.ToDbType(type);
            }
            catch
            {
                throw new ArgumentOutOfRangeException("dataType", "変換できない形式の引数が渡されました。");
            }
        }
    }
}
