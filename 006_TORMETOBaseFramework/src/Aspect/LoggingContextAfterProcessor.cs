/*
 * Holds what the logging sink captured before a call. Once the call returns, it writes the after
 * part of the simple log, completes and writes the detail record, and clears or restores the
 * call-context slots. The detail constructor always turns on detail logging, and turns on simple
 * logging only when DatabaseSession.SimpleLogEnabled is set; the simple constructor turns on
 * simple logging only. A root instance frees the chain's slots when done, while a nested one puts
 * the parent's child list back.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using System.Collections;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>
    /// 呼出し終了後にログ出力をする変数を管理します。
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class LoggingContextAfterProcessor
    {
        private bool m_Root;				// 呼出し階層:ルート=true、ネスト=false

        #region 簡易に必要なメンバ変数
        /// <summary>
        /// Stays -1 unless the detail constructor sets it; it is read only when detail logging is
        /// on.
        /// </summary>
        private int m_Start = -1;					// 呼出し開始時間
        private string m_ChainGuid = string.Empty;	// ログ出力の同一識別子
        private System.Runtime.Remoting.Messaging.IMethodCallMessage m_CallMsg;// 呼出しに対するメソッド属性情報
        #endregion 簡易に必要なメンバ変数

        #region 詳細に必要なメンバ変数
        private bool m_LogDetailOut;
        private LogDetailItem m_LogDetailItem;
        private ArrayList m_ChildListOfParent;
        #endregion 詳細に必要なメンバ変数

        #region 簡易に必要なメンバ変数
        private bool m_LogSimpleOut;
        #endregion 簡易に必要なメンバ変数

        /// <summary>
        /// プロパティおよびコンストラクタから渡された値を使用して、LoggingContextAfterProcessorのインスタンスを詳細用に初期化します。
        /// </summary>
        /// <param name="root">呼出し階層:ルート=true、ネスト=false</param>
        /// <param name="start">呼出し開始時間</param>
        /// <param name="logDetailItem">詳細ログのアイテム情報</param>
        /// <param name="childListOfParent">詳細ログ情報リスト</param>
        public LoggingContextAfterProcessor(bool root, int start, LogDetailItem logDetailItem, ArrayList childListOfParent)
        {
            m_Root = root;
            m_Start = start;
            m_LogDetailItem = logDetailItem;
            m_ChildListOfParent = childListOfParent;

            m_LogDetailOut = true;
            if (DatabaseSession.SimpleLogEnabled)
            {
                // The call message and GUID are taken from the detail item here, because the
                // detail constructor receives them only through that item.
                m_CallMsg = m_LogDetailItem.CallMsg;
                m_ChainGuid = m_LogDetailItem.ChainGuid;
                m_LogSimpleOut = true;
            }
        }

        /// <summary>
        /// プロパティおよびコンストラクタから渡された値を使用して、LoggingContextAfterProcessorのインスタンスを簡易用に初期化します。
        /// </summary>
        /// <param name="root">呼出し階層:ルート=true、ネスト=false</param>
        /// <param name="callMsg">呼出しに対するメソッド属性情報</param>
        /// <param name="chainGuid">ログ出力の同一識別子</param>
        public LoggingContextAfterProcessor(bool root, IMethodCallMessage callMsg, string chainGuid)
        {
            m_Root = root;
            m_CallMsg = callMsg;
            m_ChainGuid = chainGuid;

            m_LogSimpleOut = true;
        }

        #region ExecuteとSetData、MessageReturn

        /// <summary>
        /// ログ出力処理に必要な情報を、メソッド属性情報に追加します。
        /// </summary>
        /// <param name="returnMsg">呼出しに対する戻り値情報</param>
        public void Execute(IMethodReturnMessage returnMsg)
        {
            if (m_LogSimpleOut)
            {
                OutputSimpleLog_After(m_CallMsg, returnMsg, m_ChainGuid);
            }
            if (m_LogDetailOut)
            {
                int end = Environment.TickCount;
                m_LogDetailItem.EndTime = DateTime.Now;
                // Elapsed milliseconds; for example, an end of 250 minus a start of 100 gives 150.
                m_LogDetailItem.TickCount = end - m_Start;
                m_LogDetailItem.ReturnMsg = returnMsg;
                // Must run after ReturnMsg is set, because LogDetail reads the child list and the
                // exception from the return message.
                OutputDetailLog();
            }
            // メソッド呼出しが終わるので、CallContextからSlotを消去する
            if (m_Root)
            {
                // Freeing these slots after the root returns lets the next independent call start
                // a new chain with a fresh GUID and root flag.
                returnMsg.LogicalCallContext.FreeNamedDataSlot(LoggingSlotNames.RootCheckFlag);
                returnMsg.LogicalCallContext.FreeNamedDataSlot(LoggingSlotNames.ChildElementList);
                returnMsg.LogicalCallContext.FreeNamedDataSlot(LoggingSlotNames.ChainGuid);
            }
            else
            {
                // 詳細ログ用の要素スタックを戻す
                if (m_LogDetailOut)
                {
                    // BeforeProcess replaced this slot with the nested call's own list. By this
                    // point LogDetail has already added this call's element to the parent's list,
                    // and putting that list back lets the parent's later nested calls and the
                    // parent's own record use it.
                    returnMsg.LogicalCallContext.SetData(LoggingSlotNames.ChildElementList, m_ChildListOfParent);
                }
            }
        }

        /// <summary>
        /// 簡易ログに出力.
        /// </summary>
        /// <param name="callMsg">呼出しに対するメソッド属性情報</param>
        /// <param name="returnMsg">呼出しに対する戻り値情報</param>
        /// <param name="chainGuid">ログ出力の同一識別子</param>
        private static void OutputSimpleLog_After(IMethodCallMessage callMsg, IMethodReturnMessage returnMsg, string chainGuid)
        {
            LogSimpleItemForAfter logItem = new LogSimpleItemForAfter();
            logItem.CallMsg = callMsg;
            logItem.ReturnMsg = returnMsg;
            logItem.ChainGuid = chainGuid;

            LogSimple logSimple = new LogSimple();
            logSimple.OutputLog(logItem);
        }

        /// <summary>
        /// 詳細ログに出力
        /// </summary>
        private void OutputDetailLog()
        {
            LogDetail logDetail = new LogDetail();
            logDetail.OutputLog(m_LogDetailItem, m_Root, m_ChildListOfParent);
        }

        #endregion ExecuteとSetData、MessageReturn
    }
}
