/*
 * Mutable holder passed to LogSimple.OutputLog before a call. CallMsg must be set because it
 * supplies the method, type, assembly and BPContext columns, and ChainGuid is written as the row's
 * first column.
 */
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    [DebuggerStepThrough]
    internal class LogSimpleItemForBefore
    {
        public LogSimpleItemForBefore()
        {
        }

        public IMethodCallMessage CallMsg
        {
            get { return m_CallMsg; }
            set { m_CallMsg = value; }
        }
        
        public string ChainGuid
        {
            get { return m_ChainGuid; }
            set { m_ChainGuid = value; }
        }

        private IMethodCallMessage m_CallMsg;
        private string m_ChainGuid;
    }
}
