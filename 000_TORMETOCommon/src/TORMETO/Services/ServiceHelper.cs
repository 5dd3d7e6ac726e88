using System;

namespace TORMETO.Services
{
    /// <summary>
    /// 実行環境（SaaS かどうか）とサービスの終了を扱います。
    /// </summary>
    public static class ServiceHelper
    {
        private static bool s_Terminated;

        /// <summary>SaaS 環境で実行しているとき true（ランチャーが設定ファイルから設定します）</summary>
        public static bool IsSaaS { get; set; }

        /// <summary>サービスが終了したときに発生します。</summary>
        public static event EventHandler ServiceTerminated;

        /// <summary>
        /// 強制終了までの残り時間を返します。サービスが終了した後は TimeSpan.Zero、強制終了の予定がなければ TimeSpan.MaxValue です。
        /// </summary>
        public static TimeSpan GetForceExitRemaining()
        {
            return s_Terminated ? TimeSpan.Zero : TimeSpan.MaxValue;
        }

        /// <summary>サービスの終了を通知します。</summary>
        public static void InvokeServiceTerminated()
        {
            s_Terminated = true;
            ServiceTerminated?.Invoke(null, EventArgs.Empty);
        }
    }
}
