/*
 * Writes one comma-separated row to a shared log file for each intercepted remoting call. A Call
 * row is written before the call from a LogSimpleItemForBefore, and a Return row after it from a
 * LogSimpleItemForAfter; the two rows share one chain GUID. Each row takes its fixed columns from
 * a LogSimpleEntry snapshot and then adds one column per readable, non-indexed BPContext property.
 * The header and the rows use the same reflection filter, which keeps their columns aligned. A
 * static ReaderWriterLock serializes file writes across all instances, and the header is written
 * when a constructor finds no file at the configured path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;

namespace TORMETO.BaseFramework.Aspect
{
    [DebuggerStepThrough]
    internal class LogSimple
    {
        /// <summary>
        /// The path is read once here, so a later change to DatabaseSession.SimpleLogPath affects
        /// only instances created after that change.
        /// </summary>
        public LogSimple()
        {
            m_LogFilePath = DatabaseSession.SimpleLogPath;
            // Constructors that run at the same time are serialized by the monitor on s_Locker, so
            // normally only the first one sees a missing file and writes the header. The writer
            // lock taken inside OutputLog is a separate mechanism on the same object.
            lock (s_Locker)
            {
                if (!File.Exists(m_LogFilePath))
                {
                    this.OutputLog(CreateOutputHeaderString());
                }
            }
        }

        /// <summary>
        /// The column order here must match CreateOutputString field for field. ChainGUID comes
        /// first, and ExceptionMessage comes last and ends the line with Environment.NewLine
        /// instead of a separator.
        /// </summary>
        private static string CreateOutputHeaderString()
        {
            StringBuilder header = new StringBuilder();
            header.AppendFormat("{0}{1}", Name.ChainGuid, Separator);
            header.AppendFormat("{0}{1}", Name.EntryType, Separator);
            header.AppendFormat("{0}{1}", Name.MethodName, Separator);
            header.AppendFormat("{0}{1}", Name.Type, Separator);
            header.AppendFormat("{0}{1}", Name.Assembly, Separator);
            header.AppendFormat("{0}{1}", Name.Date, Separator);
            header.AppendFormat("{0}{1}", Name.Time, Separator);
            header.AppendFormat("{0}{1}", Name.Machine,  Separator);
            header.AppendFormat("{0}{1}", Name.AppDomain, Separator);
            header.AppendFormat("{0}{1}", Name.ThreadID, Separator);
            header.AppendFormat("{0}{1}", Name.Thread, Separator);
            header.AppendFormat("{0}{1}", Name.ContextID, Separator);
            SetHeaderBPContextInfo(header);
            header.AppendFormat("{0}{1}", Name.Exception, Separator);
            header.AppendFormat("{0}{1}", Name.ExceptionMessage, Environment.NewLine);
            return header.ToString();
        }

        /// <summary>
        /// A readable, non-indexed property P produces the header column "P(BPContext),".
        /// SetEntryBPContextInfo applies the same CanRead and no-index-parameter filter, so the
        /// value columns stay in step with these names.
        /// </summary>
        private static void SetHeaderBPContextInfo(StringBuilder header)
        {
            Type contextType = typeof(BPContext);
            
            PropertyInfo[] pList = contextType.GetProperties();
            foreach (var p in pList)
            {
                if (p.CanRead && p.GetIndexParameters().Length == 0)
                {
                    header.AppendFormat("{0}{1}", p.Name + "(" + contextType.Name + ")", Separator);                            
                }
            }
        }

        /// <summary>
        /// Builds the Call row. Its exception columns are empty because the five-argument
        /// LogSimpleEntry constructor passes empty strings, and its BPContext values are read from
        /// the call message.
        /// </summary>
        public void OutputLog(LogSimpleItemForBefore logItem)
        {
            string assemblyName = GetAssemblyName(logItem.CallMsg);
            string typeName = GetTypeName(logItem.CallMsg);
            string methodName = GetMethodName(logItem.CallMsg);
            
            string entry =CreateOutputString(new LogSimpleEntry(logItem.ChainGuid, LogSimpleEntry.EntryType.Call, assemblyName, typeName,
                                                                    methodName),
                                             logItem.CallMsg);
            OutputLog(entry);
        }

        /// <summary>
        /// Builds the Return row. Method, type and assembly still come from CallMsg, while the
        /// exception columns and the BPContext values are read from ReturnMsg.
        /// </summary>
        public void OutputLog(LogSimpleItemForAfter logItem)
        {
            string assemblyName = GetAssemblyName(logItem.CallMsg);
            string typeName = GetTypeName(logItem.CallMsg);
            string methodName = GetMethodName(logItem.CallMsg);
            string exceptionName = GetExceptionName(logItem.ReturnMsg);
            string exceptionMessage = GetExceptionMessage(logItem.ReturnMsg);

            string entry = CreateOutputString(new LogSimpleEntry(logItem.ChainGuid, LogSimpleEntry.EntryType.Return, assemblyName, typeName,
                                                methodName, exceptionName, exceptionMessage),
                                                logItem.ReturnMsg);
            OutputLog(entry);
        }

        /// <summary>
        /// Only the two exception columns go through QuoteCsv. Method, type, assembly and context
        /// values are written unquoted.
        /// </summary>
        private static string CreateOutputString(LogSimpleEntry logEntry, IMethodMessage methodMsg)
        {
            StringBuilder entry = new StringBuilder();
            entry.AppendFormat("{0}{1}", logEntry.ChainGuid, Separator);            
            entry.AppendFormat("{0}{1}", logEntry.LogEntryType, Separator);
            entry.AppendFormat("{0}{1}", logEntry.MethodName, Separator);
            entry.AppendFormat("{0}{1}", logEntry.TypeName, Separator);
            entry.AppendFormat("{0}{1}", logEntry.AssemblyName, Separator);
            entry.AppendFormat("{0}{1}", logEntry.Date, Separator);
            entry.AppendFormat("{0}{1}", logEntry.Time, Separator);
            entry.AppendFormat("{0}{1}", logEntry.MachineName, Separator);
            entry.AppendFormat("{0}{1}", logEntry.AppDomainName, Separator);
            entry.AppendFormat("{0}{1}", logEntry.ThreadID, Separator);
            entry.AppendFormat("{0}{1}", logEntry.ThreadName, Separator);
            entry.AppendFormat("{0}{1}", logEntry.ContextID, Separator);
            SetEntryBPContextInfo(entry, methodMsg);
            entry.AppendFormat("{0}{1}", QuoteCsv(logEntry.ExceptionName), Separator);
            entry.AppendFormat("{0}{1}", QuoteCsv(logEntry.ExceptionMessage), Environment.NewLine);
            return entry.ToString();
        }

        /// <summary>
        /// Quotes a value that contains a comma, a quote, CR or LF, and doubles any inner quotes.
        /// For example, Bad "id", x becomes "Bad ""id"", x". Plain values and null are returned
        /// unchanged, and AppendFormat writes null as an empty column.
        /// </summary>
        private static string QuoteCsv(string value)
        {
            if (value != null && value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }


        /// <summary>
        /// One column is added for each header column. When the message carries no BPContext, or
        /// GetBPContextValue returns null, an empty column is written so the row keeps its width.
        /// </summary>
        private static void SetEntryBPContextInfo(StringBuilder entry, IMethodMessage methodMsg)
        {
            Type contextType = typeof(BPContext);
            PropertyInfo[] propertyList = contextType.GetProperties();

            BPContext context = LogicalCallContextAccessor.GetBPContext(methodMsg);
            foreach (var p in propertyList)
            {
                if (p.CanRead && p.GetIndexParameters().Length == 0)
                {
                    string value = context != null ? LogDetail.GetBPContextValue(p, context, methodMsg) : null;
                    entry.AppendFormat("{0}{1}", value ?? string.Empty, Separator);
                }
            }
        }


        private static string GetMethodName(IMethodCallMessage callMsg)
        {
            return callMsg.MethodName;
        }

        private static string GetTypeName(IMethodCallMessage callMsg)
        {
            // TypeName is assembly-qualified, for example "Ns.Cls, Asm, Version=...". Part 0 is
            // the type name.
            return callMsg.TypeName.Split(',')[0];
        }

        private static string GetAssemblyName(IMethodCallMessage callMsg)
        {
            // Part 1 is the assembly name and keeps its leading space. A TypeName with no comma
            // would make this index throw IndexOutOfRangeException.
            return callMsg.TypeName.Split(',')[1];
        }

        /// <summary>
        /// GetType().ToString() gives the namespace-qualified exception type. A call that returned
        /// normally yields an empty string.
        /// </summary>
        private static string GetExceptionName(IMethodReturnMessage returnMsg)
        {
            if (returnMsg.Exception != null)
            {
                return returnMsg.Exception.GetType().ToString();
            }
            return string.Empty;
        }

        private static string GetExceptionMessage(IMethodReturnMessage returnMsg)
        {
            if (returnMsg.Exception != null)
            {
                return returnMsg.Exception.Message;
            }
            return string.Empty;
        }

        /// <summary>
        /// The file is opened in append mode for each entry while the writer lock is held with no
        /// timeout. TormetoFileIOException is swallowed, so a failed log write never fails the
        /// intercepted call.
        /// </summary>
        private void OutputLog(string entry)
        {
            // Waits with no time limit. The finally block releases the lock even when the write
            // throws something other than TormetoFileIOException, which then propagates to the
            // caller.
            s_Locker.AcquireWriterLock(Timeout.Infinite);
            try
            {
                Tool.ActionWithAggregatedException(() =>
                    {
                        // The file is opened, appended to and closed for each row, so no handle
                        // stays open between writes. StreamWriter writes the UTF-8 byte order mark
                        // only when the stream starts at position zero, that is, only into an
                        // empty file.
                        using (StreamWriter sw = new StreamWriter(m_LogFilePath, true, Encoding.UTF8))
                        {
                            sw.Write(entry);
                        }
                    }
                );
            }
            catch (TormetoFileIOException)
            {
            }
            finally
            {
                s_Locker.ReleaseWriterLock();
            }
        }

        const string Separator = ",";

        private string m_LogFilePath;

        /// <summary>
        /// Static, so every LogSimple instance in the AppDomain shares one lock for the single log
        /// file.
        /// </summary>
        private static ReaderWriterLock s_Locker = new ReaderWriterLock();

        /// <summary>
        /// Holds the header column names; the order of the header comes from
        /// CreateOutputHeaderString, not from the order declared here.
        /// </summary>
        private abstract class Name
        {
            public const string ChainGuid = "ChainGUID";
            public const string EntryType = "EntryType";
            public const string Machine = "Machine";
            public const string AppDomain = "AppDomain";
            public const string ThreadID = "ThreadID";
            public const string Thread = "Thread";
            public const string ContextID = "ContextID";
            public const string Assembly = "Assembly";
            public const string Type = "Type";
            public const string MethodName = "MethodName";
            public const string Date = "Date";
            public const string Time = "Time";
            public const string Exception = "Exception";
            public const string ExceptionMessage = "ExceptionMessage";
        }
    }
}
