/*
 * Context property that attaches a session-control message sink to server contexts. The runtime
 * asks IsNewContextOK whether an existing context fits, and that holds only when the context
 * carries a SessionContextProperty with the same SessionMode. GetServerContextSink builds a new
 * SessionContextSink for each request and passes this property's mode on as the default for every
 * call through that sink.
 */
using System.Runtime.Remoting.Contexts;

// My Friends
using TORMETO.BaseFramework.Monitor;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>コンテキスト内のサーバーメッセージシンク（フィルタ）のためのコンテキストプロパティ<br />
    /// セッションに対して必要な制御を行います<br />
    /// (トランザクションの開始・終了処理、権限チェック処理等)
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class SessionContextProperty : IContextProperty, IContributeServerContextSink
    {
        /// <summary>
        /// Registration name; IsNewContextOK looks the property up in a context by this same
        /// string.
        /// </summary>
        private const string NameInfo = "SessionContextProperty";
        private SessionMode m_SessionMode;

        /// <summary>
        /// コンテキストプロパティのコンストラクタ
        /// </summary>
        public SessionContextProperty(SessionMode sessionMode)
        {
            this.m_SessionMode = sessionMode;
        }

        #region "--- public property ---"
        /// <summary>コンテキストプロパティの名前</summary>
        public string Name
        {
            get { return NameInfo; }
        }
        #endregion

        #region "--- public method ---"
        /// <summary>コンテキスト作成時にコールされる関数</summary>
        public bool IsNewContextOK(Context newCtx)
        {
            if (newCtx == null)
            {
                throw new TormetoArgumentException();
            }

            // A context without this property, or holding a different type under this name, is
            // rejected.
            if (newCtx.GetProperty(NameInfo) as SessionContextProperty == null)
            {
                return false;
            }
            // Modes must match exactly: a FullAuto property checked against a context created with
            // SemiAuto returns false.
            return this.m_SessionMode == ((SessionContextProperty)newCtx.GetProperty(NameInfo)).SessionMode;
        }

        /// <summary>コンテキスト内のプロパティを固定する</summary>
        public void Freeze(Context newContext)
        {
        }

        /// <summary>次につなげるメッセージシンクを作る</summary>
        public System.Runtime.Remoting.Messaging.IMessageSink GetServerContextSink(System.Runtime.Remoting.Messaging.IMessageSink nextSink)
        {
            // The sink receives the context's mode as its fallback for methods without a
            // MethodSessionAttribute.
            return new SessionContextSink(nextSink, this.m_SessionMode);
        }

        /// <summary>セッションモード</summary>
        public SessionMode SessionMode
        {
            get { return this.m_SessionMode; }
        }
        #endregion
    }
}
