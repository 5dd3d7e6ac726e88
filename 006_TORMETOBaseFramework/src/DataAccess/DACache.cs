/*
 * Stores, reads and removes cached binary objects in the Common_App_Cache table through
 * Common_App_CacheGateway. Every row is tied to the AppId of the current call's BPContext, so
 * callers pass only a Guid key and an object name. Insert stamps the entity with the current local
 * time before writing it. Select builds its own WHERE clause with WhereQueryBuilder on top of the
 * gateway's select phrase, and maps the first matching row back to a BECache. The class attributes
 * attach exception, logging and session handling, and each method's attributes attach transaction
 * support.
 */
using System;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// キャッシュオブジェクトのデータアクセスコンポーネント
    /// </summary>
    [ExceptionContext(Name, Code + "000900", ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    internal class DACache : ContextBoundObject
    {
        #region コンポーネント情報
        /// <summary>コンポーネント名</summary>
        internal const string Name = "キャッシュオブジェクト";
        /// <summary>コンポーネントコード</summary>
        internal const string Code = "DACAC";
        #endregion

        #region データアクセスメソッド

        /// <summary>
        /// キャッシュオブジェクトをデータベースに挿入する
        /// </summary>
        /// <param name="beCache">BECache</param>
        /// <returns>挿入数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Insert( BECache beCache )
        {
            BPContext lp_BPContext = CallContextAccessor.GetBPContext();

            Common_App_CacheGateway lp_gateway = new Common_App_CacheGateway();

            // This sets the time on the caller's own BECache instance, so after the call the
            // caller holds the same timestamp that was written to the row.
            beCache.UpdateTime = DateTime.Now;

            return lp_gateway.Insert(
                lp_BPContext.AppId,
                beCache.Key.ToByteArray(),
                beCache.Name,
                beCache.Data,
                beCache.UpdateTime
                );
        }

        /// <summary>
        /// キャッシュオブジェクトをデータベースから選択する
        /// </summary>
        /// <param name="key">更新識別キー</param>
        /// <param name="objectName">オブジェクト名</param>
        /// <returns>キャッシュオブジェクト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BECache Select( Guid key, string objectName )
        {
            BPContext lp_BPContext = CallContextAccessor.GetBPContext();

            StringBuilder lp_query = new StringBuilder();

            Common_App_CacheGateway lp_gateway = new Common_App_CacheGateway();

            WhereQueryBuilder lp_queryBuilder = new WhereQueryBuilder( lp_query );

            lp_query.Append( lp_gateway.SelectPhrase );

            lp_queryBuilder.AppendString( "AppId", lp_BPContext.AppId, 10 );
            // Sixteen bytes is the length Guid.ToByteArray produces, and it matches the size the
            // gateway uses for the @Guid parameter.
            lp_queryBuilder.AppendBytes( "Guid", key.ToByteArray(), 16 );
            lp_queryBuilder.AppendString( "Name", objectName, 64 );

            BECache lp_beCache = null;

            using ( IDataReader reader = lp_gateway.ExecuteReader( lp_query, lp_queryBuilder.Parameters ) )
            {
                // Only the first row is read; when no row matches, the method returns null rather
                // than an empty BECache.
                if ( reader.Read() )
                {
                    lp_beCache = new BECache();
                    // Reader positions follow the gateway's column order: AppId, Guid, Name,
                    // BinaryImage, UpdateTime. The AppId value is read here and then discarded.
                    TableGateway.FromDBString( reader, 0 );
                    // The Guid(byte[]) constructor needs exactly 16 bytes, so a stored value of
                    // any other length makes this line throw.
                    lp_beCache.Key = new Guid( TableGateway.FromDBBytes( reader, 1 ) );
                    lp_beCache.Name = TableGateway.FromDBString( reader, 2 );
                    lp_beCache.Data = TableGateway.FromDBBytes( reader, 3 );
                    lp_beCache.UpdateTime = reader.GetDateTime( 4 );
                }
            }

            return lp_beCache;
        }

        /// <summary>
        /// キャッシュオブジェクトをデータベースから削除する
        /// </summary>
        /// <param name="key">更新識別キー</param>
        /// <param name="objectName">オブジェクト名</param>
        /// <returns>削除数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete( Guid key, string objectName )
        {
            BPContext lp_BPContext = CallContextAccessor.GetBPContext();

            Common_App_CacheGateway lp_gateway = new Common_App_CacheGateway();

            // The delete matches all three keys, so only the named object under this key is
            // removed, and only within the current AppId.
            return lp_gateway.Delete( lp_BPContext.AppId, key.ToByteArray(), objectName );
        }
        #endregion
    }
}
