/*
 * Buffers timestamped, tab-separated log lines in memory and appends them to a per-process UTF-8
 * file. Error entries are flushed at once, Info and Debug entries only once the buffer holds 500
 * lines, and the finalizer writes whatever remains. The shared instance reads the app id and log
 * level from configuration and names the file after its creation time, process id and, under a
 * terminal server, the session id. Flush takes a static semaphore before the buffer lock, writes a
 * header block into an empty or missing file, then appends and clears the buffered lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    [DebuggerDisplay("{LogFileName}")]
    internal class EInvoiceLogger
    {
        private static EInvoiceLogger s_Instance;
        /// <summary>
        /// Buffer size at which Info and Debug trigger a flush; Error entries do not wait for it.
        /// </summary>
        private const int MaxBufferCount = 500;
        /// <summary>
        /// Matches the leading whitespace of every line, so stack trace lines can be re-indented
        /// with the current nesting padding.
        /// </summary>
        private static readonly Regex s_rxHaed = new Regex("^\\s*", RegexOptions.Multiline | RegexOptions.Compiled);
        private readonly List<string> m_Logs = new List<string>();
        // 排他処理用
        private static readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Creates the log file's folder up front so that later appends only need the file itself.
        /// </summary>
        public EInvoiceLogger(LogLevel level, string logFileName)
        {
            if (string.IsNullOrEmpty(logFileName))
            {
                throw new ArgumentNullException("logFileName");
            }

            Level = level;
            LogFileName = logFileName;
            Directory.CreateDirectory(Path.GetDirectoryName(LogFileName));
        }

        /// <summary>
        /// Writes out any entries still buffered when the instance is collected.
        /// </summary>
        ~EInvoiceLogger()
        {
            Flush();
        }

        /// <summary>
        /// Builds the instance only on the first call; later calls return it with the level and
        /// file name fixed at that time.
        /// </summary>
        public static EInvoiceLogger GetInstance()
        {
            if (s_Instance == null)
            {
                var appId = string.Empty;
                using (var config = ApplicationConfigReader.FromServer(false))
                {
                    appId = config.AppId;
                }

                var level = LogLevel.Error;
                using (var comProfile = ProfileSettings.CreateCustomCommonProfile(appId))
                {
                    // Falls back to Error when the profile gives no usable value.
                    level = (LogLevel)comProfile.Sections["EInvoice"].Entries["LogLevel"].GetEnum(LogLevel.Error);
                }

                var folder = Path.Combine(Tool.GetCustomAppDataPath(appId, Environment.SpecialFolder.CommonApplicationData), "@@EInvoiceEventLogs");
                var pid = Process.GetCurrentProcess();
                // For process 4120 in terminal session 2 the name is the timestamp followed by
                // "_pid4120_session2.log"; outside a terminal session the session part is empty.
                var logName = string.Format(
                    "{0}_pid{1}{2}.log",
                    DateTime.Now.ToString("yyyyMMdd_HHmmss", DateTimeFormatInfo.InvariantInfo),
                    pid.Id,
                    SystemInformation.TerminalServerSession ? string.Format("_session{0}", pid.SessionId) : string.Empty);
                s_Instance = new EInvoiceLogger(level, Path.Combine(folder, logName));
            }

            return s_Instance;
        }

        public LogLevel Level
        {
            get;
            private set;
        }

        public string LogFileName
        {
            get;
            private set;
        }

        public void Error(string value)
        {
            // Entries are written only when the configured level is Error or a more verbose level.
            if (Level < LogLevel.Error)
            {
                return;
            }

            lock (m_Logs)
            {
                m_Logs.Add(string.Format("{0:HH:mm:ss.fff}\tError\t{1}", DateTime.Now, value));
            }

            Flush();
        }

        /// <summary>
        /// Walks the exception and all of its inner exceptions, writing each as one indented block,
        /// and stores the whole text as one buffered entry.
        /// </summary>
        public void Error(Exception ex, string value = "")
        {
            if (ex == null)
            {
                throw new ArgumentNullException("ex");
            }

            if (Level < LogLevel.Error)
            {
                return;
            }

            var strExp = new StringBuilder();
            var i = 0;
            while (ex != null)
            {
                // The outermost exception has no padding; each inner one is prefixed "    in " and
                // its details are indented by four spaces.
                var sPad = i > 0 ? "    " : string.Empty;
                strExp.AppendLine(string.Format(
                    "{0}[{1}] {2}",
                    i > 0 ? sPad + "in " : "",
                    ex.GetType(),
                    ex.Message));

                var webExp = ex as WebException;
                if (webExp != null)
                {
                    // The cast through int? turns the status into its number, so NotFound is
                    // written as "404"; without an HTTP response the text "(no response)" is used.
                    var statusCode = ((int?)(webExp.Response as HttpWebResponse)?.StatusCode)?.ToString() ?? "(no response)";
                    strExp.AppendLine($"{sPad}WebResponse.Status = {webExp.Status}");
                    strExp.AppendLine(sPad + "HttpStatusCode = " + statusCode);
                }
                else
                {
                    var socketExp = ex as SocketException;
                    if (socketExp != null)
                    {
                        strExp.AppendLine($"{sPad}SocketErrorCode = {socketExp.SocketErrorCode}");
                    }
                }

                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    strExp.AppendLine(sPad + "StackTrace =");
                    // The trace is trimmed first, so its first line also gets exactly the padding
                    // and no stray spaces.
                    strExp.AppendLine(s_rxHaed.Replace(ex.StackTrace.Trim(), sPad));
                }

                strExp.AppendLine();

                ex = ex.InnerException;
                ++i;
            }

            lock (m_Logs)
            {
                // The caller's message is trimmed and put as the first line, above the exception
                // chain.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    strExp.Insert(0, value.Trim() + Environment.NewLine);
                }

                m_Logs.Add(string.Format("{0:HH:mm:ss.fff}\tError\t{1}", DateTime.Now, strExp.ToString()));
            }

            Flush();
        }

        /// <summary>
        /// When force is true the entry is buffered even if the level is below Info.
        /// </summary>
        public void Info(string value, bool force = false)
        {
            if ((Level < LogLevel.Info) && !force)
            {
                return;
            }

            var needFlush = false;
            lock (m_Logs)
            {
                m_Logs.Add(string.Format("{0:HH:mm:ss.fff}\tInfo\t{1}", DateTime.Now, value ?? string.Empty));

                // Flush is called after this thread releases the m_Logs lock, so it never waits
                // on the semaphore while holding the buffer lock.
                needFlush = MaxBufferCount <= m_Logs.Count;
            }

            if (needFlush)
            {
                Flush();
            }
        }

        public void Debug(string value = null)
        {
            if (Level < LogLevel.Debug)
            {
                return;
            }

            // Without a value, the name of the calling method is logged.
            if (value == null)
            {
                // Skipping one frame yields the method that called Debug rather than Debug itself.
                var frame = new StackTrace(1, false).GetFrame(0);
                var method = frame.GetMethod();

                string className = string.Empty;
                string methodName = string.Empty;

                // For a nested type named like "App.Worker+<RunAsync>d__5" this yields class
                // "Worker" and method "RunAsync"; other types fall back to the declaring type's
                // and method's plain names.
                Match match = Regex.Match(method.DeclaringType.FullName, @"^(?<namespace>.*?)\.(?<class>[^\.]+)\+<(?<method>.*?)>", RegexOptions.Compiled);
                if (match.Success)
                {
                    className = match.Groups["class"].Value;
                    methodName = match.Groups["method"].Value;
                }
                else
                {
                    className = method.DeclaringType.Name;
                    methodName = method.Name;
                }

                value = className + "." + methodName;
            }

            var needFlush = false;
            lock (m_Logs)
            {
                m_Logs.Add(string.Format("{0:HH:mm:ss.fff}\tDebug\t{1}", DateTime.Now, value));

                needFlush = MaxBufferCount <= m_Logs.Count;
            }

            if (needFlush)
            {
                Flush();
            }
        }

        // 出力はファイルパス単位で排他することにする
        // EInvoice.dllが複数のパスから起動された場合、EInvoice.dllごとにインスタンスを生成しそれで出力作業するため排他が必要
        private void Flush()
        {
            // The semaphore is static, so flushes from every instance in the process run one after
            // another; -1 waits with no time limit.
            _semaphore.Wait(-1);
            try
            {
                // With nothing buffered there is nothing to write; the finally block still
                // releases the semaphore.
                if (!m_Logs.Any()) return;

                var builder = new StringBuilder();
                // The header is written only into a file that is missing or zero bytes long, so it
                // appears once at the top.
                if (GetFileSize(LogFileName) == 0)
                {
                    var pid = Process.GetCurrentProcess();
                    var assembly = Assembly.GetExecutingAssembly();
                    var version = VersionSettings.FromFile();

                    builder.AppendLine("EInvoice Log");
                    builder.AppendLine();
                    builder.AppendLine("イメージパス: " + pid.MainModule.FileName);
                    builder.AppendLine("作業ディレクトリ: " + Directory.GetCurrentDirectory());
                    builder.AppendLine(
                        "バージョン: " +
                        version.PublicVersion + "-" + version.PublicRevision +
                        " (Build." + version.PublicBuild + " Patch." + version.FormattedUpdatePatch + ")");
                    builder.AppendLine(string.Format("プロセスID: {0}", pid.Id));
                    builder.AppendLine(string.Format("プロセス開始日時: {0:yyyy/MM/dd HH:mm:ss}", pid.StartTime));
                    builder.AppendLine(
                        "コンソールセッション: " +
                        (SystemInformation.TerminalServerSession ? string.Format("ターミナル サービス セッション (セッションID:{0} )", pid.SessionId) : "標準 (非ターミナル サービス) セッション"));
                    // Separates the header from the entries with a line of 60 dashes between blank
                    // lines.
                    builder.AppendLine("\n" + new string('-', 60) + "\n");
                }

                // The buffer is copied and cleared under its own lock, so entries added during the
                // file write go into the next flush.
                lock (m_Logs)
                {
                    foreach (var log in m_Logs)
                    {
                        builder.AppendLine(log);
                    }

                    m_Logs.Clear();
                }

                // Appending keeps entries from earlier flushes in the same file.
                File.AppendAllText(LogFileName, builder.ToString(), Encoding.UTF8);
            }
            catch (Exception)
            {
                // エラーは握りつぶす
                return;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Returns 0 for a missing file, which Flush treats like an empty one.
        /// </summary>
        private static long GetFileSize(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return 0;
            }

            using (var fs = File.OpenRead(fileName))
            {
                return fs.Length;
            }
        }
    }
}
