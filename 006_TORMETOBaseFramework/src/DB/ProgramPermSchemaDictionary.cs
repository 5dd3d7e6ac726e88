/*
 * Caches the application's permission types and its program permission hierarchy, loaded lazily
 * from three tables on first use and then served from memory. On the web, each of the three cached
 * values lives in the per-context BP cache; otherwise it lives in a static field. LoadDictionary
 * fills the cache under a lock. LoadDictionaryCore builds the permission type list, a tree of
 * program schemas linked by parent id, and the permission types of each program. ResetDictionary
 * clears everything so the next lookup reloads. JoinCurrentTransaction sets a flag that makes the
 * load run in the caller's current session instead of a separate system session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BusinessComponent.Common;
using TORMETO.Services;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// プログラム ID をキー, プログラム情報を値とする辞書型クラスです。
    /// </summary>
    /// <remarks>プログラム情報と、共通権限スキーマ (Common_App_ProgramPermSchema)、
    /// 共通権限タイプ (Common_App_ProgramPermType)、共通権限階層 (Common_App_ProgramHierarchy) 情報の対応関係を取得します。</remarks>
    internal static class ProgramPermSchemaDictionary
    {
        public const string ProgramPermTypeTable = "Common_App_ProgramPermType";
        public const string ProgramHierarchyTable = "Common_App_ProgramHierarchy";
        public const string ProgramPermSchemaTable = "Common_App_ProgramPermSchema";

        /// <summary>
        /// On the web the value is kept in the BP context cache under a fixed key, so each context
        /// sees its own list; otherwise one static list is shared by the whole process. Dictionary
        /// and JoinTransaction below follow the same rule.
        /// </summary>
        private static List<BECommonPermType> PermTypes
        {
            get
            {
                if (ServiceEnvironment.IsWeb)
                    return GetBPContextCache<List<BECommonPermType>>("ProgramPermSchemaDictionary.PermTypes");
                else
                    return s_BEPermTypes;
            }
            set
            {
                if (ServiceEnvironment.IsWeb)
                    SetBPContextCache("ProgramPermSchemaDictionary.PermTypes", value);
                else
                    s_BEPermTypes = value;
            }
        }

        private static Dictionary<string, BECommonProgramPermSchema> Dictionary
        {
            get
            {
                if (ServiceEnvironment.IsWeb)
                    return GetBPContextCache<Dictionary<string, BECommonProgramPermSchema>>("ProgramPermSchemaDictionary.Dictionary");
                else
                    return s_ProgramPermSchemaDictionary;
            }
            set
            {
                if (ServiceEnvironment.IsWeb)
                    SetBPContextCache("ProgramPermSchemaDictionary.Dictionary", value);
                else
                    s_ProgramPermSchemaDictionary = value;
            }
        }

        /// <summary>
        /// When true, LoadDictionaryCore neither opens nor closes a system session, so its queries
        /// run in the session already on the context.
        /// </summary>
        private static bool JoinTransaction
        {
            get
            {
                if (ServiceEnvironment.IsWeb)
                    return GetBPContextCache<bool>("ProgramPermSchemaDictionary.JoinTransaction");
                else
                    return s_JoinTransaction;
            }
            set
            {
                if (ServiceEnvironment.IsWeb)
                    SetBPContextCache("ProgramPermSchemaDictionary.JoinTransaction", value);
                else
                    s_JoinTransaction = value;
            }
        }

        private static T GetBPContextCache<T>(string key)
        {
            object cacheValue;
            // A missing key yields default(T): null for the list and the dictionary, false for the
            // flag. A fresh context therefore starts unloaded and outside any joined transaction.
            return CallContextAccessor.GetBPContext().Cache.TryGetValue(key, out cacheValue) ? (T)cacheValue : default(T);
        }

        private static void SetBPContextCache<T>(string key, T value)
        {
            CallContextAccessor.GetBPContext().Cache[key] = value;
		}
        
        /// <summary>
        /// プログラム ID をキー, プログラム情報を値として格納する辞書オブジェクトと
        /// サインイン時に現在のトランザクションを共有するように設定します。
        /// </summary>
        internal static void JoinCurrentTransaction()
		{
			// The flag must be set before LoadDictionary so that the load which follows uses the
			// current session. If the dictionary is already loaded, LoadDictionary returns it
			// without querying again.
			JoinTransaction = true;
            ProgramDictionary.JoinCurrentTransaction();
            LoadDictionary();
		}

        internal static void SetupDictionary(Dictionary<string, BECommonProgramPermSchema> dictionary)
		{
			if (dictionary == null)
			{
				throw new ArgumentNullException("dictionary");
			}

		    // Only the dictionary is replaced; PermTypes keeps whatever the last load or reset
		    // left. While this dictionary is non-null, LoadDictionary will not query the database.
		    Dictionary = dictionary;
		}

        /// <summary>プログラム情報が入った辞書オブジェクトを破棄します。</summary>
        internal static void ResetDictionary()
		{
            lock (s_SyncLock)
            {
                // Setting Dictionary to null is what makes the next LoadDictionary call reload.
                // Because the flag returns to false, that reload opens its own system session
                // again.
                PermTypes = new List<BECommonPermType>();
                Dictionary = null;
                JoinTransaction = false;
                ProgramDictionary.ResetDictionary();
            }
		}

        /// <summary>権限情報が入った辞書オブジェクトを初期化します。</summary>
        /// <remarks>
        /// 辞書オブジェクトはネットワーク環境では CallContext に格納され、
        /// スタンドアローン環境ではスレッドセーフに static フィールドに格納されます。
        /// </remarks>
        private static Dictionary<string, BECommonProgramPermSchema> LoadDictionary()
        {
            // The outer test skips the lock once data is loaded. The inner test stops a thread
            // that waited on the lock from loading a second time after another thread finished.
            if (Dictionary == null)
            {
                lock (s_SyncLock)
                {
                    if (Dictionary == null)
                    {
                        List<BECommonPermType> bePermTypes;
                        Dictionary<string, BECommonProgramPermSchema> dictionary = LoadDictionaryCore(out bePermTypes);
                        PermTypes = bePermTypes;
                        Dictionary = dictionary;
                    }
                }
            }

            return Dictionary;
		}

        /// <summary>
        /// 指定したプログラムが参照する共通権限情報を取得します。
        /// </summary>
        /// <param name="programId">プログラム ID</param>
        /// <returns>指定したプログラムの共通権限情報が入った BECommonProgramPermSchema オブジェクト</returns>
        public static BECommonProgramPermSchema FindProgramPermSchema(string programId)
        {
        	// The cached dictionary holds only top-level programs, those without a parent. A child
        	// program's id returns null here even when the hierarchy contains it; children are
        	// reached through the Children of their ancestors.
        	Dictionary<string, BECommonProgramPermSchema> dictionary = LoadDictionary();

		    return dictionary.ContainsKey(programId) ? dictionary[programId] : null;
		}

        /// <summary>
        /// 全ての共通権限情報を取得します。
        /// </summary>
        /// <returns></returns>
        public static List<BECommonProgramPermSchema> GetAllProgramPermSchemas()
        {
            Dictionary<string, BECommonProgramPermSchema> dictionary = LoadDictionary();

            List<BECommonProgramPermSchema> list = new List<BECommonProgramPermSchema>();

            // A new list is built on each call, so callers may change it without touching the
            // cache. The schema objects in it are the cached instances themselves.
            list.AddRange(dictionary.Values);

            return list;
		}

        private static List<BECommonPermType> s_BEPermTypes = new List<BECommonPermType>();
        private static Dictionary<string, BECommonProgramPermSchema> s_ProgramPermSchemaDictionary;
        private static bool s_JoinTransaction = false;
        private static object s_SyncLock = new object();

        /// <summary>
        /// 共通権限タイプを取得します。
        /// </summary>
        /// <param name="permType">共通権限タイプ</param>
        /// <returns></returns>
        public static BECommonPermType FindPermType(string permType)
        {
            LoadDictionary();

            // Find returns the first type whose Type string equals permType, compared
            // case-sensitively, or null when none matches.
            return GetAllPermTypes().Find(
                delegate (BECommonPermType bePermType)
                {
                    return (bePermType.Type == permType);
                }
                );
		}

        /// <summary>
        /// 全ての共通権限タイプを取得します。
        /// </summary>
        /// <returns></returns>
        public static List<BECommonPermType> GetAllPermTypes()
        {
            LoadDictionary();
            return PermTypes;
		}

        /// <summary>
        /// プログラムの権限の辞書オブジェクトのリソース管理を行います。
        /// データベースへのクエリ結果を格納するオブジェクトを初期化します。
        /// </summary>
        private static Dictionary<string, BECommonProgramPermSchema> LoadDictionaryCore(out List<BECommonPermType> bePermTypes)
        {
            Dictionary<string, BECommonProgramPermSchema> dictionary = new Dictionary<string, BECommonProgramPermSchema>();
            bePermTypes = new List<BECommonPermType>();

            BPContext context = CallContextAccessor.GetBPContext();

            // Unless a transaction has been joined, the context switches to a system session for
            // the queries. The finally block closes that session even when a query throws.
            if (!JoinTransaction)
            {
                //BPContextをシステム用に切り替える
                context.OpenSystemSession();
            }

            try
            {
                Database db = new Database();

                // A null AppId becomes an empty string. Quotes are doubled because the value is
                // spliced into the quoted literal of all three queries.
                string appId = (context.AppId ?? string.Empty).Replace("'", "''");

                StringBuilder sql = new StringBuilder();

                // ORDER BY OrderNumber keeps bePermTypes in display order; OrderNumber is read
                // with GetInt16.
                sql.AppendFormat("SELECT AppId, PermType, Name, OrderNumber FROM {0} WHERE (AppId = '{1}') ORDER BY OrderNumber",
                    ProgramPermTypeTable, appId);

                using (IDataReader reader = db.ExecuteReader(sql.ToString()))
                {
                    while (reader.Read())
                    {
                        BECommonPermType bePermType = new BECommonPermType();

                        int index = 0;

                        // The AppId column is read and discarded; index++ moves the ordinal on to
                        // PermType.
                        reader.GetString(index++);

                        bePermType.Type = reader.GetString(index++);

                        bePermType.Name = reader.GetString(index++);

                        bePermType.Order = reader.GetInt16(index++);

                        bePermTypes.Add(bePermType);
                    }
                }

                // join indexes every hierarchy row by ProgramId, while dictionary receives only
                // rows without a parent. Both hold the same objects, so linking children through
                // join also builds the tree reachable from dictionary.
                Dictionary<string, BECommonProgramPermSchema> join = new Dictionary<string, BECommonProgramPermSchema>();

                sql.Length = 0;

                sql.AppendFormat("SELECT AppId, ProgramId, ParentProgramId, OrderNumber, ReferTo FROM {0} WHERE (AppId = '{1}')",
                    ProgramHierarchyTable, appId);

                using (IDataReader reader = db.ExecuteReader(sql.ToString()))
                {
                    while (reader.Read())
                    {
                        BECommonProgramPermSchema schemaWithRelation = new BECommonProgramPermSchema();

                        int index = 0;

                        reader.GetString(index++); // AppId は使わない。

                        schemaWithRelation.ProgramId = reader.GetString(index++);

                        schemaWithRelation.Program = ProgramDictionary.Find(schemaWithRelation.ProgramId);

                        schemaWithRelation.ParentProgramId = TableGateway.FromDBString(reader, index++);

                        schemaWithRelation.Order = reader.GetInt16(index++);

                        schemaWithRelation.ReferenceProgramId = TableGateway.FromDBString(reader, index++);

                        // A duplicate ProgramId among top-level rows makes Add throw, whereas the
                        // join indexer just keeps the last row read for that id.
                        if (string.IsNullOrEmpty(schemaWithRelation.ParentProgramId))
                        {
                            dictionary.Add(schemaWithRelation.ProgramId, schemaWithRelation);
                        }

                        join[schemaWithRelation.ProgramId] = schemaWithRelation;
                    }
                }

                // Linking waits until every row is read because a child row may arrive before its
                // parent. For example, if rows come as B (parent A) then A (no parent), A.Children
                // holds B after this loop. Every non-empty ParentProgramId and ReferenceProgramId
                // must name a row of the same AppId, otherwise the lookup throws
                // KeyNotFoundException.
                foreach (string key in join.Keys)
                {
                    BECommonProgramPermSchema schema = join[key];

                    if (!string.IsNullOrEmpty(schema.ParentProgramId))
                    {
                        join[schema.ParentProgramId].Children.Add(schema);
                    }

                    if (!string.IsNullOrEmpty(schema.ReferenceProgramId))
                    {
                        join[schema.ReferenceProgramId].ReferredBy = true;
                    }
                }

                //権限スキーマ階層のソート
                foreach (BECommonProgramPermSchema schema in join.Values)
                {
                    if (schema.HasChild())
                    {
                        // Children are ordered ascending by Order through the difference. For
                        // orders 3 and 1 the comparer returns 2, which is positive, so the child
                        // with Order 1 comes first. List.Sort is not stable, so children with
                        // equal Order may come out in any order.
                        schema.Children.Sort(
                            delegate(BECommonProgramPermSchema s1, BECommonProgramPermSchema s2)
                            { return s1.Order - s2.Order; }
                            );
                    }
                }

                sql.Length = 0;

                sql.AppendFormat("SELECT AppId, ProgramId, PermType, PermDataType FROM {0} WHERE (AppId = '{1}')",
                    ProgramPermSchemaTable, appId);

                using (IDataReader reader = db.ExecuteReader(sql.ToString()))
                {
                    while (reader.Read())
                    {
                        int index = 0;

                        reader.GetString(index++); // AppId は使わない。

                        string programId = reader.GetString(index++);

                        string permType = reader.GetString(index++);

                        // The smallint value is cast to PermDataType without a range check, so a
                        // number not defined in the enum is kept as that raw value.
                        PermDataType dataType = (PermDataType)reader.GetInt16(index++);

                        // PermType stays null when the row names a type that is not among the
                        // types read by the first query.
                        BECommonProgramPermType bePermType = new BECommonProgramPermType
                        {
                            PermType = bePermTypes.Find(
                                    delegate(BECommonPermType bePermTy)
                                    {
                                        return (bePermTy.Type == permType);
                                    }),
                            DataType = dataType
                        };

                        // programId must exist in the hierarchy table, otherwise this throws
                        // KeyNotFoundException. Entries are appended in reader order, because this
                        // query has no ORDER BY.
                        join[programId].ProgramPermTypes.Add(bePermType);
                    }
                }
            }
            finally
            {
                if (!JoinTransaction)
                {
                    context.CloseSession();
                }
            }

            // Only top-level schemas are returned; the permission types go back to the caller
            // through the out parameter.
            return dictionary;
		}
    }
}
