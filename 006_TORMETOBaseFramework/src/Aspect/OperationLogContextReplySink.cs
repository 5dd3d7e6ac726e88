/*
 * Reply sink for asynchronous calls. OperationLogContextSink stores an
 * OperationLogContextAfterProcessor in the call's logical call context and wraps the caller's
 * reply sink with this one. This sink runs that processor on the return message and then forwards
 * the message.
 */
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    [DebuggerStepThrough]
    internal class OperationLogContextReplySink : IMessageSink
    {
        public OperationLogContextReplySink(IMessageSink nextReplySink)
        {
            m_NextReplySink = nextReplySink;
        }

        public IMessage SyncProcessMessage(IMessage msg)
        {
            var methodMsg = (IMethodReturnMessage)msg;

            // The processor is looked up by slot name in the return message's logical call
            // context. When it is absent, the reply is forwarded without running anything.
            OperationLogContextAfterProcessor processor = (OperationLogContextAfterProcessor)methodMsg.LogicalCallContext.GetData(OperationLogSlotNames.OperationLogContextAfterProcessor);
            if (processor != null)
            {
                processor.Execute(methodMsg);
            }

            // The slot is freed either way, so the processor doesn't keep travelling with the call
            // context into later calls.
            methodMsg.LogicalCallContext.FreeNamedDataSlot(OperationLogSlotNames.OperationLogContextAfterProcessor);

            return m_NextReplySink.SyncProcessMessage(msg);
        }

        public IMessageSink NextSink
        {
            get { return m_NextReplySink; }
        }

        /// <summary>
        /// Returns null without forwarding anything.
        /// </summary>
        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            return null;
        }

        private IMessageSink m_NextReplySink;
    }
}
