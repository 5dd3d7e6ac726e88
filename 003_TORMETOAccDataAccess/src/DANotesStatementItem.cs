/*
 * Reads, inserts, updates and deletes rows of the NotesStatementItem table. Select joins the
 * gateway's select phrase, optional lock hints and an optional IN filter on header Ids, then maps
 * each row with CreateFromReader, which reads columns by position. BatchInsert and BatchUpdate
 * split their input into chunks of at most ten and run one batch command per chunk, with the
 * column mapping built by CreateEntityDataList. BatchDelete removes rows by Id in IN lists of up
 * to 2000. BatchDeleteByRefMasterId deletes by one referenced master column, chosen from the entry
 * item type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	#region DANotesStatementItem_Ex  注記・附属明細書（明細）

	/// <summary>
	/// 注記・附属明細書（明細）のデータアクセスクラス
	/// </summary>
	[ExceptionContext(DANotesStatementItem.Info, DANotesStatementItem.ErrCode,
		 ServerLayerType.DataAccess)]
	[SessionContext(SessionMode.FullAuto), LoggingContext]
	internal class DANotesStatementItem : ContextBoundObject
	{
		#region 内部定数
		/// <summary>データアクセスクラス情報</summary>
		internal const string Info = "注記・附属明細書の集計設定";

		/// <summary>データアクセスクラスエラーコード</summary>
		internal const string ErrCode = "DANSI";

		#endregion

		#region 内部メソッド

		/// <summary>
		/// SQLのWHERE句を連結する。
		/// </summary>
		/// <param name="whereQuery">WHERE句ビルダ</param>
		/// <param name="headerIdList">見出し情報Idリスト</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, List<int> headerIdList)
		{
			// With no Ids, no condition is added, so Select returns every row of the table rather
			// than none.
			if (headerIdList == null || headerIdList.Count == 0)
			{
				return;
			}

			// Adds an IN condition on the header Id column covering the whole list.
			WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.In,
				BENotesStatementItem.NOTES_STATEMENT_HEADER_ID_FIELD, headerIdList[0], headerIdList);
		}
		#endregion 内部メソッド

		#region Select

		/// <summary>
		/// ビジネスエンティティの値を取得します。
		/// </summary>
		/// <param name="headerIdList">見出し情報Idリスト</param>
		/// <returns>データを格納したリスト（該当データ無し時は空のリスト）</returns>
		[TransactionSupport(TransactionMode.Supported),
		MethodException(ExceptionVerbType.Select)]
		public virtual List<BENotesStatementItem> Select(List<int> headerIdList, bool withUpdlock)
		{
			// 戻り値
			List<BENotesStatementItem> beList = new List<BENotesStatementItem>();

			// ゲートウェイクラス
			NotesStatementItemGateway gateway = new NotesStatementItemGateway();

			// SQL文生成
			StringBuilder sqlSelect = new StringBuilder();
			WhereQueryBuilder sqlWhere = new WhereQueryBuilder(sqlSelect);

			sqlSelect.Append(gateway.SelectPhrase);
			// The two lock hints go in different places: the SQL Server hint sits right after the
			// select phrase, before the WHERE text, and the PostgreSQL hint is appended after it
			// further down.
			if (withUpdlock)
			{
				sqlSelect.AppendFormat(" {0}",
					TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}
			// The WHERE builder wraps sqlSelect, so this call must come after the select phrase
			// and the SQL Server hint and before the PostgreSQL hint.
			AppendWherePhrase(sqlWhere, headerIdList);
			if (withUpdlock)
			{
				sqlSelect.AppendFormat(" {0}",
					TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// SQL実行
			using (IDataReader reader = gateway.ExecuteReader(sqlSelect, sqlWhere.Parameters))
			{
				// Each row becomes one entity, in the order the reader returns the rows.
				while (reader.Read())
				{
					// ビジネスエンティティ取得し、リストに追加する
					beList.Add(CreateFromReader(reader));
				}
			}

			// When no row matches, the list is empty rather than null.
			return beList;
		}

		#endregion Select

		#region Insert

		/// <summary>
		/// ビジネスエンティティの値を挿入します。（一括）
		/// </summary>
		/// <param name="insertItemList">挿入対象ビジネスエンティティリスト</param>
		/// <returns>挿入したビジネスエンティティリスト</returns>
		/// <remarks>大量データ対策として常に複数操作コマンドで実行。</remarks>
		[TransactionSupport(TransactionMode.Supported),
		MethodException(ExceptionVerbType.Insert)]
		public List<BENotesStatementItem> BatchInsert(List<BENotesStatementItem> insertItemList)
		{
			// Null and empty input both return a new empty list, and the database is not touched.
			if (insertItemList == null || insertItemList.Count == 0)
			{
				return new List<BENotesStatementItem>();
			}

			// The insert mapping holds every column: Id, header Id, paper type, kind and item
			// number, then the columns it shares with the update mapping.
			List<BatchCommandData<BENotesStatementItem>> itemData = CreateEntityDataList(true);
			Queue<BENotesStatementItem> insertQueue = new Queue<BENotesStatementItem>(insertItemList);
			// For example, 23 items become chunks of 10, 10 and 3, giving three Id requests and
			// three insert commands.
			while (0 < insertQueue.Count)
			{
				// 大量データ対策として常に複数操作コマンドで実行（最大10件ずつ）。
				List<BENotesStatementItem> insertItems = new List<BENotesStatementItem>();
				while (0 < insertQueue.Count && insertItems.Count < 10)
				{
					insertItems.Add(insertQueue.Dequeue());
				}

				// 複数操作コマンド生成
				int nextId = new DAIdGenerator().New("NotesStatementItem", insertItems.Count);
				// nextId is requested for this chunk alone, sized to its item count, and is passed
				// to the command with that same count.
				BatchInsertCommand<BENotesStatementItem> command = new BatchInsertCommand<BENotesStatementItem>("NotesStatementItem",
					insertItems.Count, itemData, null, nextId);

				// 挿入処理の実行
				command.Execute(insertItems);
			}

			// Returns the same list instance that was passed in, not a copy.
			return insertItemList;
		}

		#endregion Insert

		#region Update

		/// <summary>
		/// ビジネスエンティティの値を更新します。（一括）
		/// </summary>
		/// <param name="updateItemList">更新対象ビジネスエンティティリスト</param>
		/// <param name="updateCount">更新件数</param>
		/// <returns>更新したビジネスエンティティリスト</returns>
		/// <remarks>大量データ対策として常に複数操作コマンドで実行。</remarks>
		[TransactionSupport(TransactionMode.Supported),
		MethodException(ExceptionVerbType.Update)]
		public List<BENotesStatementItem> BatchUpdate(List<BENotesStatementItem> updateItemList, out int updateCount)
		{
			// Set before the empty check, so callers see 0 on the early return as well.
			updateCount = 0;
			if (updateItemList == null || updateItemList.Count == 0)
			{
				return new List<BENotesStatementItem>();
			}

			// The update mapping leaves out Id, header Id, paper type, kind and item number, so an
			// update never changes those columns. Only the master references and the update time
			// are written.
			List<BatchCommandData<BENotesStatementItem>> itemData = CreateEntityDataList(false);
			// Rows are matched by Id alone, through this key mapping.
			List<BatchCommandData<BENotesStatementItem>> keyItemData =
				new List<BatchCommandData<BENotesStatementItem>>() {
                new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.ID_FIELD, DbType.Int32,
                                                           item => item.Id)
            };

			Queue<BENotesStatementItem> updateQueue = new Queue<BENotesStatementItem>(updateItemList);
			// Chunks of ten, as in BatchInsert. updateCount adds each chunk's result, so 23 items
			// that all match give 10 + 10 + 3 = 23.
			while (0 < updateQueue.Count)
			{
				// 大量データ対策として常に複数操作コマンドで実行（最大10件ずつ）。
				List<BENotesStatementItem> updateItems = new List<BENotesStatementItem>();
				while (0 < updateQueue.Count &&
					updateItems.Count < 10)
				{
					updateItems.Add(updateQueue.Dequeue());
				}

				// 複数操作コマンド生成
				BatchUpdateCommand<BENotesStatementItem> command = new BatchUpdateCommand<BENotesStatementItem>(
					"NotesStatementItem", updateItems.Count, itemData, null, keyItemData);

				// 更新処理の実行
				updateCount += command.Execute(updateItems);
			}

			// Returns the input list itself.
			return updateItemList;
		}

		#endregion Update

		#region Delete

		/// <summary>
		/// ビジネスエンティティの値を削除します。（一括）
		/// </summary>
		/// <param name="deleteItemList">削除対象ビジネスエンティティリスト</param>
		/// <returns>削除件数</returns>
		[TransactionSupport(TransactionMode.Supported),
		MethodException(ExceptionVerbType.Delete)]
		public int BatchDelete(List<BENotesStatementItem> deleteItemList)
		{
			// Null or empty input deletes nothing and returns 0.
			if (deleteItemList == null || deleteItemList.Count == 0)
			{
				return 0;
			}

			int deleteCount = 0;

			// Only the Ids are taken from the entities. No other field affects the delete.
			Queue<int> deleteQueue = new Queue<int>(deleteItemList.ConvertAll(item => item.Id));
			while (deleteQueue.Count > 0)
			{
				// IN句（2000件ずつ）
				List<int> deleteIds = new List<int>();
				// For example, 4500 Ids give IN lists of 2000, 2000 and 500, which means three
				// DELETE statements.
				while (deleteQueue.Count > 0 && deleteIds.Count < 2000)
				{
					deleteIds.Add(deleteQueue.Dequeue());
				}

				// SQL文生成
				StringBuilder sqlDelete = new StringBuilder();
				sqlDelete.Append("DELETE FROM ");
				sqlDelete.Append("NotesStatementItem");
				WhereQueryBuilder sqlWhere = new WhereQueryBuilder(sqlDelete);
				// Builds the IN condition on Id for this chunk. Its parameters are collected in
				// sqlWhere and passed on execution.
				sqlWhere.AppendCollection<int>(BENotesStatementItem.ID_FIELD, deleteIds, true);

				// SQL実行
				deleteCount += new NotesStatementItemGateway().ExecuteCommand(sqlDelete, sqlWhere.Parameters);
			}

			// The total is the sum of the affected-row counts of all chunks.
			return deleteCount;
		}

		#endregion Delete

		#region 明細エンティティリスト生成
		/// <summary>
		/// 明細エンティティリストを生成します。
		/// </summary>
		/// <param name="isInsert">挿入するかフラグ（それ以外は更新）</param>
		/// <returns>明細エンティティのコマンドデータリスト</returns>
		private static List<BatchCommandData<BENotesStatementItem>> CreateEntityDataList(bool isInsert)
		{
			List<BatchCommandData<BENotesStatementItem>> itemData = new List<BatchCommandData<BENotesStatementItem>>();

			// The insert-only key and classification columns are added first, and the shared
			// columns follow them.
			if (isInsert)
			{
				itemData.Add(
					new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.ID_FIELD, DbType.Int32, item => item.Id));
				itemData.Add(
					new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.NOTES_STATEMENT_HEADER_ID_FIELD,
					DbType.Int32, item => item.NotesStatementHeaderId));
				itemData.Add(
					new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.PAPER_DIV_TYPE_FIELD,
					DbType.Int32, item => item.PaperDivType));
				// Kind is normalised: TotalLine is stored as is, and any other value is stored as
				// KindKmk. The column is declared Int16.
				itemData.Add(
					new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.KIND_FIELD,
					DbType.Int16, item => (int)(item.Kind == NotesStatementKind.TotalLine ? NotesStatementKind.TotalLine : NotesStatementKind.KindKmk)));
				itemData.Add(
					new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.ITEM_NUMBER_FIELD,
					DbType.Int32, item => item.ItemNumber));
			}
			// The master Ids are converted with TableGateway.ToDBInt, the counterpart of the
			// FromDBInt used when reading them back.
			itemData.Add(
				new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.MGR_ID_FIELD,
				DbType.Int32, item => TableGateway.ToDBInt(item.MgrId)));
			itemData.Add(
				new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.BU_GROUP_ID_FIELD,
				DbType.Int32, item => TableGateway.ToDBInt(item.BuGroupId)));
			itemData.Add(
				new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.BU_ID_FIELD,
				DbType.Int32, item => TableGateway.ToDBInt(item.BuId)));
			itemData.Add(
				new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.KMK_ID_FIELD,
				DbType.Int32, item => TableGateway.ToDBInt(item.KmkId)));
			itemData.Add(
				new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.HOJO_ID_FIELD,
				DbType.Int32, item => TableGateway.ToDBInt(item.HojoId)));
			itemData.Add(
				new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.SHO_ID_FIELD,
				DbType.Int32, item => TableGateway.ToDBInt(item.ShoId)));
			// The update time is written in both the insert mapping and the update mapping.
			itemData.Add(
				new BatchCommandData<BENotesStatementItem>(BENotesStatementItem.UPDATE_TIME_FIELD,
				DbType.DateTime, item => TableGateway.ToDBDateTime(item.UpdateTime)));

			return itemData;
		}
		#endregion 明細エンティティリスト生成

		#region DeleteByBatchErase  一括消去
		/// <summary>
		/// 指定された条件で、値を削除します。（一括消去用）
		/// </summary>
		/// <param name="beCondition">削除条件ビジネスエンティティ</param>
		/// <returns>削除件数</returns>
		[TransactionSupport(TransactionMode.Supported),
		MethodException(ExceptionVerbType.Delete)]
		public int DeleteByBatchEraseCondition(BENotesStatementBatchEraseCondition beCondition)
		{
			NotesStatementItemGateway gateway = new NotesStatementItemGateway();

			// The delete itself is done by DANotesStatementHeader's shared core, which is given
			// this table's gateway, so the condition is handled the same way as for headers.
			return DANotesStatementHeader.DeleteByBatchEraseConditionCore(beCondition, gateway);
		}
		#endregion DeleteByBatchErase

		#region BatchDeleteByRefMasterId  参照マスタIdによる明細の一括削除
		/// <summary>
		/// 参照マスタIdを指定して、値を削除します。
		/// </summary>
		/// <param name="entryItemType">科目項目の種別</param>
		/// <param name="masterId">参照マスタのId</param>
		/// <returns>削除件数</returns>
		[TransactionSupport(TransactionMode.Supported),
		MethodException(ExceptionVerbType.Delete)]
		public int BatchDeleteByRefMasterId(EntryItemType entryItemType, int masterId)
		{
			// SQL文生成
			StringBuilder sqlDelete = new StringBuilder();
			sqlDelete.AppendFormat("DELETE FROM {0} ", "NotesStatementItem");
			WhereQueryBuilder sqlWhere = new WhereQueryBuilder(sqlDelete);

			// An unsupported type throws here, before any SQL is run.
			string targetColumn = GetTargetColumnName(entryItemType);

			sqlWhere.Append(targetColumn, masterId);

			// Runs on a new Database with the parameter array, not through the table gateway as
			// BatchDelete does.
			return new Database().ExecuteCommand(sqlDelete.ToString(), sqlWhere.GetParameterArray());
		}

		private static string GetTargetColumnName(EntryItemType entryItemType)
		{
		    switch (entryItemType)
			{
				case EntryItemType.Mgr:
					return BENotesStatementItem.MGR_ID_FIELD;

				case EntryItemType.BuGroup:			// 部門グループ
					return BENotesStatementItem.BU_GROUP_ID_FIELD;

				case EntryItemType.Bu:
					return BENotesStatementItem.BU_ID_FIELD;

				case EntryItemType.Kmk:				// 科目
					return BENotesStatementItem.KMK_ID_FIELD;

				// Cyu and Hojo both resolve to the HOJO column.
				case EntryItemType.Cyu:				// 補助
				case EntryItemType.Hojo:
					return BENotesStatementItem.HOJO_ID_FIELD;

				case EntryItemType.Sho:				// 諸口
					return BENotesStatementItem.SHO_ID_FIELD;

				default:
					// Any other entry item type raises TormetoArgumentException, so
					// BatchDeleteByRefMasterId deletes nothing.
					throw new TormetoArgumentException("想定していないentryItemTypeが指定されました。");
			}
		}

		#endregion BatchDeleteByRefMasterId  参照マスタIdによる明細の一括削除

		#region コンストラクタ
		public DANotesStatementItem()
		{
		}
		#endregion

		/// <summary>
		/// IDataReaderからビジネスエンティティを生成します。
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>ビジネスエンティティ</returns>
		protected static BENotesStatementItem CreateFromReader(IDataReader reader)
		{
			// ビジネスエンティティ生成
			BENotesStatementItem be = new BENotesStatementItem();

			// 取得順序
			int order = 0;

			// フィールドごとにデータを取得する
			be.Id = reader.GetInt32(order++);
			// Columns are read by position, so this order must match the select phrase: Id, header
			// Id, paper type, kind, item number, six master Ids, then the update time.
			be.NotesStatementHeaderId = reader.GetInt32(order++);
			be.PaperDivType = reader.GetInt32(order++);
			// Kind is stored as a 16-bit integer and cast back to the enum here.
			be.Kind = (NotesStatementKind)reader.GetInt16(order++);
			be.ItemNumber = reader.GetInt32(order++);
			// The reference Ids go through FromDBInt, which matches the ToDBInt used when writing.
			be.MgrId = TableGateway.FromDBInt(reader, order++);
			be.BuGroupId = TableGateway.FromDBInt(reader, order++);
			be.BuId = TableGateway.FromDBInt(reader, order++);
			be.KmkId = TableGateway.FromDBInt(reader, order++);
			be.HojoId = TableGateway.FromDBInt(reader, order++);
			be.ShoId = TableGateway.FromDBInt(reader, order++);
			be.UpdateTime = TableGateway.FromDBDateTime(reader, order++);
			return be;
		}
	}
	#endregion DANotesStatementItem_Ex
}
