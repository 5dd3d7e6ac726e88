/*
 * Reads and writes ukagai design headers and their design items through two table gateways,
 * keeping each header's item list in step with its rows. Write paths save the header first so it
 * holds its Id, then copy that Id into every item's HeaderId and bulk-insert the items. Updates
 * delete and reinsert all items, and deletes remove items before headers. Reads select headers by
 * an Id condition, then fetch the items of all those headers in one query and attach them by
 * HeaderId. Item rows share one wide column set; the item's concrete subtype decides which columns
 * are filled on write and which are copied back on read.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;
using System.Collections.Generic;
using System.Drawing;


namespace TORMETO.Acc.DataAccess
{

	// DataAccess に Context を設定する
	[
        ExceptionContext("伺書パターン", "DAUKP", ServerLayerType.DataAccess),
        LoggingContext, SessionContext(SessionMode.FullAuto)
	]

	class DAUkagaiDesign
	{
		/// <summary>
		/// Saves the header, then replaces its whole item set: all item rows under the header's Id
		/// are deleted and the current DesignItemList is reinserted, so items dropped from the list
		/// disappear from the table. Update returns the object it receives, so result and beUpdate
		/// share one DesignItemList, and the HeaderId stamping reaches the list that is inserted.
		/// </summary>
		[
		MethodException(ExceptionVerbType.Update),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual BEUkagaiDesign UpdateWrapper(BEUkagaiDesign beUpdate, out int updatedCount)
		{
			var result = Update(beUpdate, out updatedCount);

			DeleteDesignItem(beUpdate.Id);
			result.DesignItemList.ForEach(item => item.HeaderId = result.Id);
			BatchInsertEntry(beUpdate.DesignItemList);

			return result;
		}

		/// <summary>
		/// Writes every header column for the row with beUpdate.Id and reports the gateway's
		/// affected-row count through updatedCount; the Id itself is not changed. Booleans are
		/// stored as short 1 or 0, and PaperSize goes through its serializer.
		/// </summary>
		private BEUkagaiDesign Update(BEUkagaiDesign beUpdate, out int updatedCount)
		{
			var self = new UkagaiDesignGateway();
			// UpdateTime is stamped on the entity before the write, so the returned object carries
			// the same time that was stored.
			beUpdate.UpdateTime = DateTime.Now;
			updatedCount = self.Update
			(
			 beUpdate.Id,
			 beUpdate.Name,
			 TableGateway.ToDBString(beUpdate.PrinterName),
			 BEUkagaiDesign.PaperSizeSerialization(beUpdate.PaperSize),
			 beUpdate.PaperDirection ? (short)1 : (short)0,
			 beUpdate.BlankTop,
			 beUpdate.BlankBottom,
			 beUpdate.BlankLeft,
			 beUpdate.BlankRight,
			 beUpdate.LineTotalCount,
			 beUpdate.Deletable ? (short)1 : (short)0,
			 TableGateway.ToDBDateTime(beUpdate.UpdateTime)
			);
			return beUpdate;
		}

		/// <summary>
		/// Removes every item row under headerId and returns the gateway's count, which is zero
		/// when the header had no items.
		/// </summary>
		private int DeleteDesignItem(int headerId)
		{
			return new UkagaiDesignItemGateway().Delete(headerId);
		}

		/// <summary>
		/// Deletes the header's items first and then the header row, so no item is left pointing at
		/// a removed header. The return value is the header count only, not the item count.
		/// </summary>
		[
		MethodException(ExceptionVerbType.Delete),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual int DeleteWrapper(BEUkagaiDesign beDelete)
		{
			DeleteDesignItem(beDelete.Id);
			return Delete(beDelete);
		}

		private int Delete(BEUkagaiDesign beDelete)
		{
			return new UkagaiDesignGateway().Delete(beDelete.Id);
		}

		/// <summary>
		/// Clears both tables, items before headers, in the same order as DeleteWrapper; the
		/// returned count comes from the header table only.
		/// </summary>
		[
		MethodException(ExceptionVerbType.Delete),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual int DeleteAllWrapper()
		{
			new UkagaiDesignItemGateway().Delete();
			return new UkagaiDesignGateway().DeleteAll();
		}

		#region SelectCount
		/// <summary>
		/// Counts headers using the same WHERE builder as Select; a null condition counts every
		/// header.
		/// </summary>
		[
		MethodException(ExceptionVerbType.Select),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual int SelectCount(BEUkagaiDesignCondition beCondition)
		{
			var dac = new UkagaiDesignGateway();
			var commandText = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

			commandText.Append(dac.SelectCountPhrase);
			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			return (int)dac.ExecuteScalar(commandText, whereQuery.Parameters);
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts the header first because Insert assigns its Id, then copies that Id into each
		/// item before the bulk insert. An empty item list passes through harmlessly, since
		/// BatchInsertEntry returns at once for it.
		/// </summary>
		[
		MethodException(ExceptionVerbType.Insert),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual BEUkagaiDesign InsertWrapper(BEUkagaiDesign beInsert)
		{
			var result = Insert(beInsert);

			result.DesignItemList.ForEach(data => data.HeaderId = result.Id);
			BatchInsertEntry(result.DesignItemList);

			return result;
		}

		/// <summary>
		/// Takes a fresh Id from DAIdGenerator for this table on every call and replaces any Id
		/// already on the entity, unlike BatchInsert, which keeps non-zero Ids.
		/// </summary>
		[
		MethodException(ExceptionVerbType.Insert),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual BEUkagaiDesign Insert(BEUkagaiDesign beInsert)
		{
			var dac = new UkagaiDesignGateway();

			beInsert.Id = new DAIdGenerator().New(dac.TableName);

			beInsert.UpdateTime = DateTime.Now;

			dac.Insert(
			beInsert.Id,
			beInsert.Name,
			TableGateway.ToDBString(beInsert.PrinterName),
			BEUkagaiDesign.PaperSizeSerialization(beInsert.PaperSize),
			beInsert.PaperDirection ? (short)1 : (short)0,
			beInsert.BlankTop,
			beInsert.BlankBottom,
			beInsert.BlankLeft,
			beInsert.BlankRight,
			beInsert.LineTotalCount,
			beInsert.Deletable ? (short)1 : (short)0,
			TableGateway.ToDBDateTime(beInsert.UpdateTime)
			);
			return beInsert;
		}

		/// <summary>
		/// BEUkagaiDesign のインスタンスをバルクインサートします。
		/// </summary>
		/// <param name="beInsertList">バルクインサートのために受け渡すエンティティ・インスタンス。</param>
		[
		MethodException(ExceptionVerbType.Insert),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual List<BEUkagaiDesign> BatchInsertWrapper(List<BEUkagaiDesign> beInsertList)
		{
			// BatchInsert runs first so every header has its Id before that Id is copied into its
			// items below.
			BatchInsert(beInsertList);

			List<BEUkagaiDesignItem> itemList = new List<BEUkagaiDesignItem>();
			// Items from all headers are gathered into one list so they go out in a single bulk
			// insert; headers with no items are skipped by the early return, which acts as a
			// continue inside the lambda.
			beInsertList.ForEach(beUkagaiDesign =>
		   	{
				if (beUkagaiDesign.DesignItemList.Count == 0)
				{
					return;
				}

				beUkagaiDesign.DesignItemList.ForEach(designItem => designItem.HeaderId = beUkagaiDesign.Id);
				itemList.AddRange(beUkagaiDesign.DesignItemList);
			});

			if (itemList.Count != 0)
			{
				BatchInsertEntry(itemList);
			}

			return beInsertList;
		}

		/// <summary>
		/// BEUkagaiDesign のインスタンスをバルクインサートします。
		/// </summary>
		/// <param name="beInsertList">バルクインサートのために受け渡すエンティティ・インスタンス。</param>
		[
		MethodException(ExceptionVerbType.Insert),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual List<BEUkagaiDesign> BatchInsert(List<BEUkagaiDesign> beInsertList)
		{
			// Null or empty input returns a new empty list, not the argument, and issues no
			// database command.
			if (beInsertList == null || beInsertList.Count == 0)
			{
				return new List<BEUkagaiDesign>();
			}

			// DA の作成
			var dac = new UkagaiDesignGateway();

			var db = new Database();
			var command = new InsertCommandBuilder(dac.TableName);

			// One timestamp is taken for the whole batch, so every row gets the same UpdateTime.
			var updateTime = DateTime.Now;
			// Asks DAIdGenerator only for as many Ids as there are entries whose Id is 0, and gets
			// back a starting value that the loop increments. For example, entries with Ids 0, 7,
			// 0 give a count of 2; if 100 comes back, the first entry gets 100, the second keeps 7
			// and the third gets 101.
			var idSource = new DAIdGenerator().New(dac.TableName, beInsertList.Count(beInsert => beInsert.Id == 0));

			// Columns are appended in the order the values are passed to ExecutePreparedCommand
			// below, so adding or moving a column means changing both places together. PaperSize
			// is given size -1, while Name and PrinterName take fixed lengths 40 and 256.
			command.Append("Id", DbType.Int32);
			command.Append("Name", DbType.String, 40);
			command.Append("PrinterName", DbType.String, 256);
			command.Append("PaperSize", DbType.String, -1);
			command.Append("PaperDirection", DbType.Int16);
			command.Append("BlankTop", DbType.Int32);
			command.Append("BlankBottom", DbType.Int32);
			command.Append("BlankLeft", DbType.Int32);
			command.Append("BlankRight", DbType.Int32);
			command.Append("LineTotalCount", DbType.Int16);
			command.Append("Deletable", DbType.Int16);
			command.Append("UpdateTime", DbType.DateTime);

			// The insert is prepared once from the builder's text and parameters, then run once
			// per entity with that entity's values.
			db.CreatePreparedCommand(command.ToString(), command.GetParameterArray());

			beInsertList.ForEach(beInsert =>
			{
				if (beInsert.Id == 0)
				{
					beInsert.Id = idSource;
					idSource++;
				}

				beInsert.UpdateTime = updateTime;

				db.ExecutePreparedCommand(
				 beInsert.Id,
				 beInsert.Name,
				 TableGateway.ToDBString(beInsert.PrinterName),
				 BEUkagaiDesign.PaperSizeSerialization(beInsert.PaperSize),
				 beInsert.PaperDirection,
				 beInsert.BlankTop,
				 beInsert.BlankBottom,
				 beInsert.BlankLeft,
				 beInsert.BlankRight,
				 beInsert.LineTotalCount,
				 beInsert.Deletable,
				 beInsert.UpdateTime
			 );
			});

			// The buffered execution and the clear come only after every entity has been passed
			// in, so they must stay after the ForEach.
			db.ExecuteBufferingPreparedCommand();
			db.ClearPreparedCommand();

			return beInsertList;
		}

		/// <summary>
		/// BEUkagaiDesignItem のインスタンスをバルクインサートします。
		/// </summary>
		/// <param name="beInsertList">バルクインサートのために受け渡すエンティティ・インスタンス。</param>
		[
		MethodException(ExceptionVerbType.Insert),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual List<BEUkagaiDesignItem> BatchInsertEntry(List<BEUkagaiDesignItem> beInsertList)
		{
			// Returns a new empty list for null or empty input without preparing a command, so
			// callers may pass an item list that is empty.
			if (beInsertList == null || beInsertList.Count == 0)
			{
				return new List<BEUkagaiDesignItem>();
			}

			// DA の作成
			var dac = new UkagaiDesignItemGateway();

			var db = new Database();
			var command = new InsertCommandBuilder(dac.TableName);

			/***** テーブル内項目の追加 *****/
			command.Append("HeaderId", DbType.Int32);
			// The column order here fixes the slot order of importObj below: slot 0 is HeaderId,
			// slot 7 LineSpace and slot 22 LineThicknessType, 23 columns in all. FontSize uses
			// DbType.Currency to carry its decimal value.
			command.Append("ItemType", DbType.Int16);
			command.Append("DrawingOrder", DbType.Int16);
			command.Append("AreaStartCoordinateH", DbType.Int32);
			command.Append("AreaStartCoordinateV", DbType.Int32);
			command.Append("AreaEndCoordinateH", DbType.Int32);
			command.Append("AreaEndCoordinateV", DbType.Int32);
			command.Append("LineSpace", DbType.Int32);
			command.Append("Color", DbType.Int32);
			command.Append("AlignmentType", DbType.Int16);
			command.Append("FontName", DbType.String, 128);
			command.Append("FontSize", DbType.Currency);
			command.Append("FontStyle", DbType.Int16);
			command.Append("WriteVertically", DbType.Int16);
			command.Append("AutoResize", DbType.Int16);
			command.Append("AutoNewLine", DbType.Int16);
			command.Append("AutoScaleDown", DbType.Int16);
			command.Append("ManageItem", DbType.Int16);
			command.Append("OtherType", DbType.Int16);
			command.Append("OtherText", DbType.String, 128);
			command.Append("FixedText", DbType.String, 128);
			command.Append("LineType", DbType.Int16);
			command.Append("LineThicknessType", DbType.Int16);

			db.CreatePreparedCommand(command.ToString(), command.GetParameterArray());

			beInsertList.ForEach(beInsert =>
			{
				// テーブル内項目数分の項目を関数に入力する必要がある
				object[] importObj = new object[23];
				// Every item fills slots 0 to 8; LineSpace in slot 7 is 0 unless a manage item
				// overwrites it. Slots no subtype sets stay null, so a line item, for example,
				// writes null into all the font columns.
				importObj[0] = beInsert.HeaderId;
				importObj[1] = beInsert.ItemType;
				importObj[2] = beInsert.DrawingOrder;
				importObj[3] = beInsert.AreaStartCoordinateH;
				importObj[4] = beInsert.AreaStartCoordinateV;
				importObj[5] = beInsert.AreaEndCoordinateH;
				importObj[6] = beInsert.AreaEndCoordinateV;
				importObj[7] = 0;
				importObj[8] = beInsert.Color;

				// Text subtypes share slots 9 to 16, and the nested checks then add the columns
				// only their own subtype has. A manage item also writes LineSpace and its
				// OtherText into slot 19, while slot 20 is filled only by fixed-text items.
				BEUkagaiDesignItemText designItemText = beInsert as BEUkagaiDesignItemText;
				if (designItemText != null)
				{
					importObj[9] = (short)designItemText.AlignmentType;
					importObj[10] = designItemText.FontName;
					importObj[11] = designItemText.FontSize;
					importObj[12] = (short)designItemText.FontStyle;
					importObj[13] = designItemText.WriteVertically ? (short)1 : (short)0;
					importObj[14] = designItemText.AutoResize ? (short)1 : (short)0;
					importObj[15] = designItemText.AutoNewLine ? (short)1 : (short)0;
					importObj[16] = designItemText.AutoScaleDown ? (short)1 : (short)0;

					BEUkagaiDesignItemManageItem designItemManageItem = beInsert as BEUkagaiDesignItemManageItem;
					if (designItemManageItem != null)
					{
						importObj[7] = designItemManageItem.LineSpace;
						importObj[17] = designItemManageItem.ManageItem;
						importObj[19] = designItemManageItem.OtherText;
					}

					BEUkagaiDesignItemOther designItemOther = beInsert as BEUkagaiDesignItemOther;
					if (designItemOther != null)
					{
						importObj[18] = (short)designItemOther.OtherType;
					}

					BEUkagaiDesignItemFixedText designItemFixedText = beInsert as BEUkagaiDesignItemFixedText;
					if (designItemFixedText != null)
					{
						importObj[20] = designItemFixedText.FixedText;
					}
				}
				// Line and rectangle items fill the same two slots, 21 and 22, with their line
				// type and thickness cast to short.
				BEUkagaiDesignItemLine designItemLine = beInsert as BEUkagaiDesignItemLine;
				if (designItemLine != null)
				{
					importObj[21] = (short)designItemLine.LineType;
					importObj[22] = (short)designItemLine.LineThicknessType;
				}
				BEUkagaiDesignItemRectangle beDesignItemRectangle = beInsert as BEUkagaiDesignItemRectangle;
				if (beDesignItemRectangle != null)
				{
					importObj[21] = (short)beDesignItemRectangle.LineType;
					importObj[22] = (short)beDesignItemRectangle.LineThicknessType;
				}

				// The array supplies the parameter values in the column order set above.
				db.ExecutePreparedCommand(importObj);
			});

			db.ExecuteBufferingPreparedCommand();
			db.ClearPreparedCommand();

			return beInsertList;
		}
		#endregion

		#region Select
		/// <summary>
		/// BEUkagaiDesign のインスタンスを検索条件により Select します。
		/// </summary>
		/// <param name="beCondition">検索条件。</param>
		[
		MethodException(ExceptionVerbType.Select),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual List<BEUkagaiDesign> SelectWrapper(BEUkagaiDesignCondition beCondition)
		{
			// Defaults to a read without update locks.
			return SelectWrapper(beCondition, false);
		}

		/// <summary>
		/// BEUkagaiDesign のインスタンスを検索条件により Select します。
		/// </summary>
		/// <param name="beCondition">検索条件。</param>
		[
		MethodException(ExceptionVerbType.Select),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual List<BEUkagaiDesign> SelectWrapper(BEUkagaiDesignCondition beCondition, bool withUpdlock)
		{
			// Headers are read first and keyed by Id, then all their items are attached in one
			// further query. ToDictionary throws if two headers share an Id.
			var result = Select(beCondition, withUpdlock);
			MargeItem(result.ToDictionary(beUkagaiDesign => beUkagaiDesign.Id), withUpdlock);

			return result;
		}

		/// <summary>
		/// BEUkagaiDesign のインスタンスを検索条件により Select します。
		/// </summary>
		/// <param name="beCondition">検索条件。</param>
		private List<BEUkagaiDesign> Select(BEUkagaiDesignCondition beCondition, bool withUpdlock)
		{
			List<BEUkagaiDesign> result = new List<BEUkagaiDesign>();

			// DA の作成
			var dac = new UkagaiDesignGateway();

			var commandText = new StringBuilder();
			var whereQuery = new WhereQueryBuilder(commandText);

			// When withUpdlock is set, both lock hints are appended: the SQL Server text right
			// after the select phrase and the PostgreSQL text at the very end, after ORDER BY. The
			// text for each comes from DatabaseFactory.
			commandText.Append(dac.SelectPhrase);
			if (withUpdlock)
			{
				commandText.AppendFormat(" {0}",
								 DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			var orderbyPhrase = new List<string>();
			// A null condition sorts by Id. Sorting by Name adds Id as a second key so rows with
			// equal names keep a fixed order; any other OrderBy value leaves the list empty, and
			// no ORDER BY is written.
			switch (beCondition != null ? beCondition.OrderBy : BEUkagaiDesignCondition.OrderByType.Id)
			{
				case BEUkagaiDesignCondition.OrderByType.Id:
					orderbyPhrase.AddRange(new[] { "Id" });
					break;
				case BEUkagaiDesignCondition.OrderByType.Name:
					orderbyPhrase.AddRange(new[] { "Name" ,"Id" });
					break;
				default:
					break;
			}

			if (orderbyPhrase.Count > 0)
			{   //オーダー句がある場合
				// The one direction flag applies to every sort column; with no condition it is
				// true.
				bool asc = beCondition != null ? beCondition.OrderByDirection : true;

				StringBuilder orderbyQuery = new StringBuilder();

				orderbyQuery.Append(" ORDER BY ");
				//リストの最初の要素を先頭指定
				orderbyQuery.Append(string.Join(", ", (orderbyPhrase.ConvertAll((s) => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray())));

				//Selectクエリにオーダー句を追加
				commandText.Append(orderbyQuery.ToString());
			}

			if (withUpdlock)
			{
				commandText.AppendFormat(" {0}",
								 DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// Rows are mapped by column position, so the gateway's SelectPhrase must list columns
			// in the order CreateFromReader reads them.
			using (IDataReader reader = dac.ExecuteReader(commandText, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					result.Add(CreateFromReader(reader));
				}
			}

			return result;
		}

		/// <summary>
		/// 条件で指定したクエリオブジェクトに、WHERE 句を追加します。
		/// </summary>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEUkagaiDesignCondition beCondition)
		{
			// Only the Id filter is applied: its operator, the single Id and the IdCollection all
			// go together to WhereQueryBuilderHelper.
			if (beCondition == null)
			{
				return;
			}

			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

		}

		/// <summary>
		/// Id をキーに項目にデータを追加する
		/// </summary>
		private void MargeItem(Dictionary<int, BEUkagaiDesign> beUkagaiDesignDict, bool withUpdlock)
		{
			// With no headers there are no ids to query, so the item select is skipped.
			if (beUkagaiDesignDict == null || beUkagaiDesignDict.Count == 0)
			{
				return;
			}

			var itemList = SelectDesignItem(beUkagaiDesignDict.Keys.ToList(), withUpdlock);
			// Items come back ordered by HeaderId and then DrawingOrder, so each header's list is
			// filled in drawing order. Every item's HeaderId is one of the requested keys, so the
			// indexer always finds its header.
			itemList.ForEach(designItem => beUkagaiDesignDict[designItem.HeaderId].DesignItemList.Add(designItem));
		}

		/// <summary>
		/// 項目から作成
		/// </summary>
		private List<BEUkagaiDesignItem> SelectDesignItem(List<int> headerIdList, bool withUpdlock)
		{
			// An empty id list returns early, before any HeaderId collection filter is built.
			if (headerIdList == null || headerIdList.Count == 0)
			{
				return new List<BEUkagaiDesignItem>();
			}

			List<BEUkagaiDesignItem> result = new List<BEUkagaiDesignItem>();

			// DA の作成
			var dac = new UkagaiDesignItemGateway();
			var commandText = new StringBuilder();
			var whereQuery = new WhereQueryBuilder(commandText);

			commandText.Append(dac.SelectPhrase);
			if (withUpdlock)
			{
				commandText.AppendFormat(" {0}",
								 DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// One query covers all requested headers through a HeaderId collection filter.
			whereQuery.AppendCollection("HeaderId", headerIdList);

			// This ordering is what puts items in drawing order within each header when MargeItem
			// appends them.
			commandText.Append(" ORDER BY HeaderId, DrawingOrder");

			if (withUpdlock)
			{
				commandText.AppendFormat(" {0}",
								 DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			using (IDataReader reader = dac.ExecuteReader(commandText, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					result.Add(CreateFromReaderForItem(reader));
				}
			}

			return result;
		}

		/// <summary>
		/// 保存されているID一覧を取得します
		/// </summary>
		[
		MethodException(ExceptionVerbType.Select),
		TransactionSupport(TransactionMode.Required)
		]
		public virtual List<int> SelectIds()
		{
			// Reads the first column of every row of UkagaiDesignHeader with no filter and no
			// ORDER BY, so the ids come in whatever order the database returns.
			var ids = new List<int>();

			var db = new Database();
			var sql = string.Format("SELECT Id FROM {0}", "UkagaiDesignHeader");

			using (var reader = db.ExecuteReader(sql, CommandBehavior.Default))
			{
				while (reader.Read())
				{
					ids.Add(reader.GetInt32(0));
				}
			}

			return ids;
		}
		#endregion


		#region Create メソッド
		/// <summary>
		/// IDataReader から BEUkagaiDesign を作成します。
		/// </summary>
		/// <param name="reader">IDataReader オブジェクト。</param>
		/// <returns>BEUkagaiDesign オブジェクト。</returns>
		protected static BEUkagaiDesign CreateFromReader(IDataReader reader)
		{
			// index advances once per column, so the reads depend on the select column order: Id,
			// Name, PrinterName, PaperSize, PaperDirection, the four blanks, LineTotalCount,
			// Deletable, UpdateTime. The short flags become true for any non-zero value.
			BEUkagaiDesign beUkagaiDesign = new BEUkagaiDesign();
			int index = 0;

			beUkagaiDesign.Id = reader.GetInt32(index++);
			beUkagaiDesign.Name = TableGateway.FromDBString(reader, index++);
			beUkagaiDesign.PrinterName = TableGateway.FromDBString(reader, index++);
			beUkagaiDesign.PaperSize = BEUkagaiDesign.PaperSizeDeserialization(TableGateway.FromDBString(reader, index++));
			beUkagaiDesign.PaperDirection = reader.GetInt16(index++) != 0;
			beUkagaiDesign.BlankTop = reader.GetInt32(index++);
			beUkagaiDesign.BlankBottom = reader.GetInt32(index++);
			beUkagaiDesign.BlankLeft = reader.GetInt32(index++);
			beUkagaiDesign.BlankRight = reader.GetInt32(index++);
			beUkagaiDesign.LineTotalCount = reader.GetInt16(index++);
			beUkagaiDesign.Deletable = reader.GetInt16(index++) != 0;

			beUkagaiDesign.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
			return beUkagaiDesign;
		}

		/// <summary>
		/// Item用のCreateFromReader
		/// </summary>
		protected static BEUkagaiDesignItem CreateFromReaderForItem(IDataReader reader)
		{
			// 項目テーブルを作る
			BEUkagaiDesignItem beUkagaiDesignItem;
			// Every column is read into a local before the subtype is filled, so index stays in
			// step with the column order whichever fields the item actually uses.
			int index = 0;

			// 実テーブルから読み込む項目をココから
			int headerId = reader.GetInt32(index++);

			// The stored item type picks the concrete class. Only ManageItem, Other, FixedText,
			// Line and Rectangle are mapped, and any other value throws TormetoDAException.
			UkagaisyoDesignItemType itemType = (UkagaisyoDesignItemType)reader.GetInt16(index++);
			switch (itemType)
			{
				case UkagaisyoDesignItemType.ManageItem:
					beUkagaiDesignItem = new BEUkagaiDesignItemManageItem();
					break;
				case UkagaisyoDesignItemType.Other:
					beUkagaiDesignItem = new BEUkagaiDesignItemOther();
					break;
				case UkagaisyoDesignItemType.FixedText:
					beUkagaiDesignItem = new BEUkagaiDesignItemFixedText();
					break;
				case UkagaisyoDesignItemType.Line:
					beUkagaiDesignItem = new BEUkagaiDesignItemLine();
					break;
				case UkagaisyoDesignItemType.Rectangle:
					beUkagaiDesignItem = new BEUkagaiDesignItemRectangle();
					break;
				default:
					throw new TormetoDAException("想定外の項目区分が登録されています。");
			}
			beUkagaiDesignItem.HeaderId = headerId;
			beUkagaiDesignItem.DrawingOrder = reader.GetInt16(index++);
			beUkagaiDesignItem.AreaStartCoordinateH = reader.GetInt32(index++);
			beUkagaiDesignItem.AreaStartCoordinateV = reader.GetInt32(index++);
			beUkagaiDesignItem.AreaEndCoordinateH = reader.GetInt32(index++);
			beUkagaiDesignItem.AreaEndCoordinateV = reader.GetInt32(index++);
			int lineSpace = reader.GetInt32(index++);
			beUkagaiDesignItem.Color = reader.GetInt32(index++);
			// Columns that only some item types fill are read through the TableGateway helpers and
			// ReadDbDecimal, not through direct typed reads.
			ContentAlignment alignmentType = (ContentAlignment)TableGateway.FromDBShort(reader, index++);
			string fontName = TableGateway.FromDBString(reader, index++);
			decimal fontSize = ReadDbDecimal(reader, index++);
			FontStyle fontStyle = (FontStyle)TableGateway.FromDBShort(reader, index++);
			bool writeVertically = TableGateway.FromDBShort(reader, index++) != 0;
			bool autoResize = TableGateway.FromDBShort(reader, index++) != 0;
			bool autoNewLine = TableGateway.FromDBShort(reader, index++) != 0;
			bool autoScaleDown = TableGateway.FromDBShort(reader, index++) != 0;
			UkagaisyoManageItemType manageItem = (UkagaisyoManageItemType)TableGateway.FromDBShort(reader, index++);
			UkagaisyoDesignOtherType otherType = (UkagaisyoDesignOtherType)TableGateway.FromDBShort(reader, index++);
			string otherText = TableGateway.FromDBString(reader, index++);
			string fixedText = TableGateway.FromDBString(reader, index++);
			UkagaisyoDesignLineType lineType = (UkagaisyoDesignLineType)TableGateway.FromDBShort(reader, index++);
			UkagaisyoDesignLineThicknessType lineThicknessType = (UkagaisyoDesignLineThicknessType)TableGateway.FromDBShort(reader, index++);
			// 実テーブルから読み込む項目ココまで

			// Text用の項目を設定
			BEUkagaiDesignItemText designItemText = beUkagaiDesignItem as BEUkagaiDesignItemText;
			// Text subtypes get the shared font and layout fields, then the nested checks copy the
			// columns only their own subtype holds, mirroring the slots BatchInsertEntry writes.
			if (designItemText != null)
			{
				designItemText.AlignmentType = alignmentType;
				designItemText.FontName = fontName;
				designItemText.FontSize = fontSize;
				designItemText.FontStyle = fontStyle;
				designItemText.WriteVertically = writeVertically;
				designItemText.AutoResize = autoResize;
				designItemText.AutoNewLine = autoNewLine;
				designItemText.AutoScaleDown = autoScaleDown;

				// ManageItem用の項目を設定
				BEUkagaiDesignItemManageItem designItemManageItem = beUkagaiDesignItem as BEUkagaiDesignItemManageItem;
				if (designItemManageItem != null)
				{
					designItemManageItem.ManageItem = manageItem;
					designItemManageItem.LineSpace = lineSpace;
					designItemManageItem.OtherText = otherText;
				}

				// Other用の項目を設定
				BEUkagaiDesignItemOther designItemOther = beUkagaiDesignItem as BEUkagaiDesignItemOther;
				if (designItemOther != null)
				{
					designItemOther.OtherType = otherType;
				}

				// FixedText用の項目を設定
				BEUkagaiDesignItemFixedText designItemFixedText = beUkagaiDesignItem as BEUkagaiDesignItemFixedText;
				if (designItemFixedText != null)
				{
					designItemFixedText.FixedText = fixedText;
				}
			}

			// Line用の項目を設定
			BEUkagaiDesignItemLine designItemLine = beUkagaiDesignItem as BEUkagaiDesignItemLine;
			// Line and rectangle items take the same two line columns.
			if (designItemLine != null)
			{
				designItemLine.LineType = lineType;
				designItemLine.LineThicknessType = lineThicknessType;
			}

			// Rectangle用の項目を設定
			BEUkagaiDesignItemRectangle designItemRectangle = beUkagaiDesignItem as BEUkagaiDesignItemRectangle;
			if (designItemRectangle != null)
			{
				designItemRectangle.LineType = lineType;
				designItemRectangle.LineThicknessType = lineThicknessType;
			}

			return beUkagaiDesignItem;
		}

		/// <summary>
		/// A null FontSize column, which BatchInsertEntry writes for non-text items, reads back as
		/// 0.
		/// </summary>
		private static decimal ReadDbDecimal(IDataReader reader, int index)
		{
			if (reader.IsDBNull(index))
				return decimal.Zero;

			return reader.GetDecimal(index);
		}
		#endregion
	}
}
