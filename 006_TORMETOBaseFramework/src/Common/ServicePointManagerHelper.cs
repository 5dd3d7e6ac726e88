using System.Net;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プロセス全体の HTTP 通信設定(<see cref="ServicePointManager"/>)の初期化
    /// </summary>
    public static class ServicePointManagerHelper
    {
        /// <summary>TLS 1.2 を使える通信プロトコルに加えます。</summary>
        public static void InitializeSecurityProtocol()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
    }
}
