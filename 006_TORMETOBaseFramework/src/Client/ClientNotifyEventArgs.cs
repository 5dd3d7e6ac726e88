/*
 * Carries a notification's sender program ID and attached value from one client to another; both
 * are get-only and fixed at construction.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 別のクライアントからの通知のイベントデータです。
    /// </summary>
    public class ClientNotifyEventArgs : EventArgs
    {
        public ClientNotifyEventArgs(string sourceProgramId, object state)
        {
            this.SourceProgramId = sourceProgramId;
            this.State = state;
        }

        /// <summary>通知したクライアントのプログラム ID</summary>
        public string SourceProgramId { get; }

        /// <summary>通知に添えられた値</summary>
        public object State { get; }
    }
}
