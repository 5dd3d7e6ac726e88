/*
 * Restores the database session state after an intercepted call by comparing the BPContext with
 * values captured before the call. Sessions opened during the call are committed or rolled back
 * and then closed, and a transaction started during the call on a surviving session is decided.
 * The previous database selections are then put back. A transaction timeout on a method marked
 * with TransactionTimeoutSupportedAttribute becomes either a TormetoSessionNotAvailableException
 * return or a BusinessResult carrying the attribute's error code.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using TORMETO.BaseFramework.Monitor;
using System.Reflection;

namespace TORMETO.BaseFramework.Aspect
{
    [DebuggerStepThrough]
    internal class SessionContextAfterProcessor
    {
        public SessionContextAfterProcessor(SessionMode sessionMode, IMethodCallMessage callMsg, int beforeSessionCount, bool beforeLatestTransaction, string beforeLatestDatabase, string beforeLatestPrevDatabase, Guid callKey)
        {
            m_SessionMode = sessionMode;
            m_CallMsg = callMsg;
            m_BeforeSessionCount = beforeSessionCount;
            m_BeforeLatestTransaction = beforeLatestTransaction;
            m_BeforeLatestDatabase = beforeLatestDatabase;
            m_BeforeLatestPrevDatabase = beforeLatestPrevDatabase;
            m_CallKey = callKey;
        }

        /// <summary>
        /// The creator sets IsRoot and StackTrace; StackTrace is passed only to the monitoring end
        /// report.
        /// </summary>
        public bool IsRoot { get; set; }

        public StackTrace StackTrace { get; set; }

        /// <summary>
        /// The message returned may be a different object from the argument, so callers must
        /// forward the result rather than the original message.
        /// </summary>
        public IMethodReturnMessage Execute(IMethodReturnMessage returnMsg)
        {
            returnMsg = ControlSessionTran_After(returnMsg);

            if (this.IsRoot)
            {
                returnMsg.LogicalCallContext.FreeNamedDataSlot(SessionSlotNames.RootCheckFlag);
            }
            // モニタリング呼び出し終了メッセージ送信
            if (DatabaseSession.MonitorEnabled && m_CallKey != Guid.Empty)
            {
                ServerCallTransmitter.MetohdEnded(m_CallMsg, m_CallKey, DateTime.Now, this.IsRoot, StackTrace);
            }

            return returnMsg;
        }

        private IMethodReturnMessage ControlSessionTran_After(IMethodReturnMessage returnMsg)
        {
            // Manual mode leaves session and transaction handling to the method itself, and
            // timeout conversion is skipped as well.
            if (m_SessionMode == SessionMode.Manual)
            {
                return returnMsg;
            }

            BPContext context = LogicalCallContextAccessor.GetBPContext(returnMsg);
            if (context == null)
            {
                return returnMsg;
            }
            // Converts a transaction timeout for methods marked TransactionTimeoutSupported.
            // Exception mode replaces the return with TormetoSessionNotAvailableException.
            // Otherwise, a BusinessResult-returning method gets a fresh result carrying ErrorCode
            // and ErrorMessage, with its out arguments kept.
            var attr = m_CallMsg.MethodBase.GetCustomAttribute<TransactionTimeoutSupportedAttribute>();
            // Conversion happens only when the method carries the attribute and its exception is
            // recognised as a transaction timeout.
            if (attr != null && returnMsg.Exception.IsThrownByTransactionTimeout())
            {
                MethodInfo mi = returnMsg.MethodBase as MethodInfo;
                if (mi != null)
                {
                    if (attr.ConvertMode == TransactionTimeoutConvertMode.Exception)
                    {
                        try
                        {
                            DatabaseSession.ThrowNotAvailableException(attr.ErrorMessage, returnMsg.Exception);
                        }
                        catch (TormetoSessionNotAvailableException ex)
                        {
                            // The thrown exception is wrapped in a ReturnMessage so it reaches the
                            // caller as the call's exception instead of being thrown from the
                            // sink.
                            returnMsg = new ReturnMessage(ex, m_CallMsg);
                        }
                    }
                    else if (mi.ReturnType.IsSubclassOf(typeof(BusinessResult))
                        || mi.ReturnType == typeof(BusinessResult))
                    {
                        // Activator.CreateInstance needs a public parameterless constructor on the
                        // return type. The original result's values are discarded, while the out
                        // arguments and the call context are kept.
                        BusinessResult businessResult = Activator.CreateInstance(mi.ReturnType) as BusinessResult;
                        businessResult.ErrorCode = attr.ErrorCode;
                        businessResult.ErrorMessage = attr.ErrorMessage;
                        businessResult.ErrorCodeInfo.IsTransactionTimeouted = true;
                        returnMsg = new ReturnMessage(
                                    businessResult,
                                    returnMsg.OutArgs,
                                    returnMsg.OutArgCount,
                                    returnMsg.LogicalCallContext,
                                    m_CallMsg);
                    }
                }
            }
            // The loop ends only when SessionCount falls back to the captured count, so each pass
            // relies on CloseSession to lower it. Example: captured 1, now 3, gives two passes. If
            // a commit in the first pass is replaced by a not-available exception, returnMsg then
            // carries an exception, so the next pass rolls back.
            int currSessionCount = context.SessionCount;
            while (m_BeforeSessionCount < currSessionCount)
            {
                if (context.IsInTransaction)
                {
                    try
                    {
                        DecideTransaction(m_CallMsg, returnMsg, context);
                    }
                    catch (TormetoSessionNotAvailableException ex)
                    {
                        returnMsg = new ReturnMessage(ex, m_CallMsg);
                    }
                }

                if (context.IsInConnection)
                {
                    context.CloseSession();
                }

                currSessionCount = context.SessionCount;
            }
            
            // No sessions remain, so there is no outer state left to restore.
            if (currSessionCount == 0)
            {
                return returnMsg;
            }
            
            bool isNowTransaction = context.IsInTransaction;
            // A transaction begun during the call on a session that existed before is decided
            // here. A transaction that was already open before the call is left to whichever code
            // opened it.
            if (!m_BeforeLatestTransaction)
            {
                if (isNowTransaction)
                {
                    try
                    {
                        DecideTransaction(m_CallMsg, returnMsg, context);
                    }
                    catch (TormetoSessionNotAvailableException ex)
                    {
                        returnMsg = new ReturnMessage(ex, m_CallMsg);
                    }
                }
            }

            // Puts back the database selection and PrevisousDatabase values captured before the
            // call.
            if (context.DatabaseName != m_BeforeLatestDatabase)
            {
                context.ChangeDatabase(m_BeforeLatestDatabase);
            }

            if (context.Session.PrevisousDatabase != m_BeforeLatestPrevDatabase)
            {
                context.Session.PrevisousDatabase = m_BeforeLatestPrevDatabase;
            }
            return returnMsg;
        }

        /// <summary>
        /// Commits only on success, using the same rule as operation logging; every other outcome
        /// rolls back. A commit timeout either throws TormetoSessionNotAvailableException, which
        /// the caller catches, or writes the attribute's code and message into the returned
        /// BusinessResult. Without the attribute, or when there is no BusinessResult, the timeout
        /// is swallowed. Rollback timeouts are always swallowed, and non-timeout exceptions
        /// propagate.
        /// </summary>
        private static void DecideTransaction(IMethodCallMessage callMsg, IMethodReturnMessage returnMsg, BPContext context)
        {
            bool isRollback = true;
            BusinessResult br = returnMsg.ReturnValue as BusinessResult;
            if (br != null)
            {
                if (returnMsg.Exception == null && br.Status == BusinessStatus.Success)
                {
                    isRollback = false;
                }
            }
            else if (returnMsg.Exception == null)
            {
                isRollback = false;
            }

            if (!isRollback)
            {
                try
                {
                    context.CommitTransaction();
                }
                catch (Exception ex) when (ex.IsThrownByTransactionTimeout())
                {
                    var attr = callMsg.MethodBase.GetCustomAttribute<TransactionTimeoutSupportedAttribute>();
                    if (attr != null && attr.ConvertMode == TransactionTimeoutConvertMode.Exception)
                    {
                        DatabaseSession.ThrowNotAvailableException(attr.ErrorMessage, ex);
                    }
                    else if (attr != null && br != null)
                    {
                        br.ErrorCode = attr.ErrorCode;
                        br.ErrorMessage = attr.ErrorMessage;
                    }
                }
            }
            else
            {
                try
                {
                    context.RollbackTransaction();
                }
                catch(Exception ex) when (ex.IsThrownByTransactionTimeout())
                {
                    // no operation
                }
                
            }
        }

        private readonly SessionMode m_SessionMode;
        private readonly IMethodCallMessage m_CallMsg;
        /// <summary>
        /// These fields hold values captured before the call, which ControlSessionTran_After
        /// compares against the context after the call.
        /// </summary>
        private readonly int m_BeforeSessionCount;
        private readonly bool m_BeforeLatestTransaction;
        private readonly string m_BeforeLatestDatabase;
        private readonly string m_BeforeLatestPrevDatabase;
        private readonly Guid m_CallKey;
    }
}
