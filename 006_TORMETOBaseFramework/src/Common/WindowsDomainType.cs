namespace TORMETO.BaseFramework
{
    /// <summary>Windows のドメインの種類です。</summary>
    public enum WindowsDomainType
    {
        /// <summary>サーバーコンピューター自身（ローカルユーザー）。</summary>
        LocalComputer = 0,
        /// <summary>Windows ドメイン。</summary>
        Domain = 1,
    }
}
