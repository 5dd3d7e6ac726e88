using System;
using TORMETO.BaseFramework.Menu;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// クライアントからランチャーへの要求を受け付けるインターフェイスです。
    /// </summary>
    public interface IClientCallReceiver
    {
        /// <summary>ランチャーのプロセス ID</summary>
        int HostProcessId { get; }

        /// <summary>ランチャーのメニュー設定</summary>
        MenuConfig MenuConfig { get; }

        /// <summary>クライアントの表示名を取得します。</summary>
        string GetCaption(Guid clientGuid);

        /// <summary>ランチャーへ要求を送ります。</summary>
        void PostRequest(Guid clientGuid, ClientRequestType requestType, object requestState);

        /// <summary>ランチャーのメニューを前面に出します。</summary>
        void ActivateLauncherMenu();
    }
}
