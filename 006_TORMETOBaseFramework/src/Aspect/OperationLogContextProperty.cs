/*
 * Context property that attaches operation logging to server objects by contributing an
 * OperationLogContextSink that carries the entity name given here. IsNewContextOK accepts a new
 * context only if it already holds a property of this type under the same name.
 */
using System.Diagnostics;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    [DebuggerStepThrough]
    internal class OperationLogContextProperty : IContextProperty, IContributeServerContextSink
    {
        public OperationLogContextProperty(string entityName)
        {
            m_EntityName = entityName;
        }

        public string Name
        {
            get { return NameInfo; }
        }

        /// <summary>
        /// Throws TormetoArgumentException on a null context. Otherwise it looks the property up by
        /// NameInfo and checks the type of whatever it finds.
        /// </summary>
        public bool IsNewContextOK(Context newCtx)
        {
            if (newCtx == null)
            {
                throw new TormetoArgumentException();
            }

            if (!(newCtx.GetProperty(NameInfo) is OperationLogContextProperty))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Nothing needs freezing; the entity name is fixed at construction.
        /// </summary>
        public void Freeze(Context newContext)
        {
        }

        public IMessageSink GetServerContextSink(IMessageSink nextSink)
        {
            return new OperationLogContextSink(nextSink, m_EntityName);
        }

        private const string NameInfo = "OperationLogContextProperty";
        private string m_EntityName;
    }
}
