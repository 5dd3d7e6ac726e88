/*
 * Mutable holder passed to LogSimple.OutputLog after a call. CallMsg supplies method, type and
 * assembly, ReturnMsg supplies the exception and BPContext columns, and ChainGuid pairs this row
 * with its Call row. Both messages must be set, because OutputLog dereferences each of them.
 */
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    [DebuggerStepThrough]
    internal class LogSimpleItemForAfter
    {
        public LogSimpleItemForAfter()
        {
        }

        public IMethodCallMessage CallMsg
        {
            get { return m_CallMsg; }
            set { m_CallMsg = value; }
        }

        public IMethodReturnMessage ReturnMsg
        {
            get { return m_ReturnMsg; }
            set { m_ReturnMsg = value; }
        }

        public string ChainGuid
        {
            get { return m_ChainGuid; }
            set { m_ChainGuid = value; }
        }

        private IMethodCallMessage m_CallMsg;
        private IMethodReturnMessage m_ReturnMsg;
        private string m_ChainGuid;
    }
}
