/*
 * Carries one call's detail-log data from the point the call enters the logging sink to the point
 * its record is written. CallMsg, StartTime and ChainGuid are filled before the call runs;
 * ReturnMsg, EndTime and TickCount are filled only after it returns, so LogDetail must not read
 * the item earlier.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>
    /// 詳細ログ情報を管理するクラスです。
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class LogDetailItem
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public LogDetailItem()
        {
        }

        #region プロパティ

        private IMethodCallMessage m_CallMsg;
        /// <summary>
        /// 呼出しに対するメソッド属性情報を　IMethodCallMessage型　で保持します。
        /// </summary>
        public IMethodCallMessage CallMsg
        {
            get { return m_CallMsg; }
            set { m_CallMsg = value; }
        }

        private IMethodReturnMessage m_ReturnMsg;
        /// <summary>
        /// 呼出しに対する戻り値情報を　IMethodReturnMessage型　で保持します。
        /// </summary>
        public IMethodReturnMessage ReturnMsg
        {
            get { return m_ReturnMsg; }
            set { m_ReturnMsg = value; }
        }

        private DateTime m_StartTime;
        /// <summary>
        /// 呼出し開始時間を　DateTime型　で保持します。
        /// </summary>
        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        private DateTime m_EndTime;
        /// <summary>
        /// 呼出し終了時間を　DateTime型　で保持します。
        /// </summary>
        public DateTime EndTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }

        /// <summary>
        /// The difference of two Environment.TickCount readings in milliseconds; for example, a
        /// start of 1000 and an end of 1250 give 250.
        /// </summary>
        private int m_TickCount;
        /// <summary>
        /// 呼出しの処理時間（開始から終了までの経過時間）を　int型　で保持します。
        /// </summary>
        public int TickCount
        {
            get { return m_TickCount; }
            set { m_TickCount = value; }
        }

        /// <summary>
        /// The same value for every call in one chain, but LogDetail writes it only on the root
        /// record.
        /// </summary>
        private string m_ChainGuid;
        /// <summary>
        /// ログ出力の同一識別子（ChainGUID）を　string型　で保持します。
        /// </summary>
        public string ChainGuid
        {
            get { return m_ChainGuid; }
            set { m_ChainGuid = value; }
        }

        #endregion
    }
}
