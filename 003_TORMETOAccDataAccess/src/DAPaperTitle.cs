/*
 * Reads and maintains the PaperTitle table, and records changes in a sync log kept by
 * LocalDatabase. Select can read from LocalDatabase instead of the default reader when byCache is
 * set. It filters by program Id, orders by ProgramId and then OutputOrder, and maps rows by
 * position in CreateFromReader. BatchUpdate and DeleteAll change the table through
 * PaperTitleGateway and then write a sync log entry. SyncCache copies the server master into the
 * local copy through LocalDatabase.Synchronize.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	#region DAPaperTitle_Ex  帳票タイトル
	/// <summary>
	/// 帳票タイトルのデータアクセスクラス
	/// </summary>
	[ExceptionContext(DAPaperTitle.Info, DAPaperTitle.ErrCode, ServerLayerType.DataAccess),
	LoggingContext,
	SessionContext(SessionMode.FullAuto)]
	internal class DAPaperTitle : ContextBoundObject
	{
		#region 内部定数
		/// <summary>データアクセスクラス情報</summary>
		internal const string Info = "帳票タイトル";
		/// <summary>データアクセスクラスエラーコード</summary>
		internal const string ErrCode = "DAPTI";
		#endregion


		#region Update  更新
		/// <summary>
		/// ビジネスエンティティの値を更新します。（一括）
		/// </summary>
		/// <param name="beUpdateList">更新対象のビジネスエンティティリスト</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新した帳票タイトルエンティティリスト</returns>
		/// <remarks>大量データ対策として常に複数操作コマンドで実行。</remarks>
		[MethodException(ExceptionVerbType.Update),
		TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEPaperTitle> BatchUpdate(List<BEPaperTitle> beUpdateList, out int updatedCount)
		{
			PaperTitleGateway gateway = new PaperTitleGateway();

			// The gateway returns the program Ids it touched, and these become the keys of the
			// sync log entry.
			List<string> programIdList = gateway.BatchUpdate(beUpdateList, out updatedCount);

			// The sync log is written only when at least one row was updated.
			if (0 < updatedCount)
			{
				LocalDatabase database = new LocalDatabase();
				database.WriteSyncLog("PaperTitle", SyncCommandType.Update, programIdList);
			}

			// Returns the input list itself.
			return beUpdateList;
		}
		#endregion Update


		#region Select  検索
		/// <summary>
		/// ビジネスエンティティの値を取得します。
		/// </summary>
		/// <param name="programId">プログラムID</param>
		/// <param name="withUpdlock">更新ロックを掛けるか</param>
		/// <param name="byCache">キャッシュからか</param>
		/// <returns>データを格納したリスト（該当データ無し時は空のリスト）</returns>
		[MethodException(ExceptionVerbType.Select),
		TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEPaperTitle> Select(string programId, bool withUpdlock, bool byCache)
		{
			// 戻り値
			List<BEPaperTitle> beList = new List<BEPaperTitle>();

			// ゲートウェイクラス
			PaperTitleGateway gateway = new PaperTitleGateway();

			// SQL文生成
			StringBuilder sqlSelect = new StringBuilder();
			WhereQueryBuilder sqlWhere = new WhereQueryBuilder(sqlSelect);

			// キャッシュから取得するか
			if (byCache)
			{
				// The reader is swapped before the query runs, so the whole Select, including
				// ORDER BY, targets the local database.
				gateway.DatabaseReader = new LocalDatabase();
			}

			sqlSelect.Append(gateway.SelectPhrase);
			if (withUpdlock)
			{
				sqlSelect.AppendFormat(" {0}",
					TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			#region where

			WhereQueryBuilderHelper.AppendString(sqlWhere, WhereQueryOperator.EqualTo,
												 BEPaperTitle.PROGRAM_ID_FIELD, programId, null,
												 4);
			#endregion where

			// order by
			StringBuilder orderByPhrase = new StringBuilder();

			orderByPhrase.Append(" ORDER BY");
			// byCache is passed on because the query may run against the local database rather
			// than the server.
			orderByPhrase.Append(DatabaseFactory.GetOrderbyColumn(" ProgramId", true, byCache) + ",");
			orderByPhrase.Append(DatabaseFactory.GetOrderbyColumn(" OutputOrder", true, byCache));

			sqlSelect.Append(orderByPhrase);

			// The PostgreSQL hint goes after ORDER BY, while the SQL Server hint sits directly
			// after the select phrase.
			if (withUpdlock)
			{
				sqlSelect.AppendFormat(" {0}",
					TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// SQL実行
			using (IDataReader reader = gateway.ExecuteReader(sqlSelect, sqlWhere.Parameters))
			{
				while (reader.Read())
				{
					// ビジネスエンティティ取得し、リストに追加する
					beList.Add(CreateFromReader(reader));
				}
			}

			return beList;
		}
		#endregion Select


		#region DeleteAll   帳票タイトルの全削除
		/// <summary>
		/// 帳票タイトルの全削除
		/// </summary>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete),
		TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteAll()
		{
			PaperTitleGateway gateway = new PaperTitleGateway();

			// The delete goes through the gateway.
			int deleteCount = gateway.DeleteAll();

			LocalDatabase database = new LocalDatabase();
			// The sync log entry is written even when nothing was deleted, and it records the
			// fixed condition "PaperType > 0" rather than a list of keys.
			database.WriteSyncLog("PaperTitle", SyncCommandType.Delete, "PaperType > 0");

			return deleteCount;
		}
		#endregion DeleteAll  帳票タイトルの全削除


		#region SyncCache  キャッシュ同期
		/// <summary>
		/// サーバー上のマスタで、ローカル上のマスタを更新します。
		/// </summary>
		/// <param name="subTableNames">同期対象のサブテーブル名</param>
		/// <returns>更新件数</returns>
		/// <remarks>同期 UpdateCount && InsertCount</remarks>
		[MethodException(ExceptionVerbType.SyncCache),
		TransactionSupport(TransactionMode.Supported)]
		public virtual int SyncCache(params string[] subTableNames)
		{
			LocalDatabase database = new LocalDatabase();
			PaperTitleGateway gateway = new PaperTitleGateway();

			// Returns the count reported by Synchronize for the gateway's table name and the given
			// sub-table names.
			return database.Synchronize(DataSyncType.Master, gateway.TableName, subTableNames);
		}
		#endregion SyncCache  キャッシュ同期


		#region SyncWrite  作業ログ書き込み
		/// <summary>
		/// 帳票タイトルの作業ログを書き込み
		/// </summary>  
		/// <remarks>ビルドマスタ部分を作業ログに書く</remarks>
		[MethodException(ExceptionVerbType.Update),
		TransactionSupport(TransactionMode.Supported)]
		public virtual void WriteSyncLog()
		{
			LocalDatabase database = new LocalDatabase();
			// Logs the same fixed condition as DeleteAll, but as an update.
			database.WriteSyncLog("PaperTitle", SyncCommandType.Update, "PaperType > 0");
		}
		#endregion


		#region コンストラクタ
		/// <summary>
		/// クラスのContext情報の初期化
		/// </summary>
		public DAPaperTitle()
		{
		}
		#endregion コンストラクタ

		/// <summary>
		/// IDataReaderからビジネスエンティティを生成します。
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>ビジネスエンティティ</returns>
		protected static BEPaperTitle CreateFromReader(IDataReader reader)
		{
			// ビジネスエンティティ生成
			BEPaperTitle be = new BEPaperTitle();

			// 取得順序
			int order = 0;

			// フィールドごとにデータを取得する
			be.PaperType = (PaperTitleType)reader.GetInt32(order++);
			// Columns are read by position, so this order must match the select phrase: paper
			// type, program Id, output order, label, name, maximum length, update time.
			be.ProgramId = TableGateway.FromDBString(reader, order++);
			be.OutputOrder = reader.GetInt32(order++);
			be.LabelText = TableGateway.FromDBString(reader, order++);
			be.Name = TableGateway.FromDBString(reader, order++);
			be.MaxLength = reader.GetInt32(order++);
			be.UpdateTime = TableGateway.FromDBDateTime(reader, order++);

			return be;
		}

	}
	#endregion DAPaperTitle_Ex
}
