// STAND-IN: the client of the one-time password (RSA SecurID) certification service. That service
// cannot be reached from this machine: every certification fails with TormetoServiceException, so
// no one-time password is ever accepted.
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Services
{
    /// <summary>ワンタイムパスワード認証サービスの代役です。常に失敗します。</summary>
    public class SecurIdServiceManager
    {
        /// <summary>認証サービスのアドレス。</summary>
        public string CertUrl { get; set; }

        /// <summary>ワンタイムパスワードを認証します（代役: サービスに届かないので常に例外）。</summary>
        public BusinessResult Certify(string userId, string onetimePassword, IDictionary<string, string> options)
        {
            throw new TormetoServiceException("ワンタイムパスワード認証サービスに接続できません。");
        }
    }

    /// <summary>ワンタイムパスワード認証サービスの結果コードです。</summary>
    public enum SecurIdResultCode
    {
        OtpScuccessSystemAccount = 0,
        OtpScuccessTormetoAccount = 1,
    }
}
