/*
 * Server context sink that decides, for each call, whether the operation log should be written,
 * and passes that decision to an OperationLogContextAfterProcessor. A flag in the logical call
 * context marks the first intercepted call of a chain as the root. Only a root call whose method
 * has an OperationLogEntryAttribute logs, unless the attribute's ForceTarget makes a nested call
 * log too. Synchronous calls run the processor directly on the returned message; asynchronous
 * calls store it in the call context for OperationLogContextReplySink. The target type is taken
 * from the constructor call and kept in the sink for later calls.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Diagnostics;

namespace TORMETO.BaseFramework.Aspect
{
    [DebuggerStepThrough]
    internal class OperationLogContextSink : IMessageSink
    {
        public OperationLogContextSink(IMessageSink nextSink, string entityName)
        {
            m_NextSink = nextSink;
            m_EntityName = entityName;
        }

        public IMessage SyncProcessMessage(IMessage msg)
        {
            var methodMsg = (IMethodCallMessage)msg;

            // The constructor call's TypeName sets m_TargetType, which
            // GetOperationLogEntryAttribute later uses to resolve interface methods.
            if (methodMsg.MethodBase is ConstructorInfo)
            {
                m_TargetType = Type.GetType(methodMsg.TypeName);
            }

            IMethodReturnMessage returnMsg = null;

            OperationLogEntryAttribute attr = GetOperationLogEntryAttribute(m_TargetType, methodMsg);

            bool isRootMarked = false;
            bool logOutput = TouchRootMethod(methodMsg, attr, out isRootMarked);

            bool forceTarget = ForceTarget(attr);
            OperationLogContextAfterProcessor processor = BeforeProcess(methodMsg);
            // Example: a nested call whose attribute has ForceTarget set finds the root flag
            // already present, so TouchRootMethod returns false, yet LogOutput is still true.
            // logOutput can be true only when this call set the flag, so ClearRootMark always
            // equals isRootMarked.
            processor.LogOutput = forceTarget ? true : logOutput;
            processor.ClearRootMark = logOutput ? true : isRootMarked;

            returnMsg = (IMethodReturnMessage)m_NextSink.SyncProcessMessage(msg);

            // Runs after the rest of the chain returns. Exceptions thrown by Execute, such as a
            // missing BPContext or a constraint error, propagate out of the sink rather than
            // travelling in the return message.
            processor.Execute(returnMsg);

            return returnMsg;
        }

        public IMessageSink NextSink
        {
            get { return m_NextSink; }
        }

        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            var methodMsg = (IMethodCallMessage)msg;
            if (methodMsg.MethodBase is ConstructorInfo)
            {
                m_TargetType = Type.GetType(methodMsg.TypeName);
            }
            OperationLogEntryAttribute attr = GetOperationLogEntryAttribute(m_TargetType, methodMsg);

            bool isRootMarked = false;
            bool logOutput = TouchRootMethod(methodMsg, attr, out isRootMarked);

            bool forceTarget = ForceTarget(attr);
            OperationLogContextAfterProcessor processor = BeforeProcess(methodMsg);
            processor.LogOutput = forceTarget ? true : logOutput;
            processor.ClearRootMark = logOutput ? true : isRootMarked;
            // The processor travels in the logical call context because the reply comes back
            // through a different sink.
            methodMsg.LogicalCallContext.SetData(OperationLogSlotNames.OperationLogContextAfterProcessor, processor);


            return m_NextSink.AsyncProcessMessage(msg, new OperationLogContextReplySink(replySink));
        }

        private OperationLogContextAfterProcessor BeforeProcess(IMethodCallMessage callMsg)
        {
            return new OperationLogContextAfterProcessor(callMsg, m_TargetType, m_EntityName);
        }

        /// <summary>
        /// Returns null for constructors and for methods without the attribute. An interface method
        /// is mapped to the implementing method on targetType, and its attribute is read there,
        /// with inherited attributes included; the first match is used.
        /// </summary>
        internal static OperationLogEntryAttribute GetOperationLogEntryAttribute(Type targetType, IMethodCallMessage callMsg)
        {
            if (callMsg.MethodBase is ConstructorInfo)
            {
                return null;
            }

            OperationLogEntryAttribute attr = null;

            MethodInfo mi = (MethodInfo)callMsg.MethodBase;
            if (mi.DeclaringType.IsInterface)
            {
                mi = Tools.GetImplementMethodInfo(targetType, callMsg.TypeName, callMsg.MethodName, (Type[])callMsg.MethodSignature);
            }

            object[] olc = mi.GetCustomAttributes(typeof(OperationLogEntryAttribute), true);
            if (olc.Length != 0)
            {
                attr = (OperationLogEntryAttribute)olc[0];
            }

            return attr;
        }
        
        /// <summary>
        /// Example: the first call in a chain finds the slot empty, stores false in it, sets
        /// rootMarked, and returns true only if it has an attribute. A nested call finds the slot
        /// set and returns false; only the slot's presence matters, not its stored value.
        /// IgnoreRootTarget returns before the slot is touched, so that method never becomes the
        /// root and a later call can still claim it.
        /// </summary>
        private bool TouchRootMethod(IMethodCallMessage callMsg, OperationLogEntryAttribute attr, out bool rootMarked)
        {
            rootMarked = false;

            if (attr != null && attr.IgnoreRootTarget)
            {
                return false;
            }

            string slotName = OperationLogSlotNames.RootCheckFlag;
            bool isTarget = false;
            if (callMsg.LogicalCallContext.GetData(slotName) == null)
            {
                callMsg.LogicalCallContext.SetData(slotName, isTarget);
                rootMarked = true;

                if (attr != null)
                {
                    isTarget = true;
                }
            }
            return isTarget;
        }

        private bool ForceTarget(OperationLogEntryAttribute attr)
        {
            if (attr == null)
            {
                return false;
            }

            return attr.ForceTarget;
        }

            
        private readonly IMessageSink m_NextSink;
        private string m_EntityName;
        private Type m_TargetType;
    }
}
