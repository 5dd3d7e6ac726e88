/*
 * Reply-side sink for asynchronous calls. SessionContextSink stores an after-processor in the
 * logical call context before forwarding a call. This sink runs that processor on the returned
 * message, clears the slot and hands the result to the original reply sink.
 */
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>リターンメッセージのシンク</summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class SessionContextReplySink : IMessageSink
    {
        private IMessageSink m_NextReplySink;

        /// <summary>コンストラクタ</summary>
        public SessionContextReplySink(IMessageSink nextReplySink)
        {
            this.m_NextReplySink = nextReplySink;
        }

        #region IMessageSink メンバ
        public IMessage SyncProcessMessage(IMessage msg)
        {
            // Relies on SessionContextSink.AsyncProcessMessage having stored the after-processor
            // under this slot before the call was forwarded.
            var returnMsg = (IMethodReturnMessage)msg;
            // サーバプロキシでの終了時処理
            var aftProcessor = (SessionContextAfterProcessor)returnMsg.LogicalCallContext.GetData(SessionSlotNames.SessionContextAfterProcessor);
            msg = aftProcessor.Execute(returnMsg);
            // The slot is freed after use so the processor does not flow on into later calls in
            // the same logical context.
            returnMsg.LogicalCallContext.FreeNamedDataSlot(SessionSlotNames.SessionContextAfterProcessor);
            return this.m_NextReplySink.SyncProcessMessage(msg);
        }

        public IMessageSink NextSink
        {
            get { return this.m_NextReplySink; }
        }
        #endregion

        #region IMessageSink メンバ

        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            // 今のところ非同期での動作はなし
            return null;
        }
        #endregion
    }
}
