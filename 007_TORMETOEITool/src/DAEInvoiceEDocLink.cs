/*
 * Reads, inserts and deletes rows of the EInvoiceEDocLink table (Id, LinkType, LinkId, URL,
 * UpdateTime) through EInvoiceEDocLinkGateway. The public Select cuts large IN lists for LinkType,
 * Id and LinkId into blocks. It runs SelectCore once for each combination of blocks and joins the
 * results into one list. SelectCore builds the SQL text and maps each row with CreateFromReader.
 * Insert takes one new Id from DAIdGenerator, while BatchInsert reserves a run of ids and runs one
 * prepared command per row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.EITool
{
	/// <summary>
	/// Data access base class for EInvoiceEDocLink.
	/// Make a business core class extend this class.
	/// </summary>
	[ExceptionContext("eDOC連動", "DAEDL", ServerLayerType.BusinessComponent)]
	[LoggingContext()]
	[SessionContext(SessionMode.FullAuto)]
	class DAEInvoiceEDocLink : ContextBoundObject
	{
		/// <summary>
		/// These mirror the first two arguments of the ExceptionContext attribute on the class.
		/// </summary>
		internal const string Info = "eDOC連動";
		internal const string ErrCode = "DAEDL";

		#region For speed of processing in large block processing

		/// <summary>
		/// Largest number of LinkType values put into one IN clause; 120 values give blocks of 50,
		/// 50 and 20.
		/// </summary>
		private const int LinkTypeBlockCount = 50;
		/// <summary>
		/// Largest number of values in one IN clause for Id and for LinkId; 2500 ids give blocks of
		/// 1000, 1000 and 500.
		/// </summary>
		private const int IdBlockCount = 1000;

		#endregion

		#region Creation and disposal

		public DAEInvoiceEDocLink()
		{
		}
			
		#endregion

		#region SELECT
		/// <summary>
		/// Columns are read by position 0 to 4, so the gateway's select phrase must return Id,
		/// LinkType, LinkId, URL and UpdateTime in that order; LinkType is read as Int16 and cast
		/// to the enum.
		/// </summary>
		protected static BEEInvoiceEDocLink CreateFromReader(IDataReader reader)
		{
			BEEInvoiceEDocLink target = new BEEInvoiceEDocLink();
			int pos = 0;
			target.Id = reader.GetInt32(pos++);
			target.LinkType = (BEEInvoiceEDocLink.EDocLinkType) reader.GetInt16(pos++);
			target.LinkId = reader.GetInt32(pos++);
			target.URL = TableGateway.FromDBString(reader, pos++);
			target.UpdateTime = TableGateway.FromDBDateTime(reader, pos++);
			return target;
		}

		/// <summary>
		/// Selects recoreds by the specified condition while another transaction may insert new records with the identical condition simultaneously.
		/// The query results may contain some records which is not identical to the specified condition.
		/// If the another transaction updates some records to have the records that is identical to the specified condition,
		/// the query results may not contain the records, because those records are updated with the lock and before the transaction of this method is ended.
		/// </summary>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEEInvoiceEDocLink> Select(BEEInvoiceEDocLinkCondition condition)
		{
			// Runs without an update lock. The condition must not be null, because the blocking
			// Select reads its operators at once.
			return Select(condition, false);
		}
		#endregion

		#region INSERT
		/// <summary>
		/// Inserts a new record.
		/// </summary>
		[MethodException(ExceptionVerbType.Create)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual BEEInvoiceEDocLink Insert(BEEInvoiceEDocLink target)
		{
			// Makes new Id.
			target.Id = new DAIdGenerator().New("EInvoiceEDocLink");
			// Updates the time of creation.
			target.UpdateTime = System.DateTime.Now;

			// Id and UpdateTime are set on target first, so the row written and the object
			// returned carry the same values.
			EInvoiceEDocLinkGateway gw = new EInvoiceEDocLinkGateway();
			// The arguments follow the gateway's column order.
			gw.Insert(
				target.Id,// EDocId
				(short)target.LinkType,//リンク種別
				target.LinkId,//リンクID
				target.URL,//URL
				TableGateway.ToDBDateTime(target.UpdateTime)// UpdateTime
				);
			return target;
		}
		#endregion

		#region DELETE
		/// <summary>
		/// Deletes a record by the specified condition.
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(BEEInvoiceEDocLink target)
		{
			// Only target.Id picks the row; the other fields are ignored. The gateway's result is
			// returned as is.
			return new EInvoiceEDocLinkGateway().Delete(target.Id);
		}
		#endregion

		#region Where phrase builder

		/// <summary>
		/// Appends the WHERE phrase of the SELECT sql statement
		/// that refers the table "EInvoiceEDocLink"
		/// </summary>        
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEEInvoiceEDocLinkCondition condition)
		{
			// A null condition adds no filter at all.
			if(condition == null)
			{
				return;
			}

			WhereQueryBuilderHelper.Append(whereQuery, condition.IdOperator, "Id", condition.Id, condition.IdCollection);

			WhereQueryBuilderHelper.Append(whereQuery, condition.LinkTypeOperator, "LinkType", condition.LinkType, condition.LinkTypeCollection);

			WhereQueryBuilderHelper.Append(whereQuery, condition.LinkIdOperator, "LinkId", condition.LinkId, condition.LinkIdCollection);

			// URL has no collection and uses the 4000 length, which matches the size of the @URL
			// parameter in BatchInsert.
			WhereQueryBuilderHelper.AppendString(whereQuery, condition.URLOperator, "URL",  condition.URL, null, 4000);

			WhereQueryBuilderHelper.Append(whereQuery, condition.UpdateTimeOperator, "UpdateTime", condition.UpdateTime, condition.UpdateTimeCollection);

		}
		#endregion

		
		#region Implementation

		/// <param name="withUpdlock" >ロックしたいときにtrue。</param>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		private List<BEEInvoiceEDocLink> SelectCore(BEEInvoiceEDocLinkCondition condition, bool withUpdlock)
		{
			List<BEEInvoiceEDocLink> collection = new List<BEEInvoiceEDocLink>();
			EInvoiceEDocLinkGateway gw = new EInvoiceEDocLinkGateway();
			StringBuilder sqlText = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlText);
			sqlText.Append(gw.SelectPhrase);
			// The SQL Server hint goes right after the select phrase, where table hints are
			// written; the PostgreSQL hint is added later, after ORDER BY.
			if (withUpdlock)
			{
				sqlText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}
			if(condition != null)
			{
				AppendWherePhrase(whereQuery, condition);
			}
            List<string> orderPhraseList = new List<string>();
            // Only the LinkType ordering is handled, and a null condition uses it too. Any other
            // OrderBy leaves the list empty, so no ORDER BY is written.
            if (condition == null || condition.OrderBy == BEEInvoiceEDocLinkCondition.OrderByType.LinkType)
            {
                orderPhraseList.AddRange(new string[] { "LinkType", "LinkId", "URL" });
            }
            if (orderPhraseList.Count > 0)
            {
                // True or a null condition gives ASC, so the phrase becomes " ORDER BY LinkType
                // ASC, LinkId ASC, URL ASC".
                string ascdesc = (condition == null || condition.OrderByDirection == true) ? " ASC" : " DESC";
                // ASCなら明示（2013/11/09）
                string orderByPhrase = " ORDER BY " + string.Join(", ", orderPhraseList.ConvertAll(delegate(string order) { return order + ascdesc; }).ToArray());
                sqlText.Append(orderByPhrase);
            }
			if (withUpdlock)
			{
				sqlText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}
			// The reader is disposed once every row has been read, or when mapping a row throws.
			using (IDataReader reader = gw.ExecuteReader(sqlText, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					collection.Add(CreateFromReader(reader));
				}
			}
			return collection;
		}

		/// <param name="withUpdlock">ロックしたいときにtrue。</param>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEEInvoiceEDocLink> Select(BEEInvoiceEDocLinkCondition condition, bool withUpdlock)
		{
			// When the operator is not In, one empty block is added so the nested loops below
			// still run exactly once. An In operator with an empty collection gives no blocks, so
			// no query runs and the result is empty.
			List<List<BEEInvoiceEDocLink.EDocLinkType>> linkTypeBlocks = new List<List<BEEInvoiceEDocLink.EDocLinkType>>();
			if (condition.LinkTypeOperator == WhereQueryOperator.In)
			{
				for (int start = 0; start < condition.LinkTypeCollection.Count; start += LinkTypeBlockCount)
				{
					List<BEEInvoiceEDocLink.EDocLinkType> block;
					// The last block takes whatever is left: with 120 values and start 100,
					// GetRange(100, 20).
					if (start + LinkTypeBlockCount >= condition.LinkTypeCollection.Count)
					{
						block = condition.LinkTypeCollection.GetRange(start, condition.LinkTypeCollection.Count - start);
					}
					else
					{
						block = condition.LinkTypeCollection.GetRange(start, LinkTypeBlockCount);
					}
					linkTypeBlocks.Add(block);
				}
			}
			else
			{
				linkTypeBlocks.Add(new List<BEEInvoiceEDocLink.EDocLinkType>());
			}

			List<List<int>> idBlockList = new List<List<int>>();
			if (condition.IdOperator == WhereQueryOperator.In)
			{
				for (int start = 0; start < condition.IdCollection.Count; start += IdBlockCount)
				{
					List<int> block;
					if (start + IdBlockCount >= condition.IdCollection.Count)
					{
						block = condition.IdCollection.GetRange(start, condition.IdCollection.Count - start);
					}
					else
					{
						block = condition.IdCollection.GetRange(start, IdBlockCount);
					}
					idBlockList.Add(block);
				}
			}
			else
			{
				idBlockList.Add(new List<int>());
			}

			List<List<int>> linkIdBlockList = new List<List<int>>();
			if (condition.LinkIdOperator == WhereQueryOperator.In)
			{
				for (int start = 0; start < condition.LinkIdCollection.Count; start += IdBlockCount)
				{
					List<int> block;
					if (start + IdBlockCount >= condition.LinkIdCollection.Count)
					{
						block = condition.LinkIdCollection.GetRange(start, condition.LinkIdCollection.Count - start);
					}
					else
					{
						block = condition.LinkIdCollection.GetRange(start, IdBlockCount);
					}
					linkIdBlockList.Add(block);
				}
			}
			else
			{
				linkIdBlockList.Add(new List<int>());
			}

			// The number of queries is the product of the block counts, for example 2 × 3 × 1 = 6.
			// Results are added in loop order, so ORDER BY holds within each query's part, not
			// across the whole list.
			List<BEEInvoiceEDocLink> collection = new List<BEEInvoiceEDocLink>();
			linkTypeBlocks.ForEach(delegate(List<BEEInvoiceEDocLink.EDocLinkType> linkTypeBlock)
			{
				// One clone is made for each LinkType block and reused by the inner loops. Before
				// each query the Id and LinkId collections are cleared and refilled, so SelectCore
				// sees only the current combination and the caller's condition is never changed.
				BEEInvoiceEDocLinkCondition cloneCondition = condition.Clone();
				if (condition.LinkTypeOperator == WhereQueryOperator.In)
				{
					cloneCondition.LinkTypeCollection.Clear();
					cloneCondition.LinkTypeCollection.AddRange(linkTypeBlock);
				}

				idBlockList.ForEach(delegate(List<int> idBlock)
				{
					if (condition.IdOperator == WhereQueryOperator.In)
					{
						cloneCondition.IdCollection.Clear();
						cloneCondition.IdCollection.AddRange(idBlock);
					}

					linkIdBlockList.ForEach(delegate(List<int> linkIdBlock)
					{
						if (condition.LinkIdOperator == WhereQueryOperator.In)
						{
							cloneCondition.LinkIdCollection.Clear();
							cloneCondition.LinkIdCollection.AddRange(linkIdBlock);
						}

						collection.AddRange(SelectCore(cloneCondition, withUpdlock));
					});
				});
			});

			return collection;
		}
		#endregion
		
		#region バックアップ
		/// <summary>
		/// 複数行を登録する。
		/// </summary>
		[MethodException(ExceptionVerbType.Create)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEEInvoiceEDocLink> BatchInsert(List<BEEInvoiceEDocLink> targets)
		{
			// A null or empty list returns a new empty list without touching the database.
			if (targets == null || targets.Count == 0)
			{
				return new List<BEEInvoiceEDocLink>();
			}

			Database db = new Database();
			EInvoiceEDocLinkGateway gw = new EInvoiceEDocLinkGateway();
			IDbDataParameter[] preparedParam = new IDbDataParameter[] {
				DatabaseFactory.CreatePreparedParameter("@Id", System.Data.DbType.Int32),
				DatabaseFactory.CreatePreparedParameter("@LinkType", System.Data.DbType.Int16),
				DatabaseFactory.CreatePreparedParameter("@LinkId", System.Data.DbType.Int32),
				DatabaseFactory.CreatePreparedParameter("@URL", System.Data.DbType.String, 4000),
				DatabaseFactory.CreatePreparedParameter("@UpdateTime", System.Data.DbType.DateTime)
											 };
			// The insert text is prepared once with these five typed parameters and then run once
			// per row.
			db.CreatePreparedCommand(gw.InsertCommandString, preparedParam);
			try
			{
			// startId is used as the first of targets.Count reserved ids. startId++ hands them out
			// in list order, so three targets and a start of 500 are written as 500, 501 and 502.
			int startId = new DAIdGenerator().New("EInvoiceEDocLink", targets.Count);

			targets.ForEach(delegate(BEEInvoiceEDocLink target)
			{
				db.ExecutePreparedCommand(
					startId++,
					(short)target.LinkType,//リンク種別
					target.LinkId,//リンクID
					target.URL,//URL
					target.UpdateTime
					);
			});
			}
			finally
			{
			// The prepared command is released after all rows are inserted, or when a row throws.
			db.ClearPreparedCommand();
			}

			// The same list passed in is returned.
			return targets;
		}

		#endregion
	}
}
