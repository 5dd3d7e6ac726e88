/*
 * Message sink that wraps each server method call with session and transaction control. A
 * construction message only records the target type, which GetMethodAttribute later needs to map
 * interface methods to their implementation. For other calls, BeforeProcess reads the method's
 * MethodSession and TransactionSupport attributes and requires a BPContext in the logical call
 * context. It optionally reports the call start to the monitor, snapshots the current session
 * state, opens a session or transaction as the mode requires, and returns an after-processor. The
 * synchronous path runs that processor on the reply directly; the asynchronous path parks it in
 * the call context for SessionContextReplySink.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;

// My Friends
using TORMETO.BaseFramework.Monitor;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>セッション管理用メッセージシンク</summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class SessionContextSink : IMessageSink
    {
        private readonly IMessageSink m_NextSink;
        /// <summary>
        /// Default mode from the context property, used when the called method has no
        /// MethodSessionAttribute.
        /// </summary>
        private readonly SessionMode m_SessionMode;
        private SessionMode? m_MethodSessionMode;
        /// <summary>
        /// Concrete type of the served object, set from the constructor message; GetMethodAttribute
        /// dereferences it for interface calls, so a constructor message must pass through this
        /// sink first.
        /// </summary>
        private Type? m_TargetType;

        /// <summary>コンストラクタ</summary>
        public SessionContextSink(IMessageSink nextSink, SessionMode sessionMode)
        {
            this.m_NextSink = nextSink;
            this.m_SessionMode = sessionMode;
        }

        /// <summary>
        /// コンテキストプロパティのセッションモードではなく、メッセージで取得したセッションモードを返します。
        /// </summary>
        private SessionMode SessionMode => this.m_MethodSessionMode is SessionMode methodSessionMode ? methodSessionMode : this.m_SessionMode;

        #region IMessageSink メンバ
        public IMessage SyncProcessMessage(IMessage msg)
        {
            var callMsg = (IMethodCallMessage)msg;
            // メッセージがコンストラクタの場合
            if (callMsg.MethodBase is ConstructorInfo)
            {
                // Type.GetType resolves the message's type name; no session work is done for
                // construction.
                this.m_TargetType = Type.GetType(callMsg.TypeName);
                return this.m_NextSink.SyncProcessMessage(msg);
            }

            // サーバプロキシでの開始時処理
            var aftProcessor = this.BeforeProcess(callMsg);
            // 次へ渡す
            var returnMsg = (IMethodReturnMessage)this.m_NextSink.SyncProcessMessage(msg);
            // サーバプロキシでの終了時処理
            returnMsg = aftProcessor.Execute(returnMsg);

            // Execute returns the message actually sent back to the caller, which may differ from
            // the one the next sink produced.
            return returnMsg;
        }

        /// <summary>次につなげるメッセージシンク</summary>
        public IMessageSink NextSink
        {
            get { return this.m_NextSink; }
        }
        #endregion
        #region IMessageSink メンバ

        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            // Follows the same order as the synchronous path, except that the after-processor
            // cannot run here because the reply arrives later. It is stored under
            // SessionSlotNames.SessionContextAfterProcessor, and the reply sink is wrapped so that
            // SessionContextReplySink runs it.
            var callMsg = (IMethodCallMessage)msg;
            // メッセージがコンストラクタの場合
            if (callMsg.MethodBase is ConstructorInfo)
            {
                this.m_TargetType = Type.GetType(callMsg.TypeName);
                return this.m_NextSink.AsyncProcessMessage(msg, replySink);
            }

            // サーバプロキシでの開始時処理
            var aftProcessor = this.BeforeProcess(callMsg);
            // コールコンテキストに後処理を保存
            callMsg.LogicalCallContext.SetData(SessionSlotNames.SessionContextAfterProcessor, aftProcessor);

            // 次へ渡す
            // サーバプロキシでの終了時処理
            // リターンメッセージシンクからサーバプロキシの終了時に実行される
            return this.m_NextSink.AsyncProcessMessage(msg, new SessionContextReplySink(replySink));
        }
        #endregion

        #region --- サーバプロキシでの処理 ---
        /// <summary>サーバプロキシでの処理</summary>
        private SessionContextAfterProcessor BeforeProcess(IMethodCallMessage callMsg)
        {
            // セッションモード
            var methodSessionAttr = this.GetMethodAttribute<MethodSessionAttribute>(callMsg);
            // The method attribute wins over the sink default: a method marked Manual inside a
            // FullAuto context runs as Manual, and that value is passed to the after-processor.
            var sessionMode = methodSessionAttr != null ? methodSessionAttr.SessionMode : this.m_SessionMode;
            if (methodSessionAttr != null)
            {
                // This backs the SessionMode property. Per-call handling uses the mode read from
                // the message itself.
                this.m_MethodSessionMode = methodSessionAttr.SessionMode;
            }
            else
            {
                this.m_MethodSessionMode = null;
            }

            // トランザクションモード
            var tranMode = TransactionMode.NotSupported;
            // Without a TransactionSupportAttribute the call is treated as NotSupported.
            var tranSpporteAttr = this.GetMethodAttribute<TransactionSupportAttribute>(callMsg);
            if (tranSpporteAttr != null)
            {
                tranMode = tranSpporteAttr.Mode;
            }
            // コンテキストの管理者
            var bpContext = LogicalCallContextAccessor.GetBPContext(callMsg);
            // Every non-construction call needs a BPContext placed in the logical call context
            // beforehand; otherwise the call fails here before reaching the target.
            if (bpContext == null)
            {
                throw new TormetoContextException("BPContextオブジェクトが設定されていません。" +
                                              Environment.NewLine +
                                              "サーバーオブジェクトのメソッド呼び出す前に、CallContextAccessor.SetBPContextを呼び出しておく必要があります。");
            }

            var callId = Guid.Empty;
            var isRoot = false;
            System.Diagnostics.StackTrace? stackTrace = null;
            // Monitoring creates a fresh call ID for each call; when monitoring is off, Guid.Empty
            // and isRoot false are passed on instead.
            if (DatabaseSession.MonitorEnabled)
            {
                callId = Guid.NewGuid();
                // The first monitored call that finds no RootCheckFlag in the call context marks
                // itself as root and sets the flag, so later calls reading the same context see
                // the flag and report isRoot false.
                if (callMsg.LogicalCallContext.GetData(SessionSlotNames.RootCheckFlag) == null)
                {
                    isRoot = true;
                    callMsg.LogicalCallContext.SetData(SessionSlotNames.RootCheckFlag, isRoot);
                }
                ServerCallTransmitter.MethodStarted(callMsg, callId, DateTime.Now, isRoot, stackTrace);
            }

            // Session count, transaction state and database names are read before
            // ControlSessionTran_Before may open a session or begin a transaction, so the
            // after-processor receives the state as it was on entry.
            var sessionCount = bpContext.SessionCount;
            // These defaults are kept when the session count is zero, when there is no session, or
            // when the session has no connection database name.
            var isInTran = false;
            var connDBName = string.Empty;
            var prevDBName = string.Empty;

            // 最初のClientProxyで実行
            if (0 < sessionCount)
            {
                var session = bpContext.Session;
                if (session != null)
                {
                    isInTran = session.IsInTransaction;
                    // PrevisousDatabase is only taken together with a non-null connection name.
                    if (session.ConnectionDatabaseName != null)
                    {
                        connDBName = session.ConnectionDatabaseName;
                        prevDBName = session.PrevisousDatabase;
                    }
                }
            }

            // セッション制御(前処理)
            this.ControlSessionTran_Before(callMsg, tranMode);
            return new SessionContextAfterProcessor(sessionMode, callMsg, sessionCount, isInTran, connDBName, prevDBName, callId) { IsRoot = isRoot, StackTrace = stackTrace };
        }
        #endregion

        #region --- セッション・トランザクション制御 ---
        /// <summary>セッション前処理</summary>
        private void ControlSessionTran_Before(IMethodCallMessage callMsg, TransactionMode tranMode)
        {
            // Re-reads the method attribute instead of receiving BeforeProcess's value; the rule
            // is the same, attribute over default.
            var sessionMode = this.GetMethodAttribute<MethodSessionAttribute>(callMsg)?.SessionMode ?? this.m_SessionMode;
            // Manual leaves all session and transaction handling to the called code.
            if (sessionMode == SessionMode.Manual)
            {
                return;
            }

            var bpContext = LogicalCallContextAccessor.GetBPContext(callMsg);
            // In SemiAuto every branch returns without opening a session or starting a
            // transaction.
            if (sessionMode == SessionMode.SemiAuto)
            {
                if (tranMode == TransactionMode.NotSupported)
                {
                    if (bpContext.IsInConnection)
                    {
                        _ = bpContext.IsInTransaction;
                        return;
                    }
                }
                return;
            }
            else
            {
                // FullAuto: a session is opened when there is no connection yet.
                if (!bpContext.IsInConnection)
                {
                    // セッション生成
                    bpContext.OpenSession();
                }
                else
                {
                    // When a connection exists and a transaction is already active, NotSupported
                    // and RequiresNew call OpenSession again; Supported and Required keep the
                    // current state.
                    if (tranMode == TransactionMode.NotSupported
                        || tranMode == TransactionMode.RequiresNew)
                    {
                        if (bpContext.IsInTransaction)
                        {
                            // トランザクション終了
                            bpContext.OpenSession();
                        }
                    }
                }
                // Required and RequiresNew begin a transaction only if none is active after the
                // steps above, so Required joins an existing one.
                if (tranMode == TransactionMode.Required
                    || tranMode == TransactionMode.RequiresNew)
                {
                    if (!bpContext.IsInTransaction)
                    {
                        // タイムアウト属性
                        var tout = 0;
                        // The timeout stays 0 when the method has no
                        // TransactionTimeoutSupportedAttribute; otherwise the attribute's value is
                        // passed to BeginTransaction.
                        if (this.GetMethodAttribute<TransactionTimeoutSupportedAttribute>(callMsg) is var tsAttr && tsAttr != null)
                        {
                            tout = tsAttr.Timeout;
                        }

                        // トランザクション開始
                        bpContext.BeginTransaction(tout);
                    }
                }
            }
        }
        #endregion

        #region --- 属性情報の取得 ---
        /// <summary>実行中のメソッドの属性を取得
        /// </summary>
        private T? GetMethodAttribute<T>(IMethodCallMessage callMsg) where T : Attribute
        {
            T? retAttr = default(T);
            // The cast expects a method, not a constructor; constructor messages never get here
            // because both process methods return early for them.
            var targetMethod = (MethodInfo)callMsg.MethodBase;
            // インタフェースメソッドの場合
            if (targetMethod.DeclaringType!.IsInterface)
            {
                // For calls made through an interface, attributes are read from the implementing
                // method on m_TargetType, so attributes placed on the class method are found.
                targetMethod = Tools.GetImplementMethodInfo(this.m_TargetType!, callMsg.TypeName, callMsg.MethodName, (Type[])callMsg.MethodSignature);
            }
            // Inherited attributes count; when several match only the first is returned, and when
            // none match the result stays null.
            var attrs = targetMethod.GetCustomAttributes(typeof(T), true);
            if (attrs.Length > 0)
            {
                retAttr = (T)attrs[0];
            }
            return retAttr;
        }
        #endregion

    }
}
