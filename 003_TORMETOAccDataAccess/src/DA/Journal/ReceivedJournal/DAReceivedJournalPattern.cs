/*
 * Reads and writes rows of the ReceivedJournalPattern table, mapping each row to a
 * BEReceivedJournalPattern with its match and fee element groups. Every statement is built from
 * the single s_ColumnNames array: SELECT and INSERT list the columns in that order, UPDATE sets
 * each of them, and the reader and parameter builders walk the same order with a running index.
 * Reads either fetch the whole table or fetch by key ids in chunks, with optional update-lock
 * hints for SQL Server and PostgreSQL. Writes go through per-row INSERT, UPDATE and DELETE
 * commands, a batch insert helper for lists, and a bulk tax class update whose SQL is built
 * elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess.DA.Journal.ReceivedJournal {
	/// <summary>
	/// 入金仕訳パターンのディータアクセスレイヤ。
	/// </summary>
	[ExceptionContextAttribute( "仕訳設定", Code, ServerLayerType.DataAccess )]
	[SessionContextAttribute( SessionMode.FullAuto ), LoggingContextAttribute]
	internal class DAReceivedJournalPattern : ContextBoundObject {

		/// <summary>識別コード</summary>
		private const string Code = "DARJP";

		/// <summary>テーブル名</summary>
		private const string TableName = "ReceivedJournalPattern";

		/// <summary>カラム名列挙</summary>
		private static readonly string[] s_ColumnNames = new string[] {
			"TransactionDetailKeyId",
			"MgrId",
			"MainBuId",
			"MatchKmkId",
			"MatchHojoId",
			"MatchShoId",
			"MatchTaxClassId",
			"MatchTaxCalcMode",
			"MatchBuId",
			"FeeKmkId",
			"FeeHojoId",
			"FeeShoId",
			"FeeTaxClassId",
			"FeeTaxCalcMode",
			"FeeBuId",
			"FeeType",
			"FeeId",
			"FixedFeeValue",
			"Summary",
			"FeeSummary",
			"UpdateTime"
		};

		/// <summary>一意制約キー</summary>
		private static readonly string s_UniqueKey = s_ColumnNames[0];

		/// <summary>選択用SQL句</summary>
		private static readonly string s_SelectPhrase = string.Format( "SELECT {0} FROM {1}", string.Join( ", ", s_ColumnNames ), TableName );

        /// <summary>
        /// 指定条件に適合するデータを抽出し、一覧で返します。
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <param name="withUpdateLock">ロック発行有無を指定。</param>
        /// <returns>取引情報のリスト</returns>
        [MethodExceptionAttribute( ExceptionVerbType.Select )]
        [TransactionSupportAttribute( TransactionMode.NotSupported )]
        public virtual List<BEReceivedJournalPattern> Select( BEReceivedJournalPatternCondition condition, bool withUpdateLock ) {
            // A null condition and a condition whose KeyIdCollection is null are treated alike and
            // both fall through to a full-table read; a non-null but empty id collection still
            // takes the keyed path.
            if ( condition != null && condition.KeyIdCollection != null ) {
                return this.SelectByKeyIdCollection( condition.KeyIdCollection, withUpdateLock );
            }

            return this.SelectAll( withUpdateLock );
        }

		/// <summary>
		/// 全ての入金取引情報を取得します。
		/// </summary>
		/// <param name="withUpdateLock">ロック発行有無を指定。</param>
		/// <returns>取引情報のリスト</returns>
		private List<BEReceivedJournalPattern> SelectAll( bool withUpdateLock ) {
			// Passing null as the id collection leaves the key filter out of the query, so every
			// row is returned.
			return this.ExecuteSelectQuery( this.CreateSelectQuery( null, withUpdateLock ) ).ToList();
		}

		/// <summary>
		/// 入金取引IDリストを条件に、入金取引情報を取得します。
		/// </summary>
		/// <param name="keyIdCollection">入金取引IDリスト</param>
		/// <param name="withUpdateLock">ロック発行有無を指定。</param>
		/// <returns>取引情報のリスト</returns>
		private List<BEReceivedJournalPattern> SelectByKeyIdCollection( IEnumerable<int> keyIdCollection, bool withUpdateLock ) {
			// The id list is split by DACommonTool.SplitCollection, and one query is built and run
			// per chunk. The results are then concatenated in chunk order. The Select and
			// SelectMany are lazy, so no query runs until ToList drives them one after another.
			return DACommonTool.SplitCollection( keyIdCollection ).Select(
				idCollection => this.CreateSelectQuery( idCollection, withUpdateLock )
			).SelectMany(
				query => this.ExecuteSelectQuery( query )
			).ToList();
		}

		/// <summary>
		/// SELECT文を作成します。
		/// </summary>
		/// <param name="keyIdCollection">入金取引IDリスト</param>
		/// <param name="withUpdateLock">ロック発行有無を指定。</param>
		/// <returns>クエリビルダー</returns>
		private WhereQueryBuilder CreateSelectQuery( IEnumerable<int> keyIdCollection, bool withUpdateLock ) {
			// Each call starts a new builder from the shared SELECT text, so lock and filter
			// clauses never carry over between queries.
			WhereQueryBuilder builder = new WhereQueryBuilder( new StringBuilder( s_SelectPhrase ) );

			// The two lock hints are appended at different positions: the SQL Server hint right
			// after the table name and before the key filter, the PostgreSQL hint after the filter
			// at the end of the statement. Moving either append would put its hint in the wrong
			// part of the statement.
			if( withUpdateLock ) {
				builder.AppendQueryFormat( " {0}", DatabaseFactory.GetLockHintForSqlServer( QueryLockHint.ForUpdate ) );
			}

			if( keyIdCollection != null ) {
				// The filter is on the first column, TransactionDetailKeyId, which is the same
				// column as s_UniqueKey.
				builder.AppendCollection( s_ColumnNames[ 0 ], keyIdCollection );
			}

			if( withUpdateLock ) {
				builder.AppendQueryFormat( " {0}", DatabaseFactory.GetLockHintForPostgeSql( QueryLockHint.ForUpdate ) );
			}

			return builder;
		}

		/// <summary>
		/// 選択用クエリを実行し、エンティティを作成して返します。
		/// </summary>
		/// <param name="query">選択用クエリ</param>
		/// <returns>指定クエリの実行結果</returns>
		private IEnumerable<BEReceivedJournalPattern> ExecuteSelectQuery( WhereQueryBuilder query ) {
			// The reader is disposed when this block exits, so the rows must be fully read before
			// returning; CreateCollectionFromReader builds a List eagerly for exactly that reason,
			// and a lazy iterator here would read from a closed reader.
			using( IDataReader reader = new Database().ExecuteReader( query.ToString(), query.Parameters.ToArray(), CommandBehavior.Default ) ) {
				return this.CreateCollectionFromReader( reader );
			}
		}

		/// <summary>
		/// データリーダーから、テーブルデータの列挙を作成します。
		/// </summary>
		/// <param name="reader">データリーダー</param>
		/// <returns>テーブルエンティティの列挙</returns>
		private IEnumerable<BEReceivedJournalPattern> CreateCollectionFromReader( IDataReader reader ) {
			List<BEReceivedJournalPattern> list = new List<BEReceivedJournalPattern>();

			// Returns an empty list when the query matches no rows.
			while( reader.Read() ) {
				list.Add( this.CreateFromReader( reader ) );
			}

			return list;
		}

		/// <summary>
		/// データリーダーから、テーブルエンティティを作成します。
		/// </summary>
		/// <param name="reader">データリーダー</param>
		/// <returns>テーブルエンティティ</returns>
		private BEReceivedJournalPattern CreateFromReader( IDataReader reader ) {
			// The running ordinal must follow s_ColumnNames exactly; object initializers evaluate
			// left to right, so the assignments below must stay in column order. For example,
			// index 0 goes to the constructor as the key, FeeType is index 15, FixedFeeValue 17
			// and UpdateTime 20.
			int i = 0;

			// Tax calculation modes and the fee type are read as Int16 and cast to their enums,
			// matching the Int16 parameters used on write; the other ids are read as Int32 through
			// direct Get calls.
			return new BEReceivedJournalPattern( reader.GetInt32( i++ ) ) {
				MgrId = reader.GetInt32( i++ ),
				MainBuId = reader.GetInt32( i++ ),
				MatchElements = new BEJournalElements( BEJournalElements.JournalElementType.Fee ) {
					KmkId = reader.GetInt32( i++ ),
					HojoId = reader.GetInt32( i++ ),
					ShoId = reader.GetInt32( i++ ),
					TaxClassId = reader.GetInt32( i++ ),
					TaxCalcMode = ( TaxCalcMode )reader.GetInt16( i++ ),
					BuId = reader.GetInt32( i++ ),
				},
				FeeElements = new BEJournalFeeElements() {
					KmkId = reader.GetInt32( i++ ),
					HojoId = reader.GetInt32( i++ ),
					ShoId = reader.GetInt32( i++ ),
					TaxClassId = reader.GetInt32( i++ ),
					TaxCalcMode = ( TaxCalcMode )reader.GetInt16( i++ ),
					BuId = reader.GetInt32( i++ ),
					SelectedFeeType = ( FeeType )reader.GetInt16( i++ ),
					FeeId = reader.GetInt32( i++ ),
					FixedFeeValue = reader.GetDecimal( i++ )
				},
				SummaryText = reader.FromDBString( i++ ),
				FeeSummaryText = reader.FromDBString( i++ ),
				UpdateTime = reader.FromDBDateTime( i++ )
			};
		}

		/// <summary>
		/// 入金取引情報を登録します。
		/// </summary>
		/// <param name="target">取引情報</param>
		/// <returns>登録した取引情報</returns>
		[MethodExceptionAttribute( ExceptionVerbType.Insert )]
		[TransactionSupportAttribute( TransactionMode.NotSupported )]
		public virtual BEReceivedJournalPattern Insert( BEReceivedJournalPattern target ) {
			// Null is rejected before any database work starts, so no connection is created for a
			// bad call.
			if( target == null ) {
				throw AccExceptionFactory.CreateArgumentNullException( "target" );
			}

			Database database = new Database();
			// The caller's entity is stamped with the local current time before the insert, and
			// the same object is returned, so the caller sees the written UpdateTime.
			target.UpdateTime = DateTime.Now;

			// Produces "INSERT INTO ReceivedJournalPattern (TransactionDetailKeyId, MgrId, ...)
			// VALUES (@TransactionDetailKeyId, @MgrId, ...)". The key is supplied from the entity
			// and not generated by this statement.
			string sql = string.Format( "INSERT INTO {0} ({1}) VALUES ({2})",
				TableName,
				string.Join( ", ", s_ColumnNames ),
				string.Join( ", ", s_ColumnNames.Select( name => this.CreateParameterName( name ) ) ) );

			// The parameter names come from the same column array, so they line up with the @
			// placeholders in the statement.
			database.ExecuteCommand( sql, this.CreateCommandParameters( target ) );

			return target;
		}

		/// <summary>
		/// 入金取引情報を一括登録します。
		/// </summary>
		/// <param name="targets">仕訳候補元の情報</param>
		/// <returns>登録した取引情報</returns>
		[MethodExceptionAttribute( ExceptionVerbType.Insert )]
		[TransactionSupportAttribute( TransactionMode.NotSupported )]
		public virtual List<BEReceivedJournalPattern> Insert( IEnumerable<BEReceivedJournalPattern> targets ) {
			if( targets == null ) {
				throw AccExceptionFactory.CreateArgumentNullException( "targets" );
			}

			// The input is copied into a list once, so a lazy sequence is enumerated only a single
			// time and the same list can be returned.
			List<BEReceivedJournalPattern> list = targets.ToList();
			// An empty input returns at once without creating a batch command or touching the
			// database.
			if( list.Count == 0 ) {
				return list;
			}

			// The column definitions come from CreateBatchInsertCommandDataList. Unlike the
			// single-row Insert, this path does not stamp UpdateTime, so each entity's existing
			// value is written.
			BatchInsertCommand<BEReceivedJournalPattern> command = new BatchInsertCommand<BEReceivedJournalPattern>(
				TableName, 10, this.CreateBatchInsertCommandDataList(), null, 0 );

			command.Execute( list );

			return list;
		}

		/// <summary>
		/// 入金取引情報を更新します。
		/// </summary>
		/// <param name="target">取引情報</param>
		/// <returns>更新した取引情報</returns>
		[MethodExceptionAttribute( ExceptionVerbType.Modify )]
		[TransactionSupportAttribute( TransactionMode.NotSupported )]
		public virtual BEReceivedJournalPattern Update( BEReceivedJournalPattern target ) {
			// Null is rejected before the timestamp is set or any SQL is built.
			if( target == null ) {
				throw AccExceptionFactory.CreateArgumentNullException( "target" );
			}

			Database database = new Database();
			target.UpdateTime = DateTime.Now;

			// Produces "UPDATE ReceivedJournalPattern SET TransactionDetailKeyId =
			// @TransactionDetailKeyId, MgrId = @MgrId, ... WHERE TransactionDetailKeyId =
			// @TransactionDetailKeyId". The key parameter serves both the SET list and the WHERE
			// clause, so the same parameter array from CreateCommandParameters fits the statement.
			string sql = string.Format( "UPDATE {0} SET {1} WHERE {2}",
				TableName,
				string.Join( ", ", s_ColumnNames.Select( name => this.CreateEqualParameterPhrase( name ) ) ),
				this.CreateEqualParameterPhrase( s_UniqueKey ) );

			// The affected-row count from ExecuteCommand is discarded, and the stamped target is
			// returned whether or not a row matched.
			database.ExecuteCommand( sql, this.CreateCommandParameters( target ) );

			return target;
		}

		/// <summary>
		/// 入金取引情報を削除します。
		/// </summary>
		/// <param name="target">取引情報</param>
		/// <returns>削除件数</returns>
		[MethodExceptionAttribute( ExceptionVerbType.Delete )]
		[TransactionSupportAttribute( TransactionMode.NotSupported )]
		public virtual int Delete( BEReceivedJournalPattern target ) {
			if( target == null ) {
				throw AccExceptionFactory.CreateArgumentNullException( "target" );
			}

			Database database = new Database();

			// Only the key column is used, so the remaining fields of the target play no part in
			// the delete.
			string sql = string.Format( "DELETE FROM {0} WHERE {1}",
				TableName, this.CreateEqualParameterPhrase( s_UniqueKey ) );

			// Returns the affected-row count, which is 0 when no row has the given KeyId.
			return database.ExecuteCommand( sql, DatabaseFactory.CreateParameter( this.CreateParameterName( s_UniqueKey ), DbType.Int32, target.KeyId ) );
		}
		/// <summary>
		/// テーブルエンティティから、パラメータの配列を生成します。
		/// </summary>
		/// <param name="target">テーブルエンティティ</param>
		/// <returns>パラメータの配列</returns>
		private IDbDataParameter[] CreateCommandParameters( BEReceivedJournalPattern target ) {
			// The index walks s_ColumnNames in step with the property list, so adding or
			// reordering a column requires the same change here, in CreateFromReader and in the
			// batch list. MatchElements and FeeElements are dereferenced, so both must be
			// non-null.
			int i = 0;
			// Enum-backed values are cast to short to match their Int16 types. Text and dates pass
			// through TableGateway converters, the counterparts of the FromDB calls used when
			// reading.
			return new IDbDataParameter[] {
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.KeyId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.MgrId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.MainBuId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.MatchElements.KmkId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.MatchElements.HojoId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.MatchElements.ShoId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.MatchElements.TaxClassId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int16, ( short )target.MatchElements.TaxCalcMode ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.MatchElements.BuId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.FeeElements.KmkId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.FeeElements.HojoId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.FeeElements.ShoId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.FeeElements.TaxClassId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int16, ( short )target.FeeElements.TaxCalcMode ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.FeeElements.BuId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int16, ( short )target.FeeElements.SelectedFeeType ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Int32, target.FeeElements.FeeId ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.Decimal, target.FeeElements.FixedFeeValue ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.String, TableGateway.ToDBString( target.SummaryText ) ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.String, TableGateway.ToDBString( target.FeeSummaryText ) ),
				DatabaseFactory.CreateParameter( this.CreateParameterName( s_ColumnNames[ i++ ] ), DbType.DateTime, TableGateway.ToDBDateTime( target.UpdateTime ) )
			};
		}

		/// <summary>
		/// 一括登録時に使用するデータリストを作成します。
		/// </summary>
		/// <returns>データリスト</returns>
		private List<BatchCommandData<BEReceivedJournalPattern>> CreateBatchInsertCommandDataList() {
			// Each entry pairs a column name and DbType with an accessor on the entity, in the
			// same order as s_ColumnNames. The string columns carry a size of 256, and the other
			// entries pass null for the size.
			int i = 0;
			return new List<BatchCommandData<BEReceivedJournalPattern>>() {
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.KeyId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.MgrId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.MainBuId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.MatchElements.KmkId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.MatchElements.HojoId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.MatchElements.ShoId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.MatchElements.TaxClassId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int16, null, entity => entity.MatchElements.TaxCalcMode ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.MatchElements.BuId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.FeeElements.KmkId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.FeeElements.HojoId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.FeeElements.ShoId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.FeeElements.TaxClassId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int16, null, entity => entity.FeeElements.TaxCalcMode ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.FeeElements.BuId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int16, null, entity => entity.FeeElements.SelectedFeeType ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Int32, null, entity => entity.FeeElements.FeeId ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.Currency, null, entity => entity.FeeElements.FixedFeeValue ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.String, 256, entity => TableGateway.ToDBString( entity.SummaryText ) ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.String, 256, entity => TableGateway.ToDBString( entity.FeeSummaryText ) ),
				new BatchCommandData<BEReceivedJournalPattern>( s_ColumnNames[ i++ ], DbType.DateTime, null, entity => TableGateway.ToDBDateTime( entity.UpdateTime ) )
			};
		}

		/// <summary>
		/// テーブルのカラム名からパラメータ名を生成します。
		/// </summary>
		/// <param name="itemName">カラム名</param>
		/// <returns>パラメータ名</returns>
		private string CreateParameterName( string itemName ) {
			// Turns a column name into its parameter name, e.g. "MgrId" becomes "@MgrId"; every
			// statement in the class relies on this one mapping for its names.
			return string.Format( "@{0}", itemName );
		}

		/// <summary>
		/// テーブルのカラム名から等価式を生成します。
		/// </summary>
		/// <param name="itemName">カラム名</param>
		/// <returns>SQL句</returns>
		private string CreateEqualParameterPhrase( string itemName ) {
			// Builds an equality between a column and its parameter, e.g. "MgrId = @MgrId"; used
			// for both the UPDATE SET list and the key conditions.
			return string.Format( "{0} = {1}", itemName, this.CreateParameterName( itemName ) );
		}

		/// <summary>
		///入金仕訳パターンテーブルの8%→6.24%軽減税率更新処理。
		/// </summary>
		/// <returns>更新行数</returns>
		[MethodExceptionAttribute( ExceptionVerbType.Modify )]
		[TransactionSupportAttribute( TransactionMode.NotSupported )]
		public virtual int Update8PercentTaxClass() {
			// The statement comes from UpdateTaxClassQueryCreator, given this table and the two
			// tax class columns, MatchTaxClassId and FeeTaxClassId. It runs without parameters and
			// returns the number of rows changed.
			return new Database().ExecuteCommand(
				UpdateTaxClassQueryCreator.CreateUpdate8PercentTaxClassQuery( TableName,
				new string[] { "MatchTaxClassId", "FeeTaxClassId" }, true, String.Empty ) );
		}
	}
}
