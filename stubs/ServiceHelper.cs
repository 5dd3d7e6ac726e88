// STAND-IN: the client of the TORMETO SaaS certification service (subscription / licence server).
// That service cannot be reached from this machine. This stand-in always refuses: it never
// certifies, reports no modules and no RSA SecurID service, and this installation is not a SaaS
// installation. Nothing here grants a licence.
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Services
{
    public static class ServiceHelper
    {
        public static string AppId { get; set; }

        public static string AppName { get; set; }

        private static bool s_Terminated;

        /// <summary>SaaS 環境で実行しているとき true（ランチャーが設定ファイルから設定します。既定は false）</summary>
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

        /// <summary>サービスの認証を受けているとき true。この環境では認証を受けられないので常に false。</summary>
        public static bool IsCertified { get; private set; }

        /// <summary>モジュールの契約が必要なとき true。SaaS でないので false。</summary>
        public static bool IsModuleRequired { get { return false; } }

        /// <summary>契約しているモジュールの名前。認証がないので空。</summary>
        public static IEnumerable<string> ModuleNames { get { return new string[0]; } }

        public static void Initialize()
        {
            IsCertified = false;
        }

        /// <summary>サービスの認証を求めます。サービスに届かないので常に拒否（false）。</summary>
        public static bool Certify()
        {
            IsCertified = false;
            return false;
        }

        public static void Uninitialize()
        {
            IsCertified = false;
        }

        public static void SetUnavailable()
        {
            IsCertified = false;
        }

        /// <summary>認証を受けた日。認証がないので空の日付。</summary>
        public static IntDate GetCertDate()
        {
            return IntDate.Empty;
        }

        /// <summary>RSA SecurID の認証サービスが使えるとき true。この環境では常に false。</summary>
        public static bool IsRSASecurIDServiceAvailable()
        {
            return false;
        }
    }
}
