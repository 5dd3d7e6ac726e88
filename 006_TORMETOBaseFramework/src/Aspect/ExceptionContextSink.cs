/*
 * Runs an ExceptionContextAfterProcessor, built from the subject, error code and layer given at
 * construction, on the result of each call that passes through this server context sink. For a
 * synchronous call it forwards the message and hands the returned message to the processor. For an
 * asynchronous call it stores the processor in the logical call context and wraps the reply sink
 * in ExceptionContextReplySink. Both paths first work out whether the call is the outermost one in
 * its chain, and remember the target type when the message is a constructor call.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>
    /// 例外ハンドリングの注入を行うコンテキストシンクです。
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class ExceptionContextSink : IMessageSink
    {
        private readonly IMessageSink m_NextSink;
        private readonly string m_TargetSubject;
        private readonly string m_TargetErrCode;
        private readonly ServerLayerType m_TargetLayerType;
        /// <summary>
        /// Not readonly: it is set when a constructor call message passes through and is then
        /// reused for every later call on this sink. It stays null until such a call is seen.
        /// </summary>
        private Type m_TargetType;

        /// <summary>
        /// プロパティおよびコンストラクタから渡された値を使用して、ExceptionContextSinkのインスタンスを初期化します。
        /// </summary>
        /// <param name="nextSink">後続のシンク</param>
        /// <param name="targetSubject">タグに指定された対象箇所</param>
        /// <param name="targetErrCode">タグに指定されたID</param>
        /// <param name="targetLayerType">タグに指定された層情報</param>
        public ExceptionContextSink(IMessageSink nextSink, string targetSubject, string targetErrCode, ServerLayerType targetLayerType)
        {
            m_NextSink = nextSink;
            m_TargetSubject = targetSubject;
            m_TargetErrCode = targetErrCode;
            m_TargetLayerType = targetLayerType;
        }

        #region IMessageSink メンバ

        /// <summary>
        /// 同期呼び出しのメッセージ送出																												
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>メッセージ</returns>
        public System.Runtime.Remoting.Messaging.IMessage SyncProcessMessage(System.Runtime.Remoting.Messaging.IMessage msg)
        {
            System.Runtime.Remoting.Messaging.IMethodCallMessage callMsg = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
            // コンストラクタの呼び出しならクラスの型を得ておく
            if (callMsg.MethodBase is System.Reflection.ConstructorInfo)
            {
                // Type.GetType returns null when it cannot resolve the name, and the processor
                // then receives a null type.
                m_TargetType = System.Type.GetType(callMsg.TypeName);
            }
            // CallContextによるRootチェック
            bool root = RootCheck(callMsg);

            // Root status is computed before forwarding, so nested calls made by the target
            // already find the flag set and count as nested.
            System.Runtime.Remoting.Messaging.IMethodReturnMessage returnMsg = (System.Runtime.Remoting.Messaging.IMethodReturnMessage)m_NextSink.SyncProcessMessage(msg);
            ExceptionContextAfterProcessor contextAfter = new ExceptionContextAfterProcessor(callMsg,
                m_TargetSubject,
                m_TargetErrCode,
                m_TargetLayerType,
                m_TargetType,
                root);
            return contextAfter.Execute(returnMsg);
        }

        /// <summary>
        /// シンクのチェーン内にあるシンクね次の 
        /// System.Runtime.Remoting.Messaging.IMessageSink を返します。																				
        /// </summary>
        /// <returns>System.Runtime.Remoting.Messaging.IMessageSink を返します。</returns>
        public System.Runtime.Remoting.Messaging.IMessageSink NextSink
        {
            get { return m_NextSink; }
        }

        /// <summary>
        /// 非同期呼び出しのメッセージ送出	
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>メッセージ制御</returns>
        public System.Runtime.Remoting.Messaging.IMessageCtrl AsyncProcessMessage(System.Runtime.Remoting.Messaging.IMessage msg, System.Runtime.Remoting.Messaging.IMessageSink replySink)
        {
            System.Runtime.Remoting.Messaging.IMethodCallMessage callMsg = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
            // コンストラクタの呼び出しならクラスの型を得ておく
            if (callMsg.MethodBase is System.Reflection.ConstructorInfo)
            {
                m_TargetType = System.Type.GetType(callMsg.TypeName);
            }
            // CallContextによるRootチェック
            bool root = RootCheck(callMsg);

            ExceptionContextAfterProcessor contextAfter = new ExceptionContextAfterProcessor(callMsg,
                m_TargetSubject,
                m_TargetErrCode,
                m_TargetLayerType,
                m_TargetType,
                root);
            // The processor cannot run yet because the result is not known here, so it travels
            // with the call in the logical call context under the
            // ExceptionSlotNames.ExceptionContextAfterProcessor slot.
            callMsg.LogicalCallContext.SetData(ExceptionSlotNames.ExceptionContextAfterProcessor, contextAfter);

            return m_NextSink.AsyncProcessMessage(msg, new ExceptionContextReplySink(replySink));
        }
        #endregion

        /// <summary>
        /// メソッド呼び出しをRootかNestedかチェックします。
        /// </summary>
        /// <param name="callMsg">呼び出しメッセージ</param>
        /// <returns></returns>
        private static bool RootCheck(IMethodCallMessage callMsg)
        {
            // The first call in a chain finds the RootCheckFlag slot empty, sets it and reports
            // root. Every nested call in the same logical call context then sees a non-null value
            // and reports nested. The flag is not cleared in this method.
            bool isRoot = false;
            if (callMsg.LogicalCallContext.GetData(ExceptionSlotNames.RootCheckFlag) == null)
            {
                isRoot = true;
                callMsg.LogicalCallContext.SetData(ExceptionSlotNames.RootCheckFlag, isRoot);
            }
            return isRoot;
        }
    }
}
