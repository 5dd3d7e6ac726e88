/*
 * Lists SaaS client kinds as three values, 0 to 2. The many names given to 0 and 1 are aliases
 * that compare equal.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// SaaS クライアントの種類です。
    /// </summary>
    public enum SaasClientType
    {
        TORMETOWebClient = 0,
        PrimaryKey = TORMETOWebClient,
        Standard = TORMETOWebClient,
        SaasClient = TORMETOWebClient,
        Legacy = TORMETOWebClient,
        TORMETOWebClientCloud = 1,
        Customer = TORMETOWebClientCloud,
        SaasClient2 = TORMETOWebClientCloud,
        Rest = TORMETOWebClientCloud,
        SaaSClientSessionLess = 2,
    }
}
