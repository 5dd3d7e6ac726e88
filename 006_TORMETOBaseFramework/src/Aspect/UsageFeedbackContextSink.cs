/*
 * Message sink that records a usage-feedback entry for each intercepted call. SyncProcessMessage
 * times the call, passes it on, classifies the outcome and sends start time, duration, caller and
 * program details to UsageFeedbackEventSource. When the call failed, it adds an error event
 * carrying the exception text. Calls sharing a logical call context share one ID and a running
 * index. Before logging, GetSystemAreaIdentityIfNeed fills
 * UsageFeedbackEnvironment.SystemAreaIdentity once, and a per-thread flag keeps its own nested
 * business call from being logged.
 */
using System;

using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Text.RegularExpressions;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>メッセージをインターセプトし利用者反響記録情報を制御するためのメッセージシンク。</summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class UsageFeedbackContextSink : IMessageSink
    {
        /// <summary>
        /// Takes everything before the first comma, turning an assembly-qualified name such as
        /// 'A.B.Type, AsmName' into 'A.B.Type'.
        /// </summary>
        private static readonly Regex s_rxTypeName = new(@"^[^,]+", RegexOptions.Compiled);

        /// <summary>コンストラクタ。
        /// <para>引数が指定されたオブジェクトを初期化します。</para>
        /// </summary>
        /// <param name="nextSink">インターセプトするメッセージを含んでいる次につなげる要素。</param>
        public UsageFeedbackContextSink(IMessageSink nextSink)
        {
            if (nextSink is null)
            {
                throw new ArgumentNullException(nameof(nextSink));
            }

            NextSink = nextSink;
        }

        /// <summary>次につなげるメッセージシンクを取得します。</summary>
        public IMessageSink NextSink { get; }

        /// <summary>メッセージをインターセプトし必要な制御を行います。</summary>
        /// <param name="msg">呼び出されたメソッドのコンテキストが含まれているインターセプトメッセージ。</param>
        /// <returns>傍受されたメソッドが返したものが含まれたリターンメッセージ。</returns>
        public IMessage SyncProcessMessage(IMessage msg)
        {
            var callMsg = (IMethodCallMessage)msg;
            var startDateTime = DateTime.Now;
            // Construction calls are forwarded without logging; the earlier cast still succeeds
            // because construction messages are method call messages.
            if (msg is IConstructionCallMessage)
            {
                return this.NextSink.SyncProcessMessage(msg) as IMethodReturnMessage;
            }
            // The array holds the ID and the next index. The first call finds no entry, creates a
            // fresh ID with index 1 and stores it. A call that finds the array takes the stored
            // index and writes index + 1 back, so the root reads 1 and leaves 2 for the next call.
            var ufData = callMsg.LogicalCallContext.GetData("UsageFeedback") as object[];
            var isRoot = ufData is null;
            ufData ??= new object[] { Guid.NewGuid().ToString("N") ?? "", 1 };
            if (isRoot)
            {
                callMsg.LogicalCallContext.SetData("UsageFeedback", ufData);
            }
            var id = (string)ufData[0];
            var index = (int)ufData[1];
            ufData[1] = index + 1;
            var returnMsg = this.NextSink.SyncProcessMessage(msg) as IMethodReturnMessage;
            // Elapsed milliseconds since startDateTime, truncated to int; this excludes the
            // identity lookup and the logging that follow.
            var elapsedTime = (int)(DateTime.Now - startDateTime).TotalMilliseconds;
            GetSystemAreaIdentityIfNeed();

            // Generated for every call, but sent in both events only when the reply carries an
            // exception.
            var errorId = Guid.NewGuid().ToString();
            string result = string.Empty;
            // An exception gives 'exception'. Otherwise a BusinessResult return maps to success or
            // failure by its status, and any other return value leaves the text empty.
            if (returnMsg!.Exception is not null)
            {
                result = "exception";
            }
            else if (returnMsg.ReturnValue is BusinessResult businessResult)
            {
                result = businessResult.Status == BusinessStatus.Success ? "success" : "failure";
            }

            // The flag is true only while GetSystemAreaIdentityIfNeed is running on this thread,
            // so the nested call that method makes is not logged.
            if (m_GetSystemAreaIdentityIfNeedCalling == false)
            {
                var p = System.Diagnostics.Process.GetCurrentProcess();
                // A null session or caller ID is parsed as an empty string, and programId is empty
                // when the parsed settings have no ProgramId key.
                var callerId = CallerIdSettings.Parse(LogicalCallContextAccessor.GetBPContext(returnMsg).Session?.CallerId ?? string.Empty);
                var programId = callerId.ContainsKey("ProgramId") ? callerId["ProgramId"] : string.Empty;

                UsageFeedbackEventSource.Log.Invoke(
                    startDateTime,
                    elapsedTime,
                    UsageFeedbackEnvironment.AppId,
                    UsageFeedbackEnvironment.AppAlias,
                    UsageFeedbackEnvironment.ProgramVersion,
                    UsageFeedbackEnvironment.SystemAreaIdentity,
                    p.ProcessName,
                    p.Id,
                    id,
                    index,
                    s_rxTypeName.Match(callMsg.TypeName).Value,
                    callMsg.MethodName,
                    result,
                    returnMsg.Exception is not null ? errorId : string.Empty,
                    string.Empty,
                    programId,
                    UsageFeedbackEnvironment.SerialNo,
                    UsageFeedbackEnvironment.PurchaseType);
                if (returnMsg.Exception is not null)
                {
                    // The exception report is written through a StreamWriter into memory and
                    // flushed so all text reaches the stream. It is then decoded with the writer's
                    // own encoding and trimmed.
                    using var ms = new System.IO.MemoryStream();
                    using var sw = new System.IO.StreamWriter(ms);
                    ErrorReport.WriteException(sw, returnMsg.Exception);
                    sw.Flush();
                    var errorText = sw.Encoding.GetString(ms.ToArray());
                    UsageFeedbackEventSource.Log.Error(
                        DateTime.Now,
                        UsageFeedbackEnvironment.AppId,
                        UsageFeedbackEnvironment.AppAlias,
                        UsageFeedbackEnvironment.ProgramVersion,
                        UsageFeedbackEnvironment.SystemAreaIdentity,
                        "bc",
                        p.ProcessName,
                        p.Id,
                        errorId,
                        errorText.Trim(),
                        string.Empty,
                        programId,
                        UsageFeedbackEnvironment.SerialNo,
                        UsageFeedbackEnvironment.PurchaseType);
                }
                // Releases the Process object taken for the process name and ID.
                p.Dispose();
            }

            // Only the call that created the entry clears it, so the next top-level call starts
            // with a new ID.
            if (isRoot)
            {
                callMsg.LogicalCallContext.SetData("UsageFeedback", null);
            }

            return returnMsg;
        }

        /// <summary>非同期でのメッセージ処理はサポートしていません。</summary>
        /// <param name="msg">呼び出されたメソッドのコンテキストが含まれているインターセプトメッセージ。</param>
        /// <param name="replySink">処理後、結果を受け取る返信用の次の要素。</param>
        /// <returns>この呼び出しに対して返送される事が出来る IMessageCtrl。</returns>
        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            throw new NotSupportedException();
        }

        /// <summary>システム領域識別子取得中の自己参照型リモートメソッド呼び出しを防ぐためのフラグ。</summary>
        [ThreadStatic]
        private static bool m_GetSystemAreaIdentityIfNeedCalling = false;
        /// <summary>
        /// Serialises the identity lookup across threads; the ThreadStatic flag above only guards
        /// against re-entry on the same thread.
        /// </summary>
        private static readonly object s_systemAreaIdentityLock = new();
        public static void GetSystemAreaIdentityIfNeed()
        {
            // If the identity is already known, nothing needs doing and the lock is not taken.
            if (!string.IsNullOrEmpty(UsageFeedbackEnvironment.SystemAreaIdentity))
            {
                return;
            }
            // Re-entered from the nested business call on this same thread; returning here avoids
            // starting the lookup again.
            if (m_GetSystemAreaIdentityIfNeedCalling)
            {
                return;
            }
            var lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(s_systemAreaIdentityLock, ref lockTaken);
                // Checked again under the lock, because another thread may have set the identity
                // while this one waited.
                if (!string.IsNullOrEmpty(UsageFeedbackEnvironment.SystemAreaIdentity)) return;
                m_GetSystemAreaIdentityIfNeedCalling = true;
                var target = new BusinessComponent.BCCommonSystem();

                var result = target.GetSystemAreaIdentity_Internal();
                // A non-success result leaves the identity empty, so a later call tries again.
                if (result.Status != BusinessStatus.Success) return;

                // The business value is converted to bytes, hashed with SHA-1 and Base64-encoded
                // with the padding removed. The 20 hash bytes give 28 characters, and dropping the
                // single trailing '=' leaves 27.
                UsageFeedbackEnvironment.SystemAreaIdentity = Convert.ToBase64String(System.Security.Cryptography.SHA1.Create().ComputeHash(Tool.StringToByteArray(result.BusinessValue))).TrimEnd('=');
            }
            catch(BaseFramework.TormetoBCException)
            {
                // ライセンスファイルがない  
            }
            finally
            {
                // The flag is cleared and the lock released whatever happened, including early
                // returns; Exit runs only if Enter actually took the lock.
                m_GetSystemAreaIdentityIfNeedCalling = false;
                if (lockTaken) System.Threading.Monitor.Exit(s_systemAreaIdentityLock);
            }
        }
    }
}
