/*
 * Lists the column types a SaaS database can have, numbered 0 for Integer through 16 for Bytea.
 */
namespace TORMETO.BaseFramework.SaasClient
{
    /// <summary>
    /// SaaS データベースの列型です。
    /// </summary>
    public enum SaasDbType
    {
        Integer = 0,
        Smallint = 1,
        Bigint = 2,
        Varchar = 3,
        Char = 4,
        Text = 5,
        Numeric = 6,
        Decimal = 7,
        Money = 8,
        SmallMoney = 9,
        Real = 10,
        Double = 11,
        Boolean = 12,
        Date = 13,
        Time = 14,
        Timestamp = 15,
        Bytea = 16,
    }
}
