/*
 * Runs after an intercepted call to decide whether to write an operation log record and to clean
 * up the shared call-context state. OperationLogContextSink builds it with the call message,
 * target type and entity name, and sets LogOutput and ClearRootMark. Execute then receives the
 * return message, either directly or through OperationLogContextReplySink for asynchronous calls.
 * The record goes to DatabaseOpLog, using the method's OperationLogEntryAttribute and the
 * BPContext found on the return message.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.Aspect
{
    [DebuggerStepThrough]
    internal class OperationLogContextAfterProcessor
    {
        public OperationLogContextAfterProcessor(IMethodCallMessage callMsg, Type targetType, string entityName)
        {
            m_CallMsg = callMsg;
            m_TargetType = targetType;
            m_EntityName = entityName;
        }

        /// <summary>
        /// 操作ログを出力するかどうかのフラグ
        /// </summary>
        public bool LogOutput { get; set; }

        /// <summary>
        /// 処理終了後、ルートメソッドのマークを外すかどうかのフラグ
        /// </summary>
        public bool ClearRootMark { get; set; }

        /// <summary>
        /// Checks run in this order: a failed call, a call the sink didn't select, and an
        /// unavailable database each skip logging quietly. Only after those checks is a missing
        /// BPContext treated as an error. The finally block runs on every path, including the early
        /// returns, so the root flag and the summary cache are cleared even when nothing is logged.
        /// </summary>
        public void Execute(IMethodReturnMessage returnMsg)
        {
            try
            {
                if (!IsEntryOK(returnMsg))
                {
                    return;
                }

                if (!LogOutput)
                {
                    return;
                }

                if (DatabaseSession.Unavailable)
                {
                    return;
                }

                // The sink sets LogOutput only when it found an attribute, so attr is non-null
                // whenever execution reaches this point.
                OperationLogEntryAttribute attr = OperationLogContextSink.GetOperationLogEntryAttribute(m_TargetType, m_CallMsg);
                BPContext context = LogicalCallContextAccessor.GetBPContext(returnMsg);
                var entityName = m_EntityName;

                if (context == null)
                {
                    throw new TormetoContextException("BPContextオブジェクトが設定されていません。" + Environment.NewLine +
                        "サーバーオブジェクトのメソッド呼び出す前に、CallContextAccessor.SetBPContextを呼び出しておく必要があります。");
                }
                // A non-empty EntityName on the attribute overrides the name given to the context
                // property.
                if (!string.IsNullOrEmpty(attr.EntityName))
                {
                    entityName = attr.EntityName;
                }
                // SystemOpLogDataArea takes precedence over LogOnDataArea. The chosen area is
                // passed as tradeDataArea only when it isn't a system area name; otherwise null is
                // passed.
                if (attr.SystemArea)
                {
                    string dataArea = null;
                    string tradeDataArea = null;
                    if (!string.IsNullOrEmpty(context.SystemOpLogDataArea))
                    {
                        dataArea = context.SystemOpLogDataArea;
                    }
                    else
                    {
                        dataArea = context.LogOnDataArea;
                    }
                    if (!BECommonDataArea.IsSystemAreaName(dataArea)) tradeDataArea = dataArea;
                    DatabaseOpLog.Instance.EntryForSystem(context, attr.SummaryFormat, OperationLogLevel.Normal, attr.Type, entityName, tradeDataArea);
                }
                else
                {
                    DatabaseOpLog.Instance.Entry(context, attr.SummaryFormat, OperationLogLevel.Normal, attr.Type, entityName);
                }
            }
            catch (DbException e)
            {
                // Constraint violations from the log write are rethrown as the framework's
                // constraint exception. Any other DbException is rethrown unchanged.
                if (DatabaseFactory.IsConstraintException(e))
                {
                    throw DatabaseFactory.CreateConstraintException(e);
                }
                throw;
            }
            finally
            {
                if (ClearRootMark)
                {
                    // Frees the root flag so the next top-level call in this logical call context
                    // can become the root again.
                    returnMsg.LogicalCallContext.FreeNamedDataSlot(OperationLogSlotNames.RootCheckFlag);
                }
                // POPのサマリーのキャッシュをクリアする
                BPContext context1 = LogicalCallContextAccessor.GetBPContext(returnMsg);
                if (context1 != null) context1.ClearOpLogSummarySet();
            }
        }

        /// <summary>
        /// A call is successful when it threw nothing and, if it returned a BusinessResult, that
        /// result's Status is Success. For example, a BusinessResult with any other status blocks
        /// logging even without an exception. Any other return value, including none, needs only
        /// the absence of an exception.
        /// </summary>
        private static bool IsEntryOK(IMethodReturnMessage returnMsg)
        {
            bool isEntryOK = false;
            BusinessResult br = returnMsg.ReturnValue as BusinessResult;
            if (br != null)
            {
                if (returnMsg.Exception == null && br.Status == BusinessStatus.Success)
                {
                    isEntryOK = true;
                }
            }
            else
            {
                if (returnMsg.Exception == null)
                {
                    isEntryOK = true;
                }
            }

            return isEntryOK;
        }

        private readonly IMethodCallMessage m_CallMsg;
        private string m_EntityName;
        private readonly Type m_TargetType;
    }
}
