// STAND-IN: the error the maker's subscription client raises when the licence-manager server
// cannot be asked. Thrown by SubscriptionFacade.Initialize, since that server is not reachable here.
using System;

namespace TORMETO.Subscription
{
    /// <summary>サブスクリプションライセンスの問い合わせに失敗したことを表す例外です。</summary>
    [Serializable]
    public class SubscriptionException : Exception
    {
        public SubscriptionException(string message) : base(message)
        {
        }
    }
}
