/*
 * Context property that installs a UsageFeedbackContextSink in server contexts. A context is
 * accepted only if it already holds a property of this type under the same name.
 */
using System;

using System.Runtime.Remoting.Contexts;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>利用者反響記録情報インターセプションのためのコンテキストプロパティ実装。</summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal class UsageFeedbackContextProperty : IContextProperty, IContributeServerContextSink
    {
        /// <summary>プロパティの名前を取得します。</summary>
        public string Name
        {
            get { return "UsageFeedbackContextProperty"; }
        }

        /// <summary>コンテキスト内のプロパティを固定します。<br />
        /// コンテキストが作成された後で実行される。
        /// </summary>
        /// <param name="newContext">プロパティが含まれている新しく作成されたコンテキスト。</param>
        public void Freeze(Context newContext)
        {
        }

        /// <summary>指定したコンテキストがコンテキストプロパティを保持するために適切かどうかを判断します。</summary>
        /// <param name="newCtx">オブジェクトを含む新しく作成されたコンテキスト。</param>
        /// <returns>要求したサービスが、すでにコンテキストに存在するものと一致する場合にtrue。それ以外はfalse。</returns>
        public bool IsNewContextOK(Context newCtx)
        {
            if (newCtx is null)
            {
                throw new ArgumentNullException(nameof(newCtx));
            }
            // GetProperty looks the property up by the same string that Name returns, and the
            // as-cast rejects any other type registered under that name.
            var prop = newCtx.GetProperty("UsageFeedbackContextProperty") as UsageFeedbackContextProperty;

            // Unlike SessionContextProperty, there is no further setting to compare, so presence
            // alone decides.
            return prop is not null;
        }

        /// <summary>次につなげるメッセージシンクを返します。</summary>
        /// <param name="nextSink">インターセプトするメッセージを含んでいる次につなげるシンク。</param>
        /// <returns>このプロパティが作成したシンク。</returns>
        public System.Runtime.Remoting.Messaging.IMessageSink GetServerContextSink(System.Runtime.Remoting.Messaging.IMessageSink nextSink)
        {
            // Each call builds a new sink around the supplied next sink.
            return new UsageFeedbackContextSink(nextSink);
        }
    }
}
