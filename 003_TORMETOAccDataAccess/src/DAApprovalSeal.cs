/*
 * Reads and writes approval seal (検印欄情報) rows through ApprovalSealGateway and mirrors each change
 * into a sync log kept by LocalDatabase. Delete removes every row, then logs the delete.
 * BatchInsert prepares one parameterized INSERT, runs it once per entity and logs the inserted
 * Ids. Select builds its SQL in one StringBuilder from the gateway's select phrase, optional lock
 * hints, the condition's WHERE terms and a default ORDER BY, and reads from the local cache
 * database when the condition asks for it. SyncCache copies all data of the table and any named
 * related tables into the cache; the other single-row and count methods throw TormetoDAException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;


namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    ///	検印欄情報データアクセスインタフェース
    /// </summary>
	/// <remarks>
	///	検印欄情報データアクセスインタフェース。<BR></BR>
	/// <BR></BR>
	///	Note        : 検印欄情報データアクセスインタフェース。
	/// <BR></BR>
	/// </remarks>
    [ExceptionContext("検印欄情報", "DAAPS", ServerLayerType.DataAccess), LoggingContext, SessionContext(SessionMode.FullAuto)]
    internal class DAApprovalSeal : ContextBoundObject
    {
        #region 定数定義

        //-----------------------------------------------------------------
        // エラー名、エラーコード定義
        //-----------------------------------------------------------------

        internal const string Info = "検印欄情報";       /// <remarks>エラーメッセージに使用されるクラスの名称</remarks>
        /// <summary>
        /// Info and ErrCode hold the same two values that the ExceptionContext attribute on the
        /// class is given.
        /// </summary>
        internal const string ErrCode = "DAAPS";         /// <remarks>エラーメッセージに使用されるクラスの識別コード</remarks>
 
        #endregion 定数定義

        #region 削除メソッド

        /// <summary>
		/// 検印欄情報削除メソッド
        /// </summary>
        /// <returns>削除されたレコードの数</returns>
        /// <remarks>
		/// 条件指定をしていないので、全ての検印欄情報が削除されます。
        /// </remarks>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete()
        {
        	// ゲートウェイの生成
        	ApprovalSealGateway gateway = new ApprovalSealGateway();
        	
        	// 削除を実行
        	int deleteCount = gateway.Delete();

        	// 削除同期ログをローカルDBに書く
        	LocalDatabase localDB = new LocalDatabase();
        	// The sync log is written only after gateway.Delete returns, and it is written even
        	// when deleteCount is 0. It records the Delete with the fixed criterion "Id > 0"
        	// rather than a list of removed Ids.
        	localDB.WriteSyncLog(gateway.TableName, SyncCommandType.Delete, "Id > 0");	
        	
        	// 削除代数を返す
        	return deleteCount;
        }	//	Delete

        #endregion 削除メソッド

        #region 登録メソッド

        /// <summary>
		/// 検印欄情報登録メソッド
        /// </summary>
		/// <param name="beApprovalSeals">新規登録対象のBEApprovalSealのリスト</param>
		/// <returns>登録したデータのリスト</returns>
        /// <remarks>
		/// 登録するbeApprovalSealsの内容に従い、検印欄情報レコードを登録します。
        /// </remarks>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual List<BEApprovalSeal> BatchInsert(List<BEApprovalSeal> beApprovalSeals)
        {
			//	ゲートウェイの取得
			ApprovalSealGateway gateway = new ApprovalSealGateway();

			//	Databaseクラスの生成
			Database database = new Database();

			//	登録更新日時の取得
			DateTime updatetime = DateTime.Now;

			//	登録SQLの実行
            InsertCommandBuilder ic = new InsertCommandBuilder(gateway.TableName);
            // Collects one "Id = n" string per entity for the sync log; for Ids 3 and 7 it holds
            // "Id = 3" and "Id = 7".
            List<string> criterias = new List<string>();

			//	項目の追加
			ic.Append( "Id", System.Data.DbType.Int32 );
			// SealType is stored as Int16; CreateFromReader reads it back with GetInt16 and casts
			// it to the SealType enum.
			ic.Append( "SealType", System.Data.DbType.Int16 );
			ic.Append( "PatternNumber", System.Data.DbType.Int32 );
			// Name and all five captions are declared as String parameters with size 10.
			ic.Append( "Name", System.Data.DbType.String, 10 );
			ic.Append( "FrameCount", System.Data.DbType.Int16 );
			ic.Append( "Caption1", System.Data.DbType.String, 10 );
			ic.Append( "Caption2", System.Data.DbType.String, 10 );
			ic.Append( "Caption3", System.Data.DbType.String, 10 );
			ic.Append( "Caption4", System.Data.DbType.String, 10 );
			ic.Append( "Caption5", System.Data.DbType.String, 10 );
			// UpdateTime is the last of the eleven columns, so it must also stay last in
			// CreateValues.
			ic.Append( "UpdateTime", System.Data.DbType.DateTime );

			// The command is prepared once, and every object[] from CreateValues is bound to it by
			// position. The Append order above and the CreateValues array must list the same
			// eleven fields in the same order.
			database.CreatePreparedCommand( ic.ToString(), ic.GetParameterArray() );
			int insertCount = 0;
			// On an empty list the loop body never runs, criterias stays empty, and only the final
			// flush call below adds to insertCount.
			beApprovalSeals.ForEach(delegate( BEApprovalSeal beApprovalSeal) { 
				// Every entity gets the one timestamp taken before the loop, so all rows of a
				// batch share the same UpdateTime, and the caller's entities are changed in place.
				beApprovalSeal.UpdateTime = updatetime;
				// insertCount sums the value each execution returns; the sync log below depends on
				// this total.
				insertCount += database.ExecutePreparedCommand( CreateValues( beApprovalSeal ) );
                criterias.Add(string.Format("Id = {0}", beApprovalSeal.Id));
			} );
			// After the loop, the result of ExecuteBufferingPreparedCommand is added to the same
			// total, so insertCount combines the per-row results with this final call.
			insertCount += database.ExecuteBufferingPreparedCommand();
			// The prepared command is cleared only after the last execute and the flush, so it is
			// not left on the Database instance.
			database.ClearPreparedCommand();

			// 登録に成功している場合は、同期ログを書く
			if( insertCount > 0 )
			{
				// 同期ログを書く
				LocalDatabase localDB = new LocalDatabase();
				// One log entry carries every collected criterion. It is skipped when the total
				// count is 0 or less, even if the criteria list is not empty.
				localDB.WriteSyncLog( gateway.TableName, TORMETO.BaseFramework.DB.SyncCommandType.Insert, criterias );
			}

            // The input list itself is returned, now holding the shared UpdateTime on each entity.
            return beApprovalSeals;

        }	//	End of BatchInsert

		/// <summary>配列生成メソッド</summary>
		/// <param name="beApprovalSeal">BEApprovalSealエンティティ</param>
		/// <returns>SQL文実行引数を格納した配列を返すObject型</returns>
		private object[] CreateValues( BEApprovalSeal beApprovalSeal )
		{
			//	配列の生成
			return new object[] {
				beApprovalSeal.Id,
				beApprovalSeal.SealType,
				beApprovalSeal.PatternNumber,
				beApprovalSeal.Name,
				beApprovalSeal.FrameCount,
				beApprovalSeal.Caption1,
				beApprovalSeal.Caption2,
				beApprovalSeal.Caption3,
				beApprovalSeal.Caption4,
				beApprovalSeal.Caption5,
				beApprovalSeal.UpdateTime,
			};

		}	// End of CreateValues( BEApprovalSeal beApprovalSeal )

        #endregion 登録メソッド

        #region 件数取得メソッド

        /// <summary>
		/// 検印欄情報件数取得メソッド
        /// </summary>
		/// <param name="beCondition">取得条件</param>
		/// <returns>引数で指定された条件で取得される検印欄情報レコード件数</returns>
        /// <remarks>
		///	引数で指定された条件に従い、検印欄情報レコードのデータ件数を取得します。
        /// </remarks>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual int SelectCount(BEApprovalSealCondition beCondition)
        {
			// 本メソッドは使用していない
			throw new TormetoDAException("使用しません。");
        }	//	SelectCount
        
        #endregion 件数取得メソッド

        #region 単一行登録メソッド
        
        /// <summary>
		/// 検印欄情報単一行登録メソッド
        /// </summary>
		/// <param name="beInsert">検印欄情報登録用条件</param>
		/// <returns>検印欄情報</returns>
        /// <remarks>
		///	引数の情報に基づいて、検印欄情報レコードにINSERTを行います。
        /// </remarks>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual BEApprovalSeal Insert(BEApprovalSeal beInsert)
        {
			// 本メソッドは使用していない
			throw new TormetoDAException("使用しません。");
		}	//	Insert
        
        #endregion 単一行登録メソッド

        #region 単一行削除メソッド
        
        /// <summary>
		/// 検印欄情報単一行削除メソッド
        /// </summary>
		/// <param name="beDelete">検印欄情報削除用条件</param>
		/// <returns>削除されたレコードの数</returns>
        /// <remarks>
		///	引数の情報に基づいて、検印欄情報レコードにDELETEを行います。
        /// </remarks>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(BEApprovalSeal beDelete)
        {
			// 本メソッドは使用していない
			throw new TormetoDAException("使用しません。");
		}	//	Delete(BEApprovalSeal)

        #endregion 単一行削除メソッド

        #region 単一行削除メソッド（IDを指定して削除する）
        
        /// <summary>
		/// 検印欄情報単一行削除メソッド
        /// </summary>
		/// <param name="id">検印欄情報削除用ID</param>
		/// <returns>削除された検印欄情報レコードの数</returns>
        /// <remarks>
		///	指定された検印欄情報のIDに基づいて、検印欄情報レコードにDELETEを行います。
        /// </remarks>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(int id)
        {
			// 本メソッドは使用していない
			throw new TormetoDAException("使用しません。");
		}	//	Delete(int)

        #endregion 単一行削除メソッド（IDを指定して削除する）

        #region 単一行更新メソッド
        
        /// <summary>
		/// 検印欄情報単一行更新メソッド
        /// </summary>
		/// <param name="beUpdate">検印欄情報更新用条件</param>
		/// <param name="updatedCount">更新件数格納用変数</param>
		/// <returns>検印欄情報</returns>
        /// <remarks>
		///	引数の情報に基づいて、検印欄情報レコードにUPDATEを行います。
        /// </remarks>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Update)]
        public virtual BEApprovalSeal Update(BEApprovalSeal beUpdate, out int updatedCount)
        {
			// 本メソッドは使用していない
			throw new TormetoDAException("使用しません。");
		}	//	Update
        
        #endregion 単一行更新メソッド

        #region プロテクテッドメソッド

		/// <summary>リーダから検印欄情報クラスにデータをセットする</summary>
		/// <param name="reader">リーダー</param>
		/// <returns>検印欄情報</returns>
		protected static BEApprovalSeal CreateFromReader( IDataReader reader )
		{
			//	クラスを生成
			BEApprovalSeal retBE = new BEApprovalSeal();
			// Columns are read by position, so the gateway's SelectPhrase must return Id,
			// SealType, PatternNumber, Name, FrameCount, Caption1–5 and UpdateTime in exactly this
			// order. The index moves on by one after each read, eleven reads in all.
			int index = 0;

			//	リーダからクラスへデータをセットする
			retBE.Id = reader.GetInt32( index++ );
			// The Int16 column value is cast straight to the enum, with no range check on the
			// number.
			retBE.SealType = ( TORMETO.Acc.BusinessEntity.SealType )reader.GetInt16( index++ );
			retBE.PatternNumber = reader.GetInt32( index++ );
			// The string columns and UpdateTime go through TableGateway helpers, while the numeric
			// columns use the reader's typed getters directly.
			retBE.Name = TableGateway.FromDBString( reader, index++ );
			retBE.FrameCount = reader.GetInt16( index++ );
			retBE.Caption1 = TableGateway.FromDBString( reader, index++ );
			retBE.Caption2 = TableGateway.FromDBString( reader, index++ );
			retBE.Caption3 = TableGateway.FromDBString( reader, index++ );
			retBE.Caption4 = TableGateway.FromDBString( reader, index++ );
			retBE.Caption5 = TableGateway.FromDBString( reader, index++ );
			retBE.UpdateTime = TableGateway.FromDBDateTime( reader, index++ );
			return retBE;
		}

		/// <summary>Selectメソッドで用いるWherePhrase構築</summary>
		/// <param name="whereQuery">Where構文</param>
		/// <param name="beCondition">検印欄情報取得条件</param>
		protected static void AppendWherePhrase( WhereQueryBuilder whereQuery, BEApprovalSealCondition beCondition )
		{
			// A null condition leaves whereQuery untouched. Only Id, SealType and PatternNumber
			// can filter; each is added with its operator, single value and collection.
			if ( beCondition == null )
				return;

			//	Where区の追加
			//	番号
			WhereQueryBuilderHelper.Append<Int32>( whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection );
			//	種別
			WhereQueryBuilderHelper.Append<SealType>( whereQuery, beCondition.SealTypeOperator, "SealType", beCondition.SealType, beCondition.SealTypeCollection );
			//	模様番号
			WhereQueryBuilderHelper.Append<Int32>( whereQuery, beCondition.PatternNumberOperator, "PatternNumber", beCondition.PatternNumber, beCondition.PatternNumberCollection );
		}

        #endregion プロテクテッドメソッド

        #region 複数行検索メソッド
        
        /// <summary>
		/// 検印欄情報検索メソッド
        /// </summary>
        /// <param name="beCondition">取得条件</param>
		/// <param name="withUpdlock">UPDロック取りの要否</param>
		/// <returns>引数で指定された条件で取得される検印欄情報</returns>
        /// <remarks>
		///	引数で指定された条件に従い、検印欄情報レコードのデータを検索します。
        /// </remarks>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEApprovalSeal> Select(BEApprovalSealCondition beCondition, bool withUpdlock)
        {
			//	戻り値用のリスト
			List<BEApprovalSeal> bes = new List<BEApprovalSeal>();

			//	取得に必要な情報の生成
			ApprovalSealGateway gateway = new ApprovalSealGateway();
			// whereQuery wraps this same StringBuilder. The append order therefore fixes the final
			// SQL: select phrase, SQL Server lock hint, WHERE terms, ORDER BY, then the PostgreSQL
			// lock hint at the very end.
			StringBuilder sql = new StringBuilder();
			// The WHERE builder also gathers the parameter values, and whereQuery.Parameters is
			// later passed to ExecuteReader with the finished SQL.
			WhereQueryBuilder whereQuery = new WhereQueryBuilder( sql );

			//	キャッシュアクセスを行うかのチェックを行う
			if (beCondition != null && beCondition.ByCache)
			{
				// キャッシュにアクセスするためのデータベースアクセスクラスを生成する
				gateway.DatabaseReader = new LocalDatabase();
			}

			//	SQLの生成
			//	基本SQLの追加
			sql.Append(gateway.SelectPhrase);

			//	Updockロックの指定
			if ( withUpdlock )
				sql.AppendFormat( " {0}", DatabaseFactory.GetLockHintForSqlServer( QueryLockHint.ForUpdate ) );

			//	WHERE句の追加
			if ( beCondition != null )
				AppendWherePhrase( whereQuery, beCondition );

			//	ソートの抽出
			List<string> orderbys = new List<string>();

			// ソート指定が無い場合、仕様通りのソート条件を使用する
			if ( beCondition != null ? beCondition.OrderBy == BEApprovalSealCondition.OrderByType.None : true )
			{
				// The default sort of SealType then PatternNumber applies when the condition is
				// null or its OrderBy is None. Any other OrderBy value leaves orderbys empty, so
				// no ORDER BY is added.
				orderbys.AddRange( new string[] { "SealType", "PatternNumber" } );
			}

			//	ソートの追加
			if ( orderbys.Count > 0 )
			{
				// 昇順
				bool asc = beCondition != null ? beCondition.OrderByDirection : true;

				//	ORDER文の生成
				StringBuilder orderby = new StringBuilder();
				// The direction comes from OrderByDirection, and is ascending when the condition
				// is null. With the default sort, the result is " ORDER BY " followed by the two
				// GetOrderbyColumn results joined by ", ".
				orderby.Append( " ORDER BY " );
				// byCache is passed to GetOrderbyColumn, so a column can be formatted differently
				// when the query runs against the local cache database.
				bool byCache = ( beCondition != null ? beCondition.ByCache : false );
				// ConvertAll keeps the list order, so SealType stays the primary key and
				// PatternNumber the secondary.
				orderby.Append( string.Join( ", ", orderbys.ConvertAll( delegate( string s ) { return DatabaseFactory.GetOrderbyColumn( s, asc, byCache ); } ).ToArray() ) );

				//	ORDERを追加
				sql.Append( orderby.ToString() );
			}

			//	Updockロックの指定
			if ( withUpdlock )
				sql.AppendFormat( " {0}", DatabaseFactory.GetLockHintForPostgeSql( QueryLockHint.ForUpdate ) );
					
			//	SQLの実行と結果の取得
			using ( IDataReader reader = gateway.ExecuteReader( sql, whereQuery.Parameters ) )
			{
				// Each row becomes one entity through CreateFromReader. The using block disposes
				// the reader even if reading throws, and no rows gives an empty list, not null.
				while ( reader.Read() )
				{
					//	取得結果をEntityクラスにして格納
					bes.Add( CreateFromReader( reader ) );
				}
			}

			//	Enitytyの配列を返す
			return bes;
        }	//	Select

        #endregion 複数行検索メソッド

        #region 複数行検索メソッド
        
        /// <summary>
		/// 検印欄情報検索メソッド
        /// </summary>
        /// <param name="beCondition">取得条件</param>
		/// <returns>引数で指定された条件で取得される検印欄情報</returns>
        /// <remarks>
		///	引数で指定された条件に従い、検印欄情報レコードのデータを検索します。
        /// </remarks>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEApprovalSeal> Select(BEApprovalSealCondition beCondition)
        {
        	// Delegates to the main Select without the update lock, so neither lock hint is
        	// appended.
        	return Select( beCondition, false );
        }	//	End of Select
        
        #endregion 複数行検索

        #region キャッシュ同期処理
        
        /// <summary>
		/// キャッシュ同期処理
        /// </summary>
		/// <param name="subTableNames">関連テーブル名</param>
		/// <returns>同期された件数</returns>
        /// <remarks>
		///	本データベースとキャッシュデータベースを同期をとります。
        /// </remarks>
        [TransactionSupport(TransactionMode.NotSupported)]
        [MethodException( ExceptionVerbType.Execute )]
		public virtual int SyncCache( params string[] subTableNames )
        {
			// ローカルDBにアクセスするクラス
			LocalDatabase localDB = new LocalDatabase();

			// テーブルゲートウェイクラス
			ApprovalSealGateway gateway = new ApprovalSealGateway();

        	// 親テーブルの同期を実行（関連テーブルも同時に同期される）
    		int cacheCount = localDB.Synchronize( DataSyncType.AllData, gateway.TableName, subTableNames );

    		//	取得された数を返す
    		return cacheCount;
		}	//	SyncCache

        #endregion キャッシュ同期処理

    }	//	class DAApprovalSeal

}	//	namespace TORMETO.Acc.DataAccess
