using System;
using TORMETO.BaseFramework.Menu;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// クライアントからランチャーへの要求を受け付けるインターフェイスです。
    /// </summary>
    public partial interface IClientCallReceiver
    {
        /// <summary>ランチャーのプロセス ID</summary>
        int HostProcessId { get; }

        /// <summary>ランチャーのメニュー設定</summary>
        MenuConfig MenuConfig { get; }

        /// <summary>アプリケーション ID</summary>
        string AppId { get; }

        /// <summary>アプリケーション識別コード</summary>
        string AppAlias { get; }

        /// <summary>クライアントの表示名を取得します。</summary>
        string GetCaption(Guid clientGuid);

        /// <summary>ランチャーへ要求を送ります。</summary>
        void PostRequest(Guid clientGuid, ClientRequestType requestType, object requestState);

        /// <summary>ランチャーのメニューを前面に出します。</summary>
        void ActivateLauncherMenu();

        /// <summary>クライアントの情報を、そのクライアントへの通知の宛先として登録します。</summary>
        void AttachClient(ClientProcessInfo clientInfo);

        /// <summary>起動したときに渡された値を返します。</summary>
        object GetInvocationState(Guid clientGuid);

        /// <summary>起動元のクライアントを返します。連携して起動されていないときは null です。</summary>
        ClientProcessInfo GetInvocationChain(Guid clientGuid);

        /// <summary>起動元のクライアントのプログラム ID を返します。ランチャーから起動されたときは null です。</summary>
        string GetSourceProgramId(Guid clientGuid);

        /// <summary>クライアントから別の処理を起動します。chained が true のとき起動元として連携します。</summary>
        ClientLaunchResult LaunchClient(ClientProcessInfo source, string programId, object invocationState, bool chained);

        /// <summary>プログラム ID が programIds のいずれかの実行中のクライアントへ更新を通知します。</summary>
        void NotifyUpdate(ClientProcessInfo source, string[] programIds, object state);

        /// <summary>起動元のクライアントへ結果を返します。</summary>
        void Callback(ClientProcessInfo source, object result);
    }
}
