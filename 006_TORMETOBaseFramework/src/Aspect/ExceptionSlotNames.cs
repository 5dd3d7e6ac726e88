/*
 * Holds the fixed slot names that the exception aspect uses as keys in the logical call context,
 * readable one by one or as the whole array.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.Aspect
{
    [System.Diagnostics.DebuggerStepThrough]
    internal abstract class ExceptionSlotNames
    {
        static readonly string[] s_List = 
		{ 
			"ExceptionContextAfterProcessor",
			"AvoidingReCreationMark",
            "RootCheckFlagForException"
		};

        public static string ExceptionContextAfterProcessor
        {
            get { return s_List[0]; }
        }

        public static string AvoidingReCreationMark
        {
            get { return s_List[1]; }
        }

        public static string RootCheckFlag
        {
            get { return s_List[2]; }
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
