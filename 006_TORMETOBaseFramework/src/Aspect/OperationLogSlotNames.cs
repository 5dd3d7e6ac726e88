/*
 * Names of the logical call context slots used by operation logging. One slot carries the
 * after-processor from OperationLogContextSink to OperationLogContextReplySink, and the other
 * marks that a root call has been seen. List returns the same array the two properties read from.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace TORMETO.BaseFramework.Aspect
{
    [DebuggerStepThrough]
    internal abstract class OperationLogSlotNames
    {
        public static string OperationLogContextAfterProcessor
        {
            get { return s_List[0]; }
        }

        public static string RootCheckFlag
        {
            get { return s_List[1]; }
        }

        public static string[] List
        {
            get { return s_List; }
        }

        static readonly string[] s_List = new string[] {
            "OperationLogContextAfterProcessor",
            "RootCheckFlagForOperationLog",
        };
    }
}
