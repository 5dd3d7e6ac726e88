// STAND-IN: the error type of the TORMETO SaaS service client library (see SaasStandIn.cs). The
// service cannot be reached from this machine; the stand-ins raise this error when asked for it.
using System;

namespace TORMETO.Services
{
    /// <summary>SaaS サービスの呼び出しに失敗したことを表す例外です。</summary>
    [Serializable]
    public class TormetoServiceException : Exception
    {
        public TormetoServiceException(string message) : base(message)
        {
        }
    }
}
