/*
 * Immutable snapshot of one log row, taken when the constructor runs. The caller supplies the
 * chain GUID, entry type, names and exception text. The constructor itself reads the machine name,
 * AppDomain, thread and context IDs, and the local time, so these describe the thread that builds
 * the entry.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace TORMETO.BaseFramework.Aspect
{
    [Serializable]
    [DebuggerStepThrough]
    internal class LogSimpleEntry
    {

        /// <summary>
        /// Call entries use this overload. Empty strings fill the two exception fields so the
        /// columns are still present in the row.
        /// </summary>
        public LogSimpleEntry(string chainGuid, EntryType entryType, string assemblyName, string typeName, string methodName)
            : this(chainGuid, entryType, assemblyName, typeName, methodName, string.Empty, string.Empty)
        {
        }
        
        public LogSimpleEntry(string chainGuid, EntryType entryType, string assemblyName, string typeName, string methodName, string exceptionName, string exceptionMessage)
        {
            m_ChainGuid = chainGuid;
            m_LogEntryType = entryType;
            m_MachineName = Tool.GetComputerName();
            m_AppDomainName = AppDomain.CurrentDomain.FriendlyName;
            m_ThreadID = Thread.CurrentThread.ManagedThreadId;
            // Thread.Name is null for an unnamed thread, and the row then gets an empty Thread
            // column.
            m_ThreadName = Thread.CurrentThread.Name;
            m_ContextID = Thread.CurrentContext.ContextID;
            m_AssemblyName = assemblyName;
            m_TypeName = typeName;
            m_MethodName = methodName;
            // One DateTime.Now reading feeds both columns, so the date and time can't straddle
            // midnight. The date uses the current culture's short pattern, and the time is 24-hour
            // with milliseconds, for example 14:05:09.123.
            DateTime now = DateTime.Now;
            m_Date = now.ToShortDateString();
            m_Time = string.Format("{0:HH:mm:ss.fff}", now);
            m_ExceptionName = exceptionName;
            m_ExceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// Written through the enum's ToString, so the EntryType column reads "Call" or "Return".
        /// </summary>
        public enum EntryType
        {
            Call,
            Return
        }

        public string ChainGuid
        {
            get { return m_ChainGuid; }
        }

        public EntryType LogEntryType
        {
            get { return m_LogEntryType; }
        }

        public string MachineName
        {
            get { return m_MachineName; }
        }

        public string AppDomainName
        {
            get { return m_AppDomainName; }
        }

        public int ThreadID
        {
            get { return m_ThreadID; }
        }

        public string ThreadName
        {
            get { return m_ThreadName; }
        }

        public int ContextID
        {
            get { return m_ContextID; }
        }

        public string AssemblyName
        {
            get { return m_AssemblyName; }
        }

        public string TypeName
        {
            get { return m_TypeName; }
        }

        public string MethodName
        {
            get { return m_MethodName; }
        }

        public string Date
        {
            get { return m_Date; }
        }

        public string Time
        {
            get { return m_Time; }
        }

        public string ExceptionName
        {
            get { return m_ExceptionName; }
        }

        public string ExceptionMessage
        {
            get { return m_ExceptionMessage; }
        }

        readonly string m_ChainGuid;
        readonly EntryType m_LogEntryType;

        readonly string m_MachineName;
        readonly string m_AppDomainName;
        readonly int m_ThreadID;
        readonly string m_ThreadName;
        readonly int m_ContextID;

        readonly string m_AssemblyName;
        readonly string m_TypeName;
        readonly string m_MethodName;

        readonly string m_Date;
        readonly string m_Time;
        readonly string m_ExceptionName;
        readonly string m_ExceptionMessage;
    }
}
