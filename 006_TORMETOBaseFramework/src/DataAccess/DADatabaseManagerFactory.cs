/*
 * Supplies DADatabaseManager instances whose concrete class matches the database server type
 * reported by the base factory. Instance creates the single factory lazily and registers the type
 * mapping before storing it. ResetInstance builds and stores a new mapped factory every time it is
 * called, so code that fetches Instance afterwards gets mappings based on the current server type.
 * CreateDADatabaseManager asks the base class to build whichever class is mapped to
 * DADatabaseManager.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// DADatabaseManagerを管理する DADatabaseManagerFactory クラスの実装を行います。
    /// </summary>
    internal class DADatabaseManagerFactory : DAFactoryBase
    {
        /// <summary>
        /// DADatabaseManagerFactory のシングルトンです。
        /// </summary>
        private static DADatabaseManagerFactory s_Singleton;

        /// <summary>
        /// Guards both the lazy creation and the replacement, so the two never run at the same
        /// time.
        /// </summary>
        private static object s_SyncLock = new object();

        /// <summary>
        /// DADatabaseManagerFactory のシングルトンを取得します。
        /// </summary>
        public static DADatabaseManagerFactory Instance
        {
            get
            {
                // Double-checked locking: only the first callers take the lock, and a thread that
                // waited on it tests again before building.
                if (s_Singleton == null)
                {
                    lock (s_SyncLock)
                    {
                        if (s_Singleton == null)
                        {
                            DADatabaseManagerFactory instance = new DADatabaseManagerFactory();
                            instance.InitializeTypeMapping();

                            s_Singleton = instance;
                        }
                    }
                }
                return s_Singleton;
            }
        }

        /// <summary>
        /// DADatabaseManagerFactory のシングルトンを再構築します。
        /// </summary>
        public static void ResetInstance()
        {
            lock (s_SyncLock)
            {
                // Unlike Instance, there is no null test here, so the current instance is replaced
                // on every call.
                DADatabaseManagerFactory instance = new DADatabaseManagerFactory();
                instance.InitializeTypeMapping();

                s_Singleton = instance;
            }
        }


        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        public DADatabaseManagerFactory()
        {
        }

        /// <summary>
        /// 型の対応付けを初期化します。
        /// </summary>
        private void InitializeTypeMapping()
        {
            // データベースの種類ごとに対応クラスを対応付け
            switch (this.ServerType)
            {
                // PostgreSQL
                case DatabaseServerType.Postgres:
                    this.SetTypeMapping(
                        typeof(DADatabaseManager),
                        typeof(DADatabaseManagerPostgres));
                    break;
                // SaaS
                case DatabaseServerType.SaaS:
                    this.SetTypeMapping(
                        typeof(DADatabaseManager),
                        typeof(DADatabaseManagerSaaS));
                    break;
                // SQL Server
                case DatabaseServerType.Sql:
                    // データベースのバージョンを取得
                    IDictionary<string, Object> dictionary = Database.GetVersion();
                    // 2000以前用
                    if ((int)dictionary["majorversion"] <= 8)
                    {
                        // The major version comes from the server through Database.GetVersion: 8
                        // or lower selects the SQL 2000 class, and 10 or higher selects the SQL
                        // 2008 class below.
                        this.SetTypeMapping(
                            typeof(DADatabaseManager),
                            typeof(DADatabaseManagerSql2000));
                    }
                    // 2008以降用
                    else if (10 <= (int)dictionary["majorversion"])
                    {
                        this.SetTypeMapping(
                            typeof(DADatabaseManager),
                            typeof(DADatabaseManagerSql2008));
                    }
                    break;
                // SQLite
                case DatabaseServerType.SQLite:
                    this.SetTypeMapping(
                        typeof(DADatabaseManager),
                        typeof(DADatabaseManagerSqlite));
                    break;
            }
        }

        /// <summary>
        /// 適切な DADatabaseManager インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDADatabaseManager インスタンス。</returns>
        public virtual DADatabaseManager CreateDADatabaseManager()
        {
            // Returns whatever CreateInstance builds for the DADatabaseManager key, using the
            // mapping set in InitializeTypeMapping.
            return (DADatabaseManager)this.CreateInstance(typeof(DADatabaseManager));
        }
    }
}
