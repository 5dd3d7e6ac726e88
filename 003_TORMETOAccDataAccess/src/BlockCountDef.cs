/*
 * Holds fixed row-count limits for detail searches, IN-clause extraction and batch insert/update,
 * and picks the IN-clause limit at run time: the smaller local-database limit applies only when
 * the caller asks for cache use and the named table reports as synchronized.
 */
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 件数制限
    /// </summary>
    internal static class BlockCountDef
    {
        /// <summary>
        /// 明細検索の最大件数
        /// </summary>
        public const int SelectDetailBlockMaxCount = 100;
		/// <summary>
		/// IN句による対象レコード抽出の最大件数
		/// </summary>
		public const int UseInParamBlockMaxCount			= 2000;
		/// <summary>
		/// IN句による対象レコード抽出の最大件数
		/// (バッチ処理を用いて抽出のみ行う場合に用いる,ローカルDBに格納する)
		/// </summary>
		public const int UseInParamBlockMaxCountOnLocalDB	= 900;

        /// <summary>
        /// 一括登録の最大件数
        /// </summary>
        public const int BatchInsertBlockMaxCount = 10;

        /// <summary>
        /// 一括更新の最大件数
        /// </summary>
        public const int BatchUpdateBlockMaxCount = 10;

        /// <summary>
        /// IN句による対象レコード抽出の最大件数
        /// (バッチ処理を用いて抽出のみ行う場合に用いる)
        /// </summary>
        public static int GetUseInParamBlockMaxCount( bool byCache, string tableName )
        {
            // キャッシュ指定かつ指定テーブルがローカルDBと同期済みの場合はローカルDB用の件数を設定
            int count = UseInParamBlockMaxCount;

            // The && short-circuits, so a LocalDatabase is only created and queried when byCache
            // is true; with byCache false the result is 2000 and the local database is never
            // touched.
            if ( byCache && new LocalDatabase().IsSynchronized( tableName ) )
            {
                // Cached and synchronized, so 900 replaces 2000.
                count = UseInParamBlockMaxCountOnLocalDB;
            }

            return count;
        }
    }
}
