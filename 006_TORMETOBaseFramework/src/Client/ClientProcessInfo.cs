/*
 * Per-client state for a launched client: the IDs it is given, plus members that forward to the
 * launcher's IClientCallReceiver keyed by ClientGuid. The read-only lookups return null when no
 * receiver is set, while the launch, notify and callback methods call the receiver directly and so
 * need one. Incoming notifications arrive through RaiseNotifyUpdate and are raised as the
 * NotifyUpdate event.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ランチャーから起動されたクライアントの情報を保持します。メインフォームは IClientProcess の各メンバーをこのクラスに委ねます。
    /// CallReceiver を設定するとランチャーに登録され、他のクライアントからの通知（NotifyUpdate）を受け取ります。
    /// </summary>
    public partial class ClientProcessInfo : IClientProcess
    {
        private IClientCallReceiver m_CallReceiver;

        public Guid ClientGuid { get; set; }

        public string ProgramId { get; set; }

        public IClientCallReceiver CallReceiver
        {
            get { return m_CallReceiver; }
            set
            {
                m_CallReceiver = value;
                // Each non-null assignment calls AttachClient on the new receiver; assigning null
                // only clears the field and calls nothing on the old receiver.
                value?.AttachClient(this);
            }
        }

        public string CallerId { get; set; }

        /// <summary>他のクライアントから更新や結果を通知されたときに発生します。</summary>
        public event EventHandler<ClientNotifyEventArgs> NotifyUpdate;

        /// <summary>
        /// ランチャーが付けた表示名。ランチャーに接続されていないときはプログラム ID です。
        /// </summary>
        public string Caption
        {
            // Falls back to ProgramId both when no receiver is set and when the receiver returns
            // null.
            get { return this.CallReceiver?.GetCaption(this.ClientGuid) ?? this.ProgramId; }
        }

        /// <summary>アプリケーション ID</summary>
        public string AppId
        {
            get { return this.CallReceiver?.AppId; }
        }

        /// <summary>アプリケーション識別コード</summary>
        public string AppAlias
        {
            get { return this.CallReceiver?.AppAlias; }
        }

        /// <summary>起動したときに渡された値</summary>
        public object InvocationState
        {
            get { return this.CallReceiver?.GetInvocationState(this.ClientGuid); }
        }

        /// <summary>連携して起動した起動元のクライアント（ないときは null）</summary>
        public ClientProcessInfo InvocationChain
        {
            get { return this.CallReceiver?.GetInvocationChain(this.ClientGuid); }
        }

        /// <summary>起動元のクライアントのプログラム ID（ランチャーから起動されたときは null）</summary>
        public string SourceProgramId
        {
            get { return this.CallReceiver?.GetSourceProgramId(this.ClientGuid); }
        }

        /// <summary>別のクライアントから起動されたとき true</summary>
        public bool IsLaunchedByClient
        {
            // Without a receiver, SourceProgramId is null, so this is false.
            get { return this.SourceProgramId != null; }
        }

        /// <summary>別の処理を起動します。chained が true のとき起動先はこのクライアントに結果や更新を返せます。</summary>
        public ClientLaunchResult LaunchClient(string programId, object invocationState, bool chained)
        {
            return this.CallReceiver.LaunchClient(this, programId, invocationState, chained);
        }

        /// <summary>プログラム ID が programIds のいずれかの実行中のクライアントへ更新を通知します。</summary>
        public void UpdateMultipleClients(string[] programIds, object state)
        {
            this.CallReceiver.NotifyUpdate(this, programIds, state);
        }

        /// <summary>起動元のクライアントへ結果を返します。</summary>
        public void CallbackClient(object result)
        {
            this.CallReceiver.Callback(this, result);
        }

        /// <summary>通知を受け取ります（ランチャーが呼びます）。</summary>
        internal void RaiseNotifyUpdate(ClientNotifyEventArgs e)
        {
            // The null-conditional call means a notification with no subscribers does nothing.
            this.NotifyUpdate?.Invoke(this, e);
        }
    }
}
