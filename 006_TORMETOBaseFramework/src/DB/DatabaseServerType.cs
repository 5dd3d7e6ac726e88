/*
 * Lists the database server kinds as the values 0 to 10, several of them under more than one name.
 * Aliases compare equal, and OtherDsn shares the value 9 with ODBC_PostgreSql.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データベースサーバーの種類です。
    /// </summary>
    public enum DatabaseServerType
    {
        SqlServer = 0,
        Sql = SqlServer,
        SQLServer = SqlServer,
        PostgreSQL = 1,
        Postgres = PostgreSQL,
        PostgreSql = PostgreSQL,
        Npgsql = PostgreSQL,
        SaaS = 2,
        Saas = SaaS,
        SQLite = 3,
        Sqlite = SQLite,
        TormetoCloudSql = 4,
        TormetoClientServer = 5,
        SQLAzure = 6,
        OnDemand = 7,
        OLEDB_PostgreSql = 8,
        ODBC_PostgreSql = 9,
        Cybozu = 10,
        OtherDsn = ODBC_PostgreSql,
    }
}
