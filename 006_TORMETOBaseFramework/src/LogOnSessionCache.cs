/*
 * Keeps LogOnSessionState objects per key for a configured number of seconds, so that callers can
 * reuse a recent logon state. The constructor reads the duration once from the server
 * configuration and the common profile. Set stamps the state with the current time and stores it.
 * TryGet hands the state back only while its age does not exceed the duration, and removes it on
 * the first read after that. Every access to the dictionary happens under a lock on the dictionary
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// システム構成設定情報の「環境：ログオンセッションキャッシュの保持時間」で設定された秒数を
    /// キャッシュ保持時間Ｔとして、キー（<typeparamref name="T"/>）ごとに
    /// <see cref="LogOnSessionState"/>を一時的にキャッシュするクラスです。
    /// 
    /// ※Ｔを経過すると取得できなくなります。
    /// ※Ｔが０のときはキャッシュしません。
    /// </summary>
    [DebuggerStepThrough]
    internal class LogOnSessionCache<T>
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public LogOnSessionCache()
        {
            // Stays 0 when reading the configuration fails before any assignment, which turns
            // caching off.
            int seconds = 0;

            // Any exception while reading the configuration is swallowed, keeping whatever value
            // seconds held at that point.
            try
            {
                using (var reader = ApplicationConfigReader.FromServer(false))
                {
                    // OnDemand servers get a default of 10 seconds that the profile entry below
                    // can still override; other server types start from 0.
                    if (reader.DatabaseServerType == DatabaseServerType.OnDemand)
                    {
                        // オンデマンドの場合の既定の保持時間
                        seconds = 10;
                    }

                    using (var profile = ProfileSettings.CreateCommonProfile(reader.AppId))
                    {
                        // GetInt receives the current seconds value as its fallback, so the
                        // profile entry is read on top of 10 for OnDemand or 0 otherwise.
                        seconds = profile.Sections["BPContext"].Entries["LogOnSessionCacheDuration"].GetInt(seconds);
                    }
                }
            }
            catch
            {
            }

            m_Duration = TimeSpan.FromSeconds(seconds);
        }
        #endregion

        #region メソッド

        /// <summary>
        /// キーに対応するログオン状態を取得する関数です。
        /// 
        /// キャッシュ時間内であれば取得できますので、取得できない場合は呼び出し元で初期化や
        /// ログオン処理を実施してください。
        /// </summary>
        /// <param name="key">ログオン状態を特定するための重複なしのキー項目</param>
        /// <param name="cache">キーに対応したデータを返すための出力引数</param>
        /// <returns>キーに対応するログオン状態を取得できた場合は真</returns>
        public bool TryGet(T key, out LogOnSessionState cache)
        {
            cache = null;

            // ロック
            lock (m_Caches)
            {
                LogOnSessionState value;
                if (!m_Caches.TryGetValue(key, out value))
                {
                    return false;
                }

                // The entry expires only when its age is strictly greater than the duration. With
                // 10 seconds, a state stored 10 seconds ago is still returned, while one stored 11
                // seconds ago is removed and false is returned.
                if (m_Duration < DateTime.Now - value.CacheTime)
                {
                    // キャッシュ保持時間をオーバーしているのでキャッシュ上から削除
                    m_Caches.Remove(key);
                    return false;
                }

                cache = value;
            }

            return true;
        }

        /// <summary>
        /// 新しいログオン情報をキャッシュするメソッドです。
        /// 
        /// 登録するログオンキャッシュに現在の時刻を記録します。
        /// 
        /// すでにキャッシュされている場合（TryGetが真を戻す）は上書きします。
        /// </summary>
        /// <param name="key">ログオン情報に対するキー</param>
        /// <param name="cache">キーに対応するログオン情報</param>
        public void Set(T key, LogOnSessionState cache)
        {
            // With a zero or negative duration nothing is stored, so TryGet then always returns
            // false.
            if (m_Duration <= TimeSpan.Zero)
            {
                return;
            }

            // ロック
            lock (m_Caches)
            {
                // Changes the caller's object. That same instance is stored and later returned by
                // TryGet, so changes made by either side are seen by the other.
                cache.CacheTime = DateTime.Now;
                m_Caches[key] = cache;
            }
        }

        /// <summary>
        /// 指定されたキーのログオン情報をキャッシュから削除します。
        /// </summary>
        /// <param name="key">キャッシュ状態を削除するキー</param>
        public void Clear(T key)
        {
            // ロック
            lock (m_Caches)
            {
                m_Caches.Remove(key);
            }
        }

        /// <summary>
        /// Empties the whole cache regardless of age; the duration read in the constructor is kept.
        /// </summary>
        public void ClearAll()
        {
            lock (m_Caches)
            {
                m_Caches.Clear();
            }
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// Fixed by the constructor; compared with each entry's age in TryGet and with zero in Set.
        /// </summary>
        private TimeSpan m_Duration;

        #endregion

        #region キャッシュ情報

        private Dictionary<T, LogOnSessionState> m_Caches = new Dictionary<T, LogOnSessionState>();

        #endregion
    }
}
