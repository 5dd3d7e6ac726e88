/*
 * Keeps database connection settings on each instance and keeps application identity values in
 * static fields that every instance shares. Identity values are write-once: each setter keeps the
 * first non-empty value and ignores later ones, except that ClearUnitId lets the unit be set
 * again. Series, series system and edition are read lazily from the server-side application
 * configuration and cached in the same static fields. CopyTo copies only the per-instance
 * settings, because the identity properties read the shared statics and any copy already sees
 * them.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Diagnostics;
using TORMETO.BaseFramework.DB;
using System.Security.Permissions;
using TORMETO.CustomerContract;
using Microsoft.Win32;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// アプリケーション単位のセッション状態を格納するオブジェクトです。
    /// BPContext をリモート化する shadow copy 作成のために使われます。
    /// </summary>
    [DebuggerStepThrough()]
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    [SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    internal class AppSessionState
    {
        #region Static member

        /// <summary>
        /// Taken by the setters so the empty check and the assignment of a write-once value happen
        /// together, and by the identity getters.
        /// </summary>
        private static object s_SyncLock = new object();
        private static string s_AppId = string.Empty;
        private static string s_UnitId = string.Empty;
        private static string s_AppAlias = string.Empty;
        private static string s_Edition = string.Empty;
        /// <summary>
        /// For this field and s_Series, null means not yet read from configuration. An empty string
        /// read from configuration is cached, and the getters then return the caller's default.
        /// </summary>
        private static string s_SeriesSystem;
        private static string s_Series;

        #endregion
        #region Constructor

        /// <summary>
        /// Sets only per-instance connection defaults: integrated authentication, no credentials,
        /// command timeout 0 and a 30-second connection timeout. The shared static identity fields
        /// are left as they are.
        /// </summary>
        internal AppSessionState()
        {
            this.ServerName = string.Empty;
            this.CertifyType = DatabaseCertifyType.Integrated;
            this.UserId = string.Empty;
            this.Password = string.Empty;
            // DBコマンド実行時のデフォルトタイムアウト時間[秒]。
            this.CommandTimeout = 0;
            this.ConnectionTimeout = 30;
            this.WebServiceEnvironment = false;
        }

        #endregion
        #region Public Properties

        #region Database DataSource

        public string ServerName
        {
            get;
            set;
        }

        public DatabaseCertifyType CertifyType
        {
            get;
            set;
        }

        #endregion
        #region App Properties

        public string AppId
        {
            get
            {
                lock (s_SyncLock)
                {
                    return s_AppId;
                }
            }
        }

        public string UnitId
        {
            get
            {
                lock (s_SyncLock)
                {
                    return s_UnitId;
                }
            }
        }

        public string AppAlias
        {
            get
            {
                lock (s_SyncLock)
                {
                    return s_AppAlias;
                }
            }
        }

        /// <summary>
        /// The lock is held around GetEdition here, so the lazy edition lookup runs inside it when
        /// reached through this property.
        /// </summary>
        public string Edition
        {
            get
            {
                lock (s_SyncLock)
                {
                    return this.GetEdition();
                }
            }
        }

        #endregion
        #region Database DataSource

        public string UserId
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// DBコマンドタイムアウト時間(秒)を取得します。
        /// </summary>
        public int CommandTimeout
        {
            get;
            private set;
        }

        /// <summary>
        /// DBコネクションタイムアウト時間(秒)を取得します。
        /// </summary>
        public int ConnectionTimeout
        {
            get;
            private set;
        }

        public bool WebServiceEnvironment
        {
            get;
            set;
        }

        #endregion

        #endregion
        #region Protected method

        /// <summary>
        /// Double-checked lazy load: the first caller reads the configuration under the lock,
        /// passing its own WebServiceEnvironment to the reader, and the result is kept for all
        /// instances. A null result is read again on the next call. A cached "" with default "X"
        /// returns "X".
        /// </summary>
        public string GetSeriesSystem(string defaultSeriesSystem)
        {
            if (s_SeriesSystem == null)
            {
                lock (s_SyncLock)
                {
                    if (s_SeriesSystem == null)
                    {
                        using (ApplicationConfigReader config = ApplicationConfigReader.FromServer(this.WebServiceEnvironment))
                        {
                            s_SeriesSystem = config.SeriesSystem;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(s_SeriesSystem))
            {
                return s_SeriesSystem;
            }
            return defaultSeriesSystem;
        }

        /// <summary>
        /// Follows the same lazy, cached pattern as GetSeriesSystem, for the series value.
        /// </summary>
        public string GetSeries(string defaultSeries)
        {
            if (s_Series == null)
            {
                lock (s_SyncLock)
                {
                    if (s_Series == null)
                    {
                        using (ApplicationConfigReader config = ApplicationConfigReader.FromServer(this.WebServiceEnvironment))
                        {
                            s_Series = config.Series;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(s_Series))
            {
                return s_Series;
            }
            return defaultSeries;
        }

        /// <summary>
        /// A value is stored only while none is set and the new one is non-empty, so SetAppId("A")
        /// followed by SetAppId("B") leaves "A". Null or empty input is ignored.
        /// </summary>
        public void SetAppId(string appId)
        {
            lock (s_SyncLock)
            {
                if (string.IsNullOrEmpty(s_AppId) && !string.IsNullOrEmpty(appId))
                {
                    s_AppId = appId;
                }
            }
        }

        public void SetUnitId(string unitId)
        {
            lock (s_SyncLock)
            {
                if (string.IsNullOrEmpty(s_UnitId) && !string.IsNullOrEmpty(unitId))
                {
                    s_UnitId = unitId;
                }
            }
        }

        /// <summary>
        /// Resets the shared unit for every instance, so the next SetUnitId call can store a new
        /// value.
        /// </summary>
        public void ClearUnitId()
        {
            lock (s_SyncLock)
            {
                s_UnitId = string.Empty;
            }
        }

        /// <summary>
        /// Write-once like SetAppId, but with no matching clear, so the first non-empty alias
        /// stays.
        /// </summary>
        public void SetAppAlias(string appAlias)
        {
            lock (s_SyncLock)
            {
                if (string.IsNullOrEmpty(s_AppAlias) && !string.IsNullOrEmpty(appAlias))
                {
                    s_AppAlias = appAlias;
                }
            }
        }

        /// <summary>
        /// Caches the edition in the shared field once it is non-empty. For the PublicAPI alias,
        /// the edition is the EDITION value of a HKEY_LOCAL_MACHINE subkey whose name ends in the
        /// app id followed by PublicAPI. For any other alias, the alias itself is the edition. A
        /// missing key or an empty alias leaves the cache empty, so the lookup runs again on the
        /// next call.
        /// </summary>
        public string GetEdition()
        {
            if (string.IsNullOrEmpty(s_Edition))
            {
                // Local copies let configuration values fill gaps without writing back to the
                // shared identity fields.
                string appId = s_AppId;
                string appAlias = s_AppAlias;

                using (ApplicationConfigReader config = ApplicationConfigReader.FromServer(this.WebServiceEnvironment))
                {
                    if (string.IsNullOrEmpty(appId))
                    {
                        appId = config.AppId;
                    }
                    if (string.IsNullOrEmpty(appAlias))
                    {
                        appAlias = config.AppAlias;
                    }
                }

                if (appAlias == "PublicAPI")
                {
                    string subKey = string.Format(@"SOFTWARE\RENTEREL\{0}{1}", appId, "PublicAPI");
                    using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey))
                    {
                        if (key != null)
                        {
                            s_Edition = (string)key.GetValue(@"EDITION");
                        }
                    }
                }
                else
                {
                    s_Edition = appAlias;
                }
            }
            return s_Edition;
        }

        /// <summary>
        /// Negative values are clamped to 0, so -5 becomes 0. Other values are stored as given.
        /// </summary>
        public void SetCommandTimeout(int timeout)
        {
            if (0 <= timeout)
            {
                this.CommandTimeout = timeout;
            }
            else
            {
                this.CommandTimeout = 0;
            }
        }

        /// <summary>
        /// Clamps like SetCommandTimeout: -1 becomes 0, while 45 is stored as 45.
        /// </summary>
        public void SetConnectionTimeout(int timeout)
        {
            if (0 <= timeout)
            {
                this.ConnectionTimeout = timeout;
            }
            else
            {
                this.ConnectionTimeout = 0;
            }
        }

        /// <summary>
        /// このオブジェクトのスナップショットを作成します。
        /// </summary>
        /// <param name="copyState">スナップショットのコピー先</param>
        public void CopyTo(AppSessionState copyState)
        {
            // Copies the connection settings, credentials included, into the target instance.
            copyState.ServerName = this.ServerName;

            copyState.CertifyType = this.CertifyType;
            copyState.UserId = this.UserId;
            copyState.Password = this.Password;

            // The private setters are reachable because the target is the same class, so the
            // stored values are copied directly without going through the Set methods.
            copyState.CommandTimeout = this.CommandTimeout;
            copyState.ConnectionTimeout = this.ConnectionTimeout;

            copyState.WebServiceEnvironment = this.WebServiceEnvironment;
        }

        #endregion
    }
}
