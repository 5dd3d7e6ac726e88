/*
 * Attaches exception handling to remoting contexts. ExceptionContextProperty carries a subject, an
 * error code and a server layer, and when the runtime asks for a server context sink it passes
 * those three values to a new ExceptionContextSink. ExceptionContextReplySink sits on the reply
 * path. It takes the ExceptionContextAfterProcessor stored in the logical call context, lets it
 * rewrite the return message, frees that slot and forwards the result to the next reply sink.
 */
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    [System.Diagnostics.DebuggerStepThroughAttribute]
    internal class ExceptionContextProperty : IContextProperty, IContributeServerContextSink
    {
        private const string NameInfo = "ExceptionContextProperty";

        private readonly string m_TargetSubject;
        private readonly string m_TargetErrCode;
        private readonly ServerLayerType m_TargetLayerType;

        public ExceptionContextProperty(string targetSubject, string targetErrCode, ServerLayerType targetLayerType)
        {
            this.m_TargetSubject = targetSubject;
            this.m_TargetErrCode = targetErrCode;
            this.m_TargetLayerType = targetLayerType;
        }

        #region IContextProperty メンバ

        public string Name
        {
            get { return NameInfo; }
        }

        public bool IsNewContextOK(Context newCtx)
        {
            if (newCtx == null)
            {
                throw new TormetoArgumentException();
            }
            // The property is looked up under the same constant name this instance reports from
            // Name, so a context without such a property is refused with false.
            ExceptionContextProperty prop = newCtx.GetProperty(NameInfo) as ExceptionContextProperty;
            if (prop == null)
            {
                return false;
            }

            // A new context is accepted only when all three settings match by value; a different
            // subject, code or layer gives false.
            return this.m_TargetSubject == prop.TargetSubject
                && this.m_TargetErrCode == prop.TargetErrCode
                && this.m_TargetLayerType == prop.TargetLayerType;
        }

        public void Freeze(Context newContext)
        {
        }

        #endregion

        #region IContributeServerContextSink メンバ

        public IMessageSink GetServerContextSink(IMessageSink nextSink)
        {
            return new ExceptionContextSink(nextSink, this.m_TargetSubject, this.m_TargetErrCode, this.m_TargetLayerType);
        }

        #endregion

        #region プロパティ

        public string TargetSubject
        {
            get { return this.m_TargetSubject; }
        }

        public string TargetErrCode
        {
            get { return this.m_TargetErrCode; }
        }

        public ServerLayerType TargetLayerType
        {
            get { return this.m_TargetLayerType; }
        }

        #endregion
    }

    [System.Diagnostics.DebuggerStepThroughAttribute]
    internal class ExceptionContextReplySink : IMessageSink
    {
        private IMessageSink m_NextReplySink;

        public ExceptionContextReplySink(IMessageSink nextReplySink)
        {
            this.m_NextReplySink = nextReplySink;
        }

        #region IMessageSink メンバ

        public System.Runtime.Remoting.Messaging.IMessage SyncProcessMessage(System.Runtime.Remoting.Messaging.IMessage msg)
        {
            IMethodReturnMessage returnMsg = (IMethodReturnMessage)msg;
            // Precondition: the slot must hold an ExceptionContextAfterProcessor when the reply
            // reaches this sink, because the result of the cast is used directly to call Execute.
            returnMsg = ((ExceptionContextAfterProcessor)returnMsg.LogicalCallContext.GetData(ExceptionSlotNames.ExceptionContextAfterProcessor)).Execute(returnMsg);

            // The slot is freed after use so the processor does not stay in the logical call
            // context once this reply has been handled.
            returnMsg.LogicalCallContext.FreeNamedDataSlot(ExceptionSlotNames.ExceptionContextAfterProcessor);

            return this.m_NextReplySink.SyncProcessMessage(returnMsg);
        }

        public IMessageSink NextSink
        {
            get { return this.m_NextReplySink; }
        }

        #endregion

        public IMessageCtrl AsyncProcessMessage(System.Runtime.Remoting.Messaging.IMessage msg, System.Runtime.Remoting.Messaging.IMessageSink replySink)
        {
            return null;
        }
    }
}
