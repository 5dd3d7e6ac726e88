/*
 * Caches the program master rows of the current unit, keyed by program ID, for lookups through
 * Find and FindProgramName. The dictionary and the JoinTransaction flag live in static fields
 * outside the web and in the BPContext cache when ServiceEnvironment.IsWeb is true. LoadDictionary
 * builds the dictionary lazily on first lookup under s_SyncLock, SetupDictionary installs a
 * ready-made one, and ResetDictionary drops it so the next lookup reloads. JoinCurrentTransaction
 * must come before the first load when an existing session should be reused, because
 * LoadDictionaryCore checks its flag before opening a system session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Services;


namespace TORMETO.BaseFramework.DB {
	/// <summary>
	/// プログラムマスタの情報クラス
	/// </summary>
	public static class ProgramDictionary {
		// 新規会社作成時に呼ばれる事があることや生存期間の理由から
		// シングルトンインスタンスではなくstatic変数でディクショナリを保持している
		private static Dictionary<string, BEProgram> s_ProgramDictionary;
		/// <summary>
		/// Backing value for JoinTransaction outside the web; while true, a load neither opens nor
		/// closes a session.
		/// </summary>
		private static bool s_JoinTransaction;

        /// <summary>
        /// プログラム一覧テーブル名
        /// </summary>
        public const string ProgramTable = "Common_App_Program";
        
        /// <summary>
        /// プログラムマスターを取得する。
        /// 初めて取得した場合はデータベースからプログラムマスターを取得する。
        /// </summary>
        private static Dictionary<string, BEProgram> Dictionary {
			get {
                // In web mode the value is read from the BPContext cache under a fixed key instead
                // of the static field.
                if (ServiceEnvironment.IsWeb) {
                    return GetBPContextCache<Dictionary<string, BEProgram>>("ProgramDictionary.Dictionary");
                }
                else
                {
                    return s_ProgramDictionary;
                }
			}
			set {
                if (ServiceEnvironment.IsWeb) {
                    SetBPContextCache<Dictionary<string, BEProgram>>("ProgramDictionary.Dictionary", value);
                }
                else
                {
                    s_ProgramDictionary = value;
                }
			}
		}

		/// <summary>
		/// グループ分けした場合の共通用トランザクション
		/// </summary>
		private static bool JoinTransaction {
			get {
                if (ServiceEnvironment.IsWeb) {
                    return GetBPContextCache<bool>("ProgramDictionary.JoinTransaction");
                }
                else
                {
                    return s_JoinTransaction;
                }
			}
			set {
                if (ServiceEnvironment.IsWeb) {
                    SetBPContextCache<bool>("ProgramDictionary.JoinTransaction", value);
                }
                else
                {
                    s_JoinTransaction = value;
                }
			}
		}
        
        /// <summary>
        /// BPContext.Cacheから指定したキーに保存されているインスタンスを取得します。
        /// </summary>
        /// <typeparam name="T">取得したい型</typeparam>
        /// <param name="key">キャッシュのキー</param>
        /// <returns>指定した型に変換されたキャッシュの内容</returns>
        private static T GetBPContextCache<T>(string key) {
            object obj;
            // A missing key returns default(T), which is null for the dictionary and false for the
            // flag, read by callers as not loaded and not joined.
            var keyExists = CallContextAccessor.GetBPContext().Cache.TryGetValue(key, out obj);
            if(keyExists) {
                // Throws InvalidCastException if the key holds a value of another type.
                return (T)obj;
            }
            return default(T);
        }

        /// <summary>
        /// BPContext.Cacheにインスタンスを保存します。
        /// </summary>
        /// <typeparam name="T">保存したいキャッシュの型</typeparam>
        /// <param name="key">キャッシュのキー</param>
        /// <param name="value">保存するインスタンス</param>
        private static void SetBPContextCache<T>(string key, T value) {
            // Overwrites any earlier entry under the same key.
            CallContextAccessor.GetBPContext().Cache[key] = value;
        }


        /// <summary>
        /// 既存のトランザクションを使用するための作業を行います。
        /// </summary>
        internal static void JoinCurrentTransaction() {
			// The flag is set before loading so the load runs on the caller's session; if the
			// dictionary is already loaded, nothing is reloaded.
			JoinTransaction = true;
			LoadDictionary();
		}

        /// <summary>
        /// 指定した辞書を使用できるように設定する
        /// </summary>
        /// <param name="dictionary">プログラム辞書</param>
        internal static void SetupDictionary(Dictionary<string, BEProgram> dictionary) {
            // A null dictionary would read as not loaded and trigger a reload, so it is rejected
            // here.
            if (dictionary == null) {
                throw new ArgumentNullException("dictionary");
            }
            Dictionary = dictionary;
        }

        /// <summary>
        /// 辞書の参照を解放する
        /// </summary>
        internal static void ResetDictionary() {
            // Takes the same lock as loading, so a reset cannot interleave with a load under the
            // lock.
            lock (s_SyncLock) {
                Dictionary = null;
                JoinTransaction = false;
            }
        }
        
        /// <summary>
        /// プログラム辞書が未作成の場合は作成する。
        /// </summary>
        private static Dictionary<string, BEProgram> LoadDictionary() {
            // Double-checked: the outer test skips the lock once loaded, and the inner test stops
            // a thread that waited on the lock from loading a second time.
            if (Dictionary == null) {
                lock (s_SyncLock) {
                    if (Dictionary == null) {
                        Dictionary = LoadDictionaryCore();
                    }
                }
            }
            // Reads the property again, so in web mode the value comes from the context cache.
            return Dictionary;
        }

        /// <summary>
        /// プログラムIDから、プログラム情報を検索する。
        /// 見つからなかった場合は、nullを返す。
        /// </summary>
        /// <param name="programId">プログラムID</param>
        /// <returns>プログラム情報</returns>
        public static BEProgram Find(string programId) {
            Dictionary<string, BEProgram> cache = LoadDictionary();
            // Lookup uses the dictionary's default case-sensitive comparer; a null programId
            // throws ArgumentNullException.
            if (cache.ContainsKey(programId)) {
                return cache[programId];
            }
            return null;
        }

		/// <summary>
        /// プログラムIDから、プログラム名を検索する。
        /// 見つからなかった場合は「（不明）」という名前を返す。
        /// </summary>
		/// <param name="programId">プログラムID</param>
		/// <returns>プログラム名</returns>
		public static string FindProgramName(string programId) {
            Dictionary<string, BEProgram> cache = LoadDictionary();
            if (cache.ContainsKey(programId)) {
                return cache[programId].ProgramName;
            }
            return "（不明）";
        }
        
		/// <summary>
        /// プログラム辞書を新規で作成する。
        /// </summary>
        private static Dictionary<string, BEProgram> LoadDictionaryCore() {
            Dictionary<string, BEProgram> result = new Dictionary<string, BEProgram>();

            BPContext context = CallContextAccessor.GetBPContext();
            if (!JoinTransaction) {
                context.OpenSystemSession();
            }

			try {
				Database database = new Database();
                StringBuilder sqlText = new StringBuilder();
              
                // カレントの単位のプログラムのみを取得する
                sqlText.AppendFormat("SELECT AppId, UnitId, ProgramId, ProgramName, TargetType FROM {0} WHERE (UnitId = '{1}')", ProgramTable, string.Format("{0}", context.UnitId).Replace("'", "''"));
            
                // Only rows whose UnitId equals the context's unit are read; the unit value is
                // embedded as a literal with single quotes doubled.
                using (IDataReader reader = database.ExecuteReader(sqlText.ToString(), CommandBehavior.Default))
                {

					while(reader.Read()) {
						BEProgram proginfo = new BEProgram();
						
						// Columns are read by position, so this order must match the SELECT list;
						// TargetType is read as a 16-bit integer and cast to ProgramTargetType.
						int ordinal = 0;
						proginfo.AppId = reader.GetString(ordinal++);
						// UnitId列は読み込み済みだが使っていない
						reader.GetString(ordinal++);
						proginfo.ProgramId = reader.GetString(ordinal++);
						proginfo.ProgramName = reader.GetString(ordinal++);
						proginfo.TargetType = (ProgramTargetType)reader.GetInt16(ordinal++);

						// Add throws if two rows share a ProgramId, and the load then fails
						// without caching anything.
						result.Add(proginfo.ProgramId, proginfo);
					}
				}
                // When module or option license templates exist, AdditionalProgramLoader merges
                // further program information into the same dictionary using the same database
                // object.
                if (BECommonEditionInfo.ModuleLicenseTemplates.Any() || BECommonEditionInfo.ExistsCalOptionLicenseTemplates()) {
                    AdditionalProgramLoader additionalLoader = new AdditionalProgramLoader(context.AppId, database);
                    if (BECommonEditionInfo.ModuleLicenseTemplates.Any()) {
                      additionalLoader.JoinModuleInfo(result);
                    }
                    if (BECommonEditionInfo.ExistsCalOptionLicenseTemplates()) {
                      additionalLoader.JoinOptionInfo(result);
                    }
                }
			} finally {
                // Only a session opened above is closed; a joined transaction's session is left
                // open.
                if (!JoinTransaction) {
                    context.CloseSession();
                }
			}
            return result;
        }

        /// <summary>
        /// Guards loading and resetting; being static, it is the one lock for every context in web
        /// mode too.
        /// </summary>
        private static object s_SyncLock = new object();
    }
}
