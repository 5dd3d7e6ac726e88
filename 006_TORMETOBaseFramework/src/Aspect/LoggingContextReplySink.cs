/*
 * Reply sink for asynchronous calls. When the reply arrives, it runs the
 * LoggingContextAfterProcessor that LoggingContextSink left in the logical call context, clears
 * that slot and passes the reply on.
 */
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>
    /// Logging処理を実行するクラスです。
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class LoggingContextReplySink : IMessageSink
    {
        private IMessageSink m_NextReplySink;

        /// <summary>
        /// 引数から、Loggingのインスタンスを初期化します。
        /// </summary>
        /// <param name="nextReplySink">後続のシンク</param>
        public LoggingContextReplySink(IMessageSink nextReplySink)
        {
            m_NextReplySink = nextReplySink;
        }

        #region IMessageSink メンバ

        /// <summary>
        /// 呼出しメッセージの引数情報から、ログ情報の作成に必要な情報を作成します。
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>引数情報の入ったメッセージ</returns>
        public IMessage SyncProcessMessage(IMessage msg)
        {
            IMethodReturnMessage returnMsg = (IMethodReturnMessage)msg;

            // The slot is empty when logging is off, because LoggingContextSink still wraps the
            // reply sink but stores nothing there. The lookup then yields null and logging is
            // skipped.
            LoggingContextAfterProcessor contextAfter = (LoggingContextAfterProcessor)
                returnMsg.LogicalCallContext.GetData(LoggingSlotNames.LoggingContextAfterProcessor);

            // ログ出力対象かどうか
            if (contextAfter != null)
            {
                contextAfter.Execute(returnMsg);
            }
            // The slot is freed even when it was empty, so the processor never travels further
            // with the reply.
            returnMsg.LogicalCallContext.FreeNamedDataSlot(LoggingSlotNames.LoggingContextAfterProcessor);

            return m_NextReplySink.SyncProcessMessage(msg);
        }

        /// <summary>
        /// 後続のシンクを返します。
        /// </summary>
        public IMessageSink NextSink
        {
            get { return m_NextReplySink; }
        }

        /// <summary>
        /// AsyncProcessMessageはログ出力では使用しないため、未実装となります。
        /// </summary>
        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            return null;
        }

        #endregion
    }
}
