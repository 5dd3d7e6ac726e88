/*
 * Exposes the zoom command and status-bar message constants for derived screens, aliasing
 * CanceledMessage and CompletedMessage under the names those screens use. Because they are
 * constants, both values are copied into callers at compile time.
 */
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>表示を中止したときの状態バーのメッセージ（S0009）</summary>
        protected const string S0009 = CanceledMessage;

        /// <summary>「拡大」（選んだ行の伝票を開く）のコマンド</summary>
        protected TormetoCommandItem CommandZoom
        {
            get { return this.m_CommandZoom; }
        }

        /// <summary>状態バーのメッセージ（帳票の画面の呼び名）</summary>
        protected static class Msgs
        {
            /// <summary>帳票のメッセージ</summary>
            public static class PelrinixMessages
            {
                /// <summary>表示が終わったときのメッセージ</summary>
                public const string データが1件表示されました = CompletedMessage;
            }
        }
    }
}
