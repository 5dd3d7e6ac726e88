/*
 * Event data carrying the ClientProcessInfo of the client concerned, set at construction and
 * read-only afterwards.
 */
using System;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// クライアントの実行（終了）のイベントデータです。
    /// </summary>
    public class ClientExecutionEventArgs : EventArgs
    {
        public ClientExecutionEventArgs(ClientProcessInfo clientInfo)
        {
            this.ClientInfo = clientInfo;
        }

        public ClientProcessInfo ClientInfo { get; }
    }
}
