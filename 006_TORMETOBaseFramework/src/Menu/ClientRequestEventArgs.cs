/*
 * Immutable data for a client's request to the launcher: the client's GUID, the request type, and
 * an attached value that ApplicationManager forwards unchanged when it re-posts a request.
 */
using System;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// クライアントからランチャーへの要求のイベントデータです。
    /// </summary>
    public class ClientRequestEventArgs : EventArgs
    {
        public ClientRequestEventArgs(Guid clientGuid, ClientRequestType requestType, object requestState)
        {
            this.ClientGuid = clientGuid;
            this.RequestType = requestType;
            this.RequestState = requestState;
        }

        public Guid ClientGuid { get; }

        public ClientRequestType RequestType { get; }

        /// <summary>要求に添えられた値（通知では DialogResult）</summary>
        public object RequestState { get; }
    }
}
