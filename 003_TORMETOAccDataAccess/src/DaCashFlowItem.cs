/*
 * Reads and writes rows of the CashFlowItem table, plus one query over the Kmk and Hojo tables.
 * Single-row insert, update, code change and delete go through a new CashFlowItemGateway on each
 * call. Insert assigns an id from DAIdGenerator when needed, and Insert, Update and ChangeCode
 * stamp UpdateTime from DateTime.Now. The batch methods describe each column once as a
 * BatchCommandData selector and pass the whole list, with a block count of 10, to a batch insert
 * or update command. Select builds its SQL in a StringBuilder shared with a WhereQueryBuilder, so
 * the filter text and its parameters are collected together and passed to the gateway at once.
 * Reader rows become entities by column position, so each CreateFrom method depends on the column
 * order of the query that feeds it.
 */
#region CashFlowItem関連の参照
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
#endregion

namespace TORMETO.Acc.DataAccess
{
	/// <summary> data access class for CashFlowItem </summary>
	[ExceptionContext(DACashFlowItem.Info, DACashFlowItem.ErrCode, ServerLayerType.DataAccess)]
	[LoggingContext()]
	[SessionContext(SessionMode.FullAuto)]
	internal class DACashFlowItem : System.ContextBoundObject
	{
		#region 定数
		/// <summary>組織ごろ一括更新を行うセット数</summary>
		private const int BatchUpdateOrgIdBlockCount = 10;
		/// <summary>一括登録を行うセット数</summary>
		private const int BatchInsertBlockCount = 10;
		/// <summary>例外処理クラスで使用する情報文字列</summary>
		internal const string Info = "キャッシュ・フロー項目";
        /// <summary>例外処理クラスで使用するエラーコード</summary>
		internal const string ErrCode = "DACFI";
		#endregion

		#region データベースのCashFlowItem情報の更新

		/// <summary>指定されたキャッシュ・フロー項目を1件登録します</summary>
		/// <param name="beInsert">登録したいキャッシュ・フロー項目</param>
		/// <returns>登録したキャッシュ・フロー項目</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Insert)]
		public virtual BECashFlowItem Insert(BECashFlowItem beInsert)
		{
			// The gateway is created per call, and the class keeps no instance state between
			// calls.
			CashFlowItemGateway objGateway = new CashFlowItemGateway();

			// An Id of 0 means the key is left to this method; any other Id is written as given.
			if (beInsert.Id == 0)
			{
			    beInsert.Id = new DAIdGenerator().New("CashFlowItem");
			}
			// The Id and timestamp are set on the caller's object, so the returned instance is the
			// same one passed in, now carrying the stored values.
			beInsert.UpdateTime = System.DateTime.Now;
			// Enum values are stored as Int16 and Deletable as 1 or 0, while OrgId and UpdateTime
			// go through the TableGateway converters, the same as in Update and the batch
			// commands.
			objGateway.Insert(beInsert.Id,
				beInsert.Code,
				beInsert.Name,
				(short)beInsert.AttributeType,
				(short)beInsert.UniqueItemType,
				(beInsert.Deletable ? (short)1 : (short)0),
				TableGateway.ToDBInt(beInsert.OrgId),
				TableGateway.ToDBDateTime(beInsert.UpdateTime));

			return beInsert;
		}

            	/// <summary>指定されたキャッシュ・フロー項目を全て登録します</summary>
		/// <param name="beInsertList">登録したいキャッシュ・フロー項目の配列</param>
		/// <returns>登録した情報の配列（引数で指定したキャッシュ・フロー項目の配列）</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Insert)]
		public virtual List<BECashFlowItem> BatchInsert(List<BECashFlowItem> beInsertList)
		{
			// A null or empty list returns a new empty list rather than the argument, and no ids
			// are reserved.
			if (beInsertList == null || beInsertList.Count == 0)
			{
				return new List<BECashFlowItem>();
			}

			// Each entry gives a column name, a DbType, a size (null where none is given) and a
			// selector that reads the value from an item; Code is fixed-length 4, Name
			// fixed-length 40, and the conversions match Insert.
			var setting = new List<BatchCommandData<BECashFlowItem>>()
					{
						new BatchCommandData<BECashFlowItem>("Id", DbType.Int32, null, item => item.Id)
						, new BatchCommandData<BECashFlowItem>("Code", DbType.StringFixedLength, 4, item => item.Code)
						, new BatchCommandData<BECashFlowItem>("Name", DbType.StringFixedLength, 40, item => item.Name)
						, new BatchCommandData<BECashFlowItem>("AttributeType", DbType.Int16, null, item => item.AttributeType)
						, new BatchCommandData<BECashFlowItem>("UniqueItemType", DbType.Int16, null, item => item.UniqueItemType)
						, new BatchCommandData<BECashFlowItem>("Deletable", DbType.Int16, null, item => item.Deletable ? (short)1 : (short)0)
						, new BatchCommandData<BECashFlowItem>("OrgId", DbType.Int32, null, item => TableGateway.ToDBInt(item.OrgId))
						, new BatchCommandData<BECashFlowItem>("UpdateTime", DbType.DateTime, null, item => TableGateway.ToDBDateTime(item.UpdateTime))
					};

			// Only items still at Id 0 need keys, so exactly that many are requested in one call;
			// for example, five items of which two already have ids ask for three.
			int requiredIdCount = beInsertList.Count(target => target.Id == 0);
			var startId = new DAIdGenerator().New("CashFlowItem", requiredIdCount);

			// The reserved start id, table name, block count and column settings go to the
			// command. UpdateTime is taken from each item as it stands and is not stamped here.
			var command = new BatchInsertCommand<BECashFlowItem>("CashFlowItem", BatchInsertBlockCount, setting
						, null, startId);
			command.Execute(beInsertList);


			// Returns the same list object that was passed in.
			return beInsertList;
		}

        /// <summary>引数で指定した組織コード持つ、キャッシュ・フロー項目情報を一括更新します</summary>
        /// <param name="beUpdateList">更新するキャッシュ・フロー項目情報の配列</param>
        /// <returns>引数で指定した組織コードを持つ、キャッシュ・フロー項目情報全て</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
        public virtual List<BECashFlowItem> BatchUpdateOrgId(List<BECashFlowItem> beUpdateList)
        {
            // A null or empty list returns a new empty list and touches no rows.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return new List<BECashFlowItem>();
            }

            // Only OrgId and UpdateTime are written, and UpdateTime is the value already on each
            // item, so a caller wanting a fresh stamp must set it first.
            var updateItems = new List<BatchCommandData<BECashFlowItem>>()
            {
                new BatchCommandData<BECashFlowItem>("OrgId", DbType.Int32, null, item => TableGateway.ToDBInt(item.OrgId))
                , new BatchCommandData<BECashFlowItem>("UpdateTime", DbType.DateTime, null, item => TableGateway.ToDBDateTime(item.UpdateTime))
            };
            // Each row is matched by Id alone.
            var condition = new List<BatchCommandData<BECashFlowItem>>()
            {
                new BatchCommandData<BECashFlowItem>("Id", DbType.Int32, null, item => item.Id)
            };

            // The block count is 10, taken from BatchUpdateOrgIdBlockCount.
            var command = new BatchUpdateCommand<BECashFlowItem>("CashFlowItem"
                                                                    , BatchUpdateOrgIdBlockCount
                                                                    , updateItems, null, condition);
            command.Execute(beUpdateList);

			// Returns the argument list itself, not a fresh read of the table.
			return beUpdateList;
		}



		#region 残高のある資金移動科目を取得

		/// <summary>SELECT結果のIDataReaderから、DataModelオブジェクトを生成して返す</summary>
		/// <param name="reader">結果を返すSELECT文の情報</param>
		/// <returns>科目エンティティデータ</returns>
		protected static BEFundTradeKmk CreateFromReaderFundTradeKmk(IDataReader reader)
		{
			var obj = new BEFundTradeKmk();

			// Columns are read by position in the order of GetFundTradeKmk's SELECT:
			// CfPriorityMode, KMKID, then HOJOID.
			int index = 0;
			// The mode column is read without a null check, so the query must always supply it.
			CfPriorityMode cfPriorityMode = (CfPriorityMode)reader.GetInt16(index);
			obj.CfPriorityMode = cfPriorityMode;
			index++;
			// KMKID and HOJOID are NULL in many rows of that query, and NULL becomes 0, so 0 here
			// means no Kmk or no Hojo.
			obj.KmkId = reader.IsDBNull(index) ? 0 : reader.GetInt32(index);
			index++;
			obj.HojoId = reader.IsDBNull(index) ? 0 : reader.GetInt32(index);
			index++;

			return obj;
		}

		/// <summary>テーブルから、残高のある資金移動科目を取得して、BEFundTradeKmkListに返す</summary>
		/// <param name="allKmk">true:全ての資金移動科目を返す false:残高がある資金移動科目だけを返す</param>
		/// <returns>結果</returns>
        [MethodException(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEFundTradeKmk> GetFundTradeKmk(bool allKmk)
		{
			List<BEFundTradeKmk> list = new List<BEFundTradeKmk>();
			CashFlowItemGateway objGateway = new CashFlowItemGateway();
			var strBul = new StringBuilder();
			// KMKID carries the Kmk id only when CfPriorityMode is 0; otherwise it comes back NULL
			// and the row identifies a Hojo.
			strBul.Append("SELECT CfPriorityMode, CASE WHEN CfPriorityMode = 0 THEN Kmk.Id ELSE NULL END as KMKID, Hojo.Id as HOJOID ");
			// The LEFT OUTER JOIN brings in Hojo rows only for a Kmk in Hojo priority mode, so
			// Kmk-mode rows get a NULL HOJOID, and a Hojo-mode Kmk yields one row per Hojo.
			strBul.Append(string.Format("FROM Kmk LEFT OUTER JOIN Hojo ON Kmk.Id = Hojo.KmkId and Kmk.CfPriorityMode = {0} ", (short)CfPriorityMode.Hojo));
			strBul.Append("WHERE ");
			// First case: a Kmk in Kmk mode whose column named by
			// CashFlowItemGateway.ColumnDrCfDirectId points at a CashFlowItem of the
			// LendingAandBorrowingBetweenSections unique type.
			strBul.Append(string.Format("(Kmk.CfPriorityMode = {0} and Kmk.{1} in (SELECT Id FROM CashFlowItem WHERE UniqueItemType = {2})) ", (short)CfPriorityMode.Kmk, CashFlowItemGateway.ColumnDrCfDirectId, (short)CfUniqueItemType.LendingAandBorrowingBetweenSections));
			strBul.Append(" or ");
			// Second case: a Kmk in Hojo mode with a Hojo whose same column points at such an
			// item. Only enum values and a column-name constant are formatted into the SQL text.
			strBul.Append(string.Format("(Kmk.CfPriorityMode = {0} and Hojo.{1} in (SELECT Id FROM CashFlowItem WHERE UniqueItemType = {2})) ", (short)CfPriorityMode.Hojo, CashFlowItemGateway.ColumnDrCfDirectId, (short)CfUniqueItemType.LendingAandBorrowingBetweenSections));
			// When allKmk is true, UNION ALL adds each Hojo-mode Kmk whose own column points at
			// such an item, as one row with the Kmk id and a NULL HOJOID.
			if (allKmk)
			{
				strBul.Append("UNION ALL ");
				strBul.Append("SELECT CfPriorityMode, Kmk.Id as KMKID, NULL as HOJOID ");
				strBul.Append("FROM Kmk ");
				strBul.Append("WHERE ");
				strBul.Append(string.Format("(Kmk.CfPriorityMode = {0} and Kmk.{1} in (SELECT Id FROM CashFlowItem WHERE UniqueItemType = {2})) ", (short)CfPriorityMode.Hojo, CashFlowItemGateway.ColumnDrCfDirectId, (short)CfUniqueItemType.LendingAandBorrowingBetweenSections));
			}

			// The reader is disposed after the loop, and rows are mapped in the order the database
			// returns them, since the query has no ORDER BY.
			using (IDataReader reader = objGateway.ExecuteReader(strBul))
			{
				while (reader.Read())
				{
					list.Add(CreateFromReaderFundTradeKmk(reader));
				}
			}

			return list;
		}


		#endregion

		#endregion

		#region データベースのCashFlowItem情報の取得

		/// <summary>SELECT結果のIDataReaderから、DataModelオブジェクトを生成して返す</summary>
		/// <param name="reader">結果を返すSELECT文の情報</param>
		/// <returns>CashFlowItemエンティティデータ</returns>
		protected static BECashFlowItem CreateFromReader(IDataReader reader)
		{
			var obj = new BECashFlowItem();

			// Values are read by position, so this order must match the SELECT phrase that Select
			// uses: Id, Code, Name, AttributeType, UniqueItemType, Deletable, OrgId, UpdateTime.
			int index = 0;
			obj.Id = reader.GetInt32(index++);
			obj.Code = TableGateway.FromDBString(reader, index++);
			obj.Name = TableGateway.FromDBString(reader, index++);
			obj.AttributeType = (CfAttributeType)reader.GetInt16(index++);
			obj.UniqueItemType = (CfUniqueItemType)reader.GetInt16(index++);
			// Any nonzero value reads as true, matching the 1 or 0 written by Insert and Update.
			obj.Deletable = reader.GetInt16(index++) != 0;
			obj.OrgId = TableGateway.FromDBInt(reader, index++);
			obj.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

			return obj;
		}

        /// <summary>Where条件フレーズを追加する</summary>
        /// <param name="whereQuery">Where条件文字列作成クラス</param>
        /// <param name="beCondition">Whereの条件項目</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BECashFlowItemCondition beCondition)
		{
			// A null condition adds no filter.
			if (beCondition == null)
			{
				return;
			}

			// Only Id, Code, AttributeType and UpdateTime can be filtered here. Each helper call
			// takes an operator, a single value and a collection, and Code is also given the
			// gateway's maximum code length.
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, CashFlowItemGateway.MaxLengthOfCode, false);
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.AttributeTypeOperator, "AttributeType", beCondition.AttributeType, beCondition.AttributeTypeCollection);
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, beCondition.UpdateTimeCollection);
		}

        /// <summary>SELECT文を実行し、結果を返します</summary>
        /// <param name="beCondition">検索・ソート条件</param>
        /// <param name="withUpdlock">UPDLOCKを指示するプロパティ</param>
        /// <returns>取得したキャッシュ・フロー項目DataModelのコレクション</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Select)]
        public virtual List<BECashFlowItem> Select(BECashFlowItemCondition beCondition, bool withUpdlock)
        {
			List<BECashFlowItem> list = new List<BECashFlowItem>();
			CashFlowItemGateway objGateway = new CashFlowItemGateway();

            var strBul = new StringBuilder();
            // The builder writes into strBul and collects parameters, so the select phrase and the
            // first lock hint must be appended before the WHERE text it adds.
            var query = new WhereQueryBuilder(strBul);

            strBul.Append(objGateway.SelectPhrase);
            if (withUpdlock)
            {
                // With withUpdlock set, two lock-hint calls are made: this one, named for SQL
                // Server, right after the select phrase, and one named for PostgreSQL at the end
                // of the statement.
                strBul.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            AppendWherePhrase(query, beCondition);

			var orderBys = new List<string>();
			// A null condition sorts as Default, and any OrderBy value other than Default leaves
			// orderBys empty, so the query gets no ORDER BY.
			var orderByDirection = beCondition != null ? beCondition.OrderBy : BECashFlowItemCondition.OrderByType.Default;
			switch (orderByDirection)
			{
				case BECashFlowItemCondition.OrderByType.Default:
					orderBys.AddRange(new string[] { CashFlowItemGateway.ColumnAttributeType, CashFlowItemGateway.ColumnCode, });
					break;
			}

			if (orderBys.Count > 0)
			{
				// OrderByDirection true means ascending, which is also the default with no
				// condition; for example, Default ascending orders by AttributeType and then Code,
				// each formatted by GetOrderbyColumn.
				bool asc = beCondition == null ? true : beCondition.OrderByDirection;
				StringBuilder orderBy = new StringBuilder();
				orderBy.Append(" ORDER BY ");
				orderBy.Append(string.Join(", ", orderBys.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
				strBul.Append(orderBy.ToString());
			}

			if (withUpdlock)
            {
                // This hint follows ORDER BY, where a trailing row-lock clause is placed in
                // PostgreSQL syntax.
                strBul.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

			// The parameters gathered by the WHERE builder are sent with the text, and the reader
			// is closed once every row is mapped.
			using (IDataReader reader = objGateway.ExecuteReader(strBul, query.Parameters))
			{
				while (reader.Read())
				{
					list.Add(CreateFromReader(reader));
				}
			}

			return list;
		}

        /// <summary>
        /// SELECT文を実行し、結果を返します
        /// </summary>
        /// <param name="beCondition">検索・ソート条件</param>
        /// <returns>取得したキャッシュ・フロー項目DataModelのコレクション</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Select)]
        public virtual List<BECashFlowItem> Select(BECashFlowItemCondition beCondition)
        {
            // Plain reads take no update lock.
            return Select(beCondition, false);
        }

		#endregion

        /// <summary>
		/// すべての削除可能なCashFlowItem情報を削除します
		/// </summary>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Delete)]
		public virtual int DeleteAllDeletable()
		{
            CashFlowItemGateway objGateway = new CashFlowItemGateway();
			// Which rows count as deletable is decided in the gateway, and its returned count is
			// passed straight back.
			return objGateway.DeleteAllDeletable();
		}

		/// <summary>
		/// キャッシュ・フロー項目情報数を取得します
		/// </summary>
        /// <param name="beCondition">取得するキャッシュ・フロー項目の条件</param>
        /// <returns>取得したキャッシュ・フロー項目DataModelのコレクション数</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount(BECashFlowItemCondition beCondition)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// キャッシュ・フロー項目情報を削除します
		/// </summary>
		/// <param name="id">削除対象のキャッシュ・フロー項目のID</param>
		/// <returns>削除した件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Delete)]
		public virtual int Delete(int id)
		{
			throw new NotImplementedException("使っていません。");
		}

        /// <summary>
        /// 指定されたキャッシュ・フロー項目を1件削除します
        /// </summary>
        /// <param name="beDelete">削除したいキャッシュ・フロー項目</param>
        /// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BECashFlowItem beDelete)
		{
			CashFlowItemGateway objGateway = new CashFlowItemGateway();

			// Only the Id of the given item is used, and the result is the gateway's count.
			return objGateway.Delete(beDelete.Id);
		}

		/// <summary>
        /// 指定されたキャッシュ・フロー項目を更新します
        /// </summary>
        /// <param name="beUpdate">更新したいキャッシュ・フロー項目</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新したCashFlowItemDataModel</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BECashFlowItem Update(BECashFlowItem beUpdate, out int updatedCount)
		{
            CashFlowItemGateway objGateway = new CashFlowItemGateway();

            // UpdateTime is stamped on the caller's object before the write and returned with it.
            beUpdate.UpdateTime = DateTime.Now;
            // All fields are passed with the same conversions as Insert, and updatedCount is
            // whatever the gateway returns.
            updatedCount = objGateway.Update(beUpdate.Id,
                                             beUpdate.Code,
                                             beUpdate.Name,
                                             (short)beUpdate.AttributeType,
                                             (short)beUpdate.UniqueItemType,
                                             beUpdate.Deletable ? (short)1 : (short)0,
                                             TableGateway.ToDBInt(beUpdate.OrgId),
                                             TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
		}
        /// <summary>更新するProperty名の配列で指定された値だけを更新し、更新したCashFlowItemを返します</summary>
        /// <param name="beChangeCode">更新を指定するProperty名とそれに対応する値の配列</param>
        /// <param name="updatedCount">更新した件数</param>
        /// <returns>更新したCashFlowItem</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BECashFlowItem ChangeCode(BECashFlowItem beChangeCode, out int updatedCount)
		{
			StringBuilder strBul = new StringBuilder();

			// UpdateTime is stamped first, so the same value goes into the parameter and back to
			// the caller.
			beChangeCode.UpdateTime = DateTime.Now;
			var query = new WhereQueryBuilder(strBul);
			// Only Code and UpdateTime change, and the other columns keep their stored values.
			strBul.AppendFormat("UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime", CashFlowItemGateway.TableName);
			// Code is bound as fixed-length with the gateway's maximum code length, the same limit
			// used for Code filters.
			query.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, CashFlowItemGateway.MaxLengthOfCode, beChangeCode.Code));
			query.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
			// The key condition on the item's Id is added through the builder, which already holds
			// the @Code and @UpdateTime parameters.
			query.Append(CashFlowItemGateway.PrimaryKey, beChangeCode.Id);

			CashFlowItemGateway objGateway = new CashFlowItemGateway();
			// The statement runs as a command, and updatedCount is the count it returns; this
			// method is marked Supported rather than Required like the others.
			updatedCount = objGateway.ExecuteCommand(strBul, new List<IDbDataParameter>(query.GetParameterArray()));

			return beChangeCode;
		}
    }
}
