/*
 * Keeps, for the whole process, a map from plugin type to plugin entry, read from the
 * Common_App_BCPlugin rows whose AppId matches the current context. FindBCPlugin calls
 * LoadDictionary, which fills the static field the first time under a lock. Later calls reuse that
 * map until ResetDictionary clears it. While the context's IsTormetoLmConnected flag is set,
 * nothing is read and every lookup returns null. SetupTestDictionary lets internal callers put a
 * prepared map in place instead of reading the table.
 */
namespace TORMETO.BaseFramework.DB
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;

	/// <summary>
	/// BCプラグイン情報のキャッシュを行います。
	/// </summary>
	public static class BCPluginDictionary
	{
		/// <summary>
		/// Serialises the first load and the reset, so two threads entering LoadDictionary together
		/// do not both query the table.
		/// </summary>
		private static object s_SyncLock = new object();
		/// <summary>
		/// Null means not loaded yet. Keys are PluginType values compared with the default string
		/// comparer, so lookups are case-sensitive.
		/// </summary>
		private static Dictionary<string, BEBCPlugin> s_BCPluginDictionary;
		public const string BCPluginTable = "Common_App_BCPlugin";

		/// <summary>
		/// キャッシュからBCプラグイン情報を取得します。
		/// </summary>
		/// <param name="pluginType">プラグイン種別</param>
		/// <returns>成功した場合はBCプラグイン情報をそれ以外はnullを返します</returns>
		public static BEBCPlugin FindBCPlugin(string pluginType)
		{
			// While this flag is set no map is ever read, so null here does not mean the type is
			// unregistered.
			if (CallContextAccessor.GetBPContext().IsTormetoLmConnected) // PCAライセンス管理サーバーと接続している場合
			{
				return null;
			}

			// Passing true makes a first load open a separate system session around its query.
			LoadDictionary(true);

			if (s_BCPluginDictionary.ContainsKey(pluginType))
			{
				return s_BCPluginDictionary[pluginType];
			}

			return null;
		}

		/// <summary>
		/// Session共通テーブルからBCプラグイン情報を読み込みキャッシュします。
		/// </summary>
		/// <param name="newSession">Session共通テーブルにアクセスする際にPCAApplicationServer.dllのCallContextを別Contextに切り替えるかどうか</param>
		public static void LoadDictionary(bool newSession)
		{
			if (CallContextAccessor.GetBPContext().IsTormetoLmConnected) // PCAライセンス管理サーバーと接続している場合
			{
				return;
			}

			if (s_BCPluginDictionary == null)
			{
				lock (s_SyncLock)
				{
					// Checked again inside the lock, so a thread that waited while another thread
					// loaded the map does not load it a second time.
					if (s_BCPluginDictionary == null)
					{
						s_BCPluginDictionary = LoadDictionaryCore(newSession);
					}
				}
			}
		}

		/// <summary>
		/// Session共通テーブルからBCプラグイン情報を読み込みます。
		/// </summary>
		/// <param name="newSession">Session共通テーブルにアクセスする際にPCAApplicationServer.dllのCallContextを別Contextに切り替えるかどうか</param>
		/// <returns>BCプラグイン情報が格納されたDictionary</returns>
		private static Dictionary<string, BEBCPlugin> LoadDictionaryCore(bool newSession)
		{
			Dictionary<string, BEBCPlugin> dictionary = new Dictionary<string, BEBCPlugin>();
			BPContext context = CallContextAccessor.GetBPContext();
			if (newSession)
			{
				context.OpenSystemSession();
			}

			try
			{
				Database db = new Database();
				StringBuilder sql = new StringBuilder();
				// The AppId is turned into text and each single quote is doubled before it is
				// placed inside the literal. For an AppId of O'X the clause reads AppId = 'O''X'.
				sql.AppendFormat("SELECT PluginType, AssemblyName, TypeName FROM {0} WHERE (AppId = '{1}')", BCPluginTable, string.Format("{0}", context.AppId).Replace("'", "''"));
				using (IDataReader dr = db.ExecuteReader(sql.ToString(), CommandBehavior.Default))
				{
					while (dr.Read())
					{
						BEBCPlugin be = new BEBCPlugin();
						int index = 0;
						// Values are read by position in the order of the SELECT list, so the list
						// and these reads must change together.
						be.PluginType = dr.GetString(index++);
						be.AssemblyName = dr.GetString(index++);
						be.TypeName = dr.GetString(index++);
						// Add throws on a repeated PluginType. That aborts the load and leaves the
						// static field null, so the next call tries again.
						dictionary.Add(be.PluginType, be);
					}
				}
			}
			finally
			{
				// The session opened above is closed even when the query or reading fails.
				if (newSession)
				{
					context.CloseSession();
				}
			}

			return dictionary;
		}

		/// <summary>
		/// テスト用の情報が格納されたDictionaryをキャッシュします。
		/// </summary>
		/// <param name="dictionary">テスト用の情報が格納されたDictionary</param>
		internal static void SetupTestDictionary(Dictionary<string, BEBCPlugin> dictionary)
		{
			if (dictionary == null)
			{
				throw new ArgumentNullException("dictionary");
			}

			s_BCPluginDictionary = dictionary;
		}

		/// <summary>
		/// キャッシュした情報をリセットします。
		/// </summary>
		internal static void ResetDictionary()
		{
			// Clearing under the lock means the next FindBCPlugin or LoadDictionary call reads the
			// table again.
			lock (s_SyncLock)
			{
				s_BCPluginDictionary = null;
			}
		}
	}
}
