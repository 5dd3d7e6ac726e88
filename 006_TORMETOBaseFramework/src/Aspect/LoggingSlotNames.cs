/*
 * Fixed slot names that the logging aspect uses as keys in the logical call context. Its root flag
 * name differs from the exception aspect's, so the two aspects track root calls independently.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.Aspect
{
    [System.Diagnostics.DebuggerStepThrough]
    internal abstract class LoggingSlotNames
    {
        static readonly string[] s_List = 
		{ 
			"RootCheckFlagForLogging",
			"ChainGuid",
			"ChildElementList",
			"LoggingContextAfterProcessor"
		};

        public static string RootCheckFlag
        {
            get { return s_List[0]; }
        }

        public static string ChainGuid
        {
            get { return s_List[1]; }
        }

        public static string ChildElementList
        {
            get { return s_List[2]; }
        }

        public static string LoggingContextAfterProcessor
        {
            get { return s_List[3]; }
        }

        /// <summary>
        /// Returns the backing array itself rather than a copy.
        /// </summary>
        public static string[] List
        {
            get { return s_List; }
        }
    }
}
