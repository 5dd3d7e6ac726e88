/*
 * Attaches logging to a server context: the remoting runtime asks this property for a server
 * context sink, and it returns a LoggingContextSink wrapping the next sink. IsNewContextOK accepts
 * a context only when a LoggingContextProperty is registered in it under this property's name;
 * Freeze does nothing.
 */
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>
    /// ログ出力の注入を行うコンテキストプロパティです
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class LoggingContextProperty : IContextProperty, IContributeServerContextSink
    {
        private const string NameInfo = "LoggingContextProperty";

        #region IContextProperty メンバ

        /// <summary>
        /// その名前のプロパティを含んでいるコンテキストを取得します。   
        /// </summary>
        public string Name
        {
            get { return NameInfo; }
        }

        /// <summary>
        /// 新しいCtxのプロパティセットの配置が正しいかどうかを確認します。
        /// </summary>
        /// <param name="newCtx">新しいコンテキスト</param>
        /// <returns>新しい配置か</returns>
        public bool IsNewContextOK(Context newCtx)
        {
            // A null context raises an exception rather than being rejected with false.
            if (newCtx == null)
            {
                throw new TormetoArgumentException();
            }
            LoggingContextProperty ctxProp = newCtx.GetProperty(NameInfo) as LoggingContextProperty;

            if (ctxProp == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 現在のスレッドにあるコンテキストをオブジェクトに対して完全に確定させて、Ctxをコンテキスト内で実行中の他のプロパティにフリーズするようにシグナルを送ります。
        /// </summary>
        public void Freeze(Context newContext)
        {
        }

        #endregion

        #region IContributeServerContextSink メンバ

        /// <summary>
        /// ログ出力のシンクを取得
        /// </summary>
        public IMessageSink GetServerContextSink(IMessageSink nextSink)
        {
            return new LoggingContextSink(nextSink);
        }

        #endregion
    }
}
