/*
 * Records each call passing through a server context in the simple and detail logs, using the
 * paths DatabaseSession supplies when the sink is created. Before forwarding a call, BeforeProcess
 * decides whether it is the root of a chain, creates or reuses the chain GUID, writes the simple
 * before-log, and prepares a LogDetailItem with a fresh child list in the call context. The
 * resulting LoggingContextAfterProcessor runs directly on the result of a synchronous call; for an
 * asynchronous call it is stored in the call context for LoggingContextReplySink to run.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using System.Collections;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>
    /// ログ出力の注入を行うコンテキストシンクです。
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class LoggingContextSink : IMessageSink
    {
        private IMessageSink m_NextSink;
        private string m_LogSimplePath;		// 簡易ログのパス
        private string m_LogDetailPath;		// 詳細ログのパス
        private bool m_LogOut;				// ログ出力フラグ

        /// <summary>
        /// 簡易ログ、詳細ログの出力パスから、LoggingContextSinkのインスタンスを初期化します。
        /// </summary>
        /// <param name="nextSink">後続のシンク</param>
        public LoggingContextSink(IMessageSink nextSink)
        {
            m_NextSink = nextSink;
            m_LogSimplePath = DatabaseSession.SimpleLogPath;
            m_LogDetailPath = DatabaseSession.DetailLogPath;
            // Logging is on when either path is non-empty; with both empty the sink only passes
            // calls through. BeforeProcess reads Length on both paths, so neither may be null once
            // logging is on.
            if (!String.IsNullOrEmpty(m_LogSimplePath) || !String.IsNullOrEmpty(m_LogDetailPath))
            {
                m_LogOut = true;
            }
        }

        #region IMessageSink メンバ

        /// <summary>
        /// 同期呼び出しのメッセージ送出																												
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>メッセージ</returns>
        public IMessage SyncProcessMessage(IMessage msg)
        {
            if (!m_LogOut)
            {
                return m_NextSink.SyncProcessMessage(msg);
            }

            IMethodCallMessage callMsg = (IMethodCallMessage)msg;
            LoggingContextAfterProcessor contextAfter = BeforeProcess(callMsg);

            // BeforeProcess must run first, so that nested calls made while forwarding find the
            // root flag, the chain GUID and this call's child list in the call context.
            IMethodReturnMessage returnMsg = (IMethodReturnMessage)m_NextSink.SyncProcessMessage(msg);

            contextAfter.Execute(returnMsg);
            return returnMsg;
        }

        /// <summary>
        /// シンクのチェーン内にあるシンクね次の 
        /// System.Runtime.Remoting.Messaging.IMessageSink を返します。																				
        /// </summary>
        /// <returns>System.Runtime.Remoting.Messaging.IMessageSink を返します。</returns>
        public IMessageSink NextSink
        {
            get { return m_NextSink; }
        }

        /// <summary>
        /// 非同期呼び出しのメッセージ送出	
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>メッセージ制御</returns>
        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            if (!m_LogOut)
            {
                return m_NextSink.AsyncProcessMessage(msg, new LoggingContextReplySink(replySink));
            }
            IMethodCallMessage callMsg = (IMethodCallMessage)msg;
            LoggingContextAfterProcessor contextAfter = BeforeProcess(callMsg);
            callMsg.LogicalCallContext.SetData(LoggingSlotNames.LoggingContextAfterProcessor, contextAfter);

            return m_NextSink.AsyncProcessMessage(msg, new LoggingContextReplySink(replySink));
        }
        #endregion

        #region 実行前の処理

        /// <summary>
        /// 実行前の処理
        /// </summary>
        /// <param name="callMsg">呼出しに対するメソッド属性情報</param>
        /// <returns>ログ記録用のパラメータセットされた変数</returns>
        private LoggingContextAfterProcessor BeforeProcess(IMethodCallMessage callMsg)
        {
            // 本箇所で発生するメッセージは、すべてのコンポーネントの中継となるため、
            // 呼出しの連鎖を追跡する事ができ、その流れをログの中に残しておくことで後から呼出しの成果を参照することができる。
            string chainGuid = string.Empty;
            bool root = false;

            // The first call in a logical call context finds no flag, becomes root and starts a
            // new chain; each nested call reuses the GUID stored in the ChainGuid slot. The root's
            // LoggingContextAfterProcessor frees these slots when it finishes.
            if (callMsg.LogicalCallContext.GetData(LoggingSlotNames.RootCheckFlag) == null)
            {
                root = true;
                callMsg.LogicalCallContext.SetData(LoggingSlotNames.RootCheckFlag, root);
                chainGuid = Guid.NewGuid().ToString();

                // ログフラグが立っていないなら、呼出元なので、チェーンGuidを作成する
                callMsg.LogicalCallContext.SetData(LoggingSlotNames.ChainGuid, chainGuid);
            }
            else
            {
                // ログフラグが立っているなら、既存のチェーンを利用する
                chainGuid = (string)callMsg.LogicalCallContext.GetData(LoggingSlotNames.ChainGuid);
            }

            // 簡易ログ出力
            if (m_LogSimplePath.Length != 0)
            {
                OutputSimpleLog_Before(callMsg, chainGuid);
            }

            // 詳細ログ出力
            if (m_LogDetailPath.Length != 0)
            {
                // ログに出力するときに使う情報をLogDetailItemに集めておく
                LogDetailItem logDetailItem = new LogDetailItem();

                #region 詳細に必要な情報作成

                // 呼出し開始時間
                logDetailItem.StartTime = DateTime.Now;
                // 呼出し開始時間（ティック）
                int start = Environment.TickCount;

                // 要素のスタックを用意し、次の子の呼出しで利用できる様にしておく
                ArrayList detailList = new ArrayList();
                // For a nested call the current list belongs to the caller, so it is kept and
                // handed back after the call. A root call has no parent list and passes null.
                ArrayList elementList = null;
                if (!root)
                {
                    // ログフラグが立っているなら、ChildElementのスタックを保持しておく
                    elementList = (ArrayList)callMsg.LogicalCallContext.GetData(LoggingSlotNames.ChildElementList);
                }
                // This call's own list takes over the slot, so its nested calls add their elements
                // to it. For example, when root A calls B and then C, B and C end up in A's list,
                // and A's record shows them under InnerMethodCalls.
                callMsg.LogicalCallContext.SetData(LoggingSlotNames.ChildElementList, detailList);

                // 詳細ログに記録するために使用する情報をまとめておく
                logDetailItem.CallMsg = callMsg;
                logDetailItem.ChainGuid = chainGuid;
                #endregion

                return new LoggingContextAfterProcessor(root, start, logDetailItem, elementList);
            }
            else
            {
                // Without a detail path, only simple logging is prepared, with no timing and no
                // child list.
                return new LoggingContextAfterProcessor(root, callMsg, chainGuid);
            }
        }

        /// <summary>
        /// 呼出し前の情報を簡易ログに出力
        /// </summary>
        /// <param name="callMsg">呼出しに対するメソッド属性情報</param>
        /// <param name="chainGuid">ログ出力の同一識別子</param>
        private static void OutputSimpleLog_Before(IMethodCallMessage callMsg, string chainGuid)
        {
            LogSimpleItemForBefore logItem = new LogSimpleItemForBefore();
            logItem.CallMsg = callMsg;
            logItem.ChainGuid = chainGuid;

            LogSimple logSimple = new LogSimple();
            logSimple.OutputLog(logItem);
        }
        #endregion
    }
}
