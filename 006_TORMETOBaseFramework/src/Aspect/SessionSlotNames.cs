/*
 * Holds the slot names under which the session sinks store data in the logical call context.
 */
namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>コールコンテキストに値を保存する時に使用する名前を取得するためのリストクラス</summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal abstract class SessionSlotNames
    {
        protected SessionSlotNames()
        {
        }

        /// <summary>
        /// Each property indexes this array, so entry order matters: 0 is the after-processor slot,
        /// 1 is the root flag.
        /// </summary>
        private static readonly string[] s_List = {
                                                      "SessionContextAfterProcessor",
                                                      "RootCheckFlagForSesssion",
                                                  };

        /// <summary>サーバプロキシでの終了時処理クラスのスロット名</summary>
        public static string SessionContextAfterProcessor => s_List[0];
        /// <summary>セッション制御のルート判定フラグ。<br/>
        /// <see cref="DatabaseSession.MonitorEnabled"/>で有効なときのみ使用されます。
        /// </summary>
        public static string RootCheckFlag => s_List[1];

        /// <summary>スロット名リスト</summary>
        public static string[] List => s_List;
    }
}
