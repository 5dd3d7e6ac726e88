/*
 * Holds one process-wide set of debug logging settings that is filled once from an
 * ApplicationConfigReader and then only read. The static instance is created along with the type.
 * Initialize copies the monitor flag, the three log folder paths, the exception-only flag and the
 * parsed tenant number, all under a shared lock. Until Initialize has run, every Enabled property
 * returns false whatever the stored values are. After it, a log kind counts as enabled exactly
 * when its path is non-empty, and the tenant number counts as enabled when it lies between 1 and
 * 999.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// デバッグログのセッション状態を保持するクラスです。
    /// </summary>
    [DebuggerStepThrough]
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    [SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    internal class DebugSessionState
    {
        #region メンバフィールド

        /// <summary>
        /// Created eagerly by the static initializer, so Instance never returns null and needs no
        /// lock of its own.
        /// </summary>
        private static DebugSessionState s_Singleton = new DebugSessionState();
        /// <summary>
        /// Guards Initialize so that two threads cannot both pass the Initialized check and
        /// overwrite each other's values.
        /// </summary>
        private static object s_SyncLock = new object();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        private DebugSessionState()
        {
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// シングルトンインスタンスを参照します。
        /// </summary>
        public static DebugSessionState Instance
        {
            get { return s_Singleton; }
        }

        /// <summary>
        /// セッションが初期化されているかどうかを返します。
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary>
        /// AS運用モニタに対する呼出しモニタリング機能が有効である場合は true、それ以外は false を返します。
        /// </summary>
        public bool MonitorEnabled { get; private set; }

        /// <summary>
        /// 簡易ログ機能が有効である場合は true、それ以外は false を返します。
        /// </summary>
        public bool SimpleLogEnabled
        {
            get
            {
                // Initialized is set last in Initialize, so this check keeps the flag false while
                // the paths are still being assigned.
                if (Initialized == false)
                {
                    return false;
                }
                // A path of null or "" disables simple logging; any other string, even one made
                // only of spaces, enables it.
                return !string.IsNullOrEmpty(SimpleLogPath);
            }
        }

        /// <summary>
        /// 詳細ログ機能が有効である場合は true、それ以外は false を返します。
        /// </summary>
        public bool DetailLogEnabled
        {
            get
            {
                if (Initialized == false)
                {
                    return false;
                }
                return !string.IsNullOrEmpty(DetailLogPath);
            }
        }

        /// <summary>
        /// SQLログ機能が有効である場合は true、それ以外は false を返します。
        /// </summary>
        public bool SqlLogEnabled
        {
            get
            {
                if (Initialized == false)
                {
                    return false;
                }
                return !string.IsNullOrEmpty(SqlLogPath);
            }
        }

        /// <summary>
        /// DB接続テナント番号の設定が有効である場合は true、それ以外は false を返します。
        /// </summary>
        public bool TenantNumberEnabled
        {
            get
            {
                if (Initialized == false)
                {
                    return false;
                }
                // The range includes both ends: "1" and "999" enable the tenant number, while 0
                // (also the result of a failed parse), negative values and 1000 leave it disabled.
                return (1 <= TenantNumber && TenantNumber <= 999);
            }
        }

        /// <summary>
        /// 簡易ログの格納先フォルダのパスを取得します。
        /// </summary>
        public string SimpleLogPath { get; private set; }

        /// <summary>
        /// 詳細ログの格納先フォルダのパスを取得します。
        /// </summary>
        public string DetailLogPath { get; private set; }

        /// <summary>
        /// SQLログの格納先フォルダのパスを取得します。
        /// </summary>
        public string SqlLogPath { get; private set; }

        /// <summary>
        /// 例外ログ出力モードで詳細ログを出力する場合は true、それ以外は false を返します。
        /// </summary>
        public bool ExceptionLogOnly { get; private set; }

        /// <summary>
        /// DB接続テナント番号を取得します。
        /// </summary>
        public int TenantNumber { get; private set; }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// セッションを初期化します。
        /// </summary>
        /// <param name="reader">システム構成設定情報のリーダ。</param>
        public void Initialize(ApplicationConfigReader reader)
        {
            lock (s_SyncLock)
            {
                // Only the first call copies values. Later calls return at once, even with a
                // reader that holds different settings, and they never read the reader.
                if (Initialized)
                {
                    return;
                }

                // システム構成設定情報の「デバッグ関連」情報を取得
                MonitorEnabled = reader.ServerCallMonitor;
                SimpleLogPath = reader.LogSimplePath;
                DetailLogPath = reader.LogDetailPath;
                SqlLogPath = reader.LogSqlPath;
                ExceptionLogOnly = reader.ExceptionLogOnly;
                // A failed parse, such as for null, empty or "abc", leaves tenantNumber at 0,
                // which TenantNumberEnabled treats as disabled instead of raising an error.
                int.TryParse(reader.TenantNumber, out int tenantNumber);
                TenantNumber = tenantNumber;
                // Assigned last, after every value that the Enabled properties depend on.
                Initialized = true;
            }
        }

        #endregion
    }
}
