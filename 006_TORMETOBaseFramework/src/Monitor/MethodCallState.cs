/*
 * An immutable snapshot of one method call's start or end, sent to the monitoring service, holds
 * the remoting message, a call key, the time, whether it is the root call, and an optional stack
 * trace.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Monitor
{
    /// <summary>監視サービスに送るメソッド呼び出しの開始・終了の状態です。</summary>
    internal class MethodCallState
    {
        /// <summary>
        /// Every value is stored exactly as passed in; nothing is checked or copied.
        /// </summary>
        public MethodCallState(IMethodMessage message, Guid callKey, DateTime dateTime, MethodCallStateType stateType, bool isRoot, StackTrace stackTrace)
        {
            this.Message = message;
            this.CallKey = callKey;
            this.DateTime = dateTime;
            this.StateType = stateType;
            this.IsRoot = isRoot;
            this.StackTrace = stackTrace;
        }

        public IMethodMessage Message { get; private set; }
        public Guid CallKey { get; private set; }
        public DateTime DateTime { get; private set; }
        public MethodCallStateType StateType { get; private set; }
        public bool IsRoot { get; private set; }
        public StackTrace StackTrace { get; private set; }
    }
}
