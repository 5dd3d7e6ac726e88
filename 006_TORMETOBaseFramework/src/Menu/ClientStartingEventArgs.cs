/*
 * Event data for the check before a client starts; LaunchResult begins as Success, so a handler
 * that sets nothing lets the launch go ahead.
 */
using System;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// クライアントを起動する前の確認のイベントデータです。LaunchResult に Success 以外を設定すると起動を中止します。
    /// </summary>
    public class ClientStartingEventArgs : EventArgs
    {
        public ClientStartingEventArgs(IMenuNode targetNode)
        {
            this.TargetNode = targetNode;
        }

        public IMenuNode TargetNode { get; }

        public ClientLaunchResult LaunchResult { get; set; } = ClientLaunchResult.Success;
    }
}
