/*
 * Reads and writes budget class records, mapping rows to BEBudgetClass through BudgetClassGateway
 * and building raw SQL only for the filtered search, count and bulk HsId reset. Select and
 * SelectCount share AppendWherePhrase, so both apply the same filter to the same condition, and
 * Select then reads each row through CreateFromReader. Insert and Update stamp UpdateTime with the
 * current local time on the entity before writing, so the caller's object is changed and then
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	[ExceptionContext("予算区分", "DABUC", ServerLayerType.DataAccess)]
	internal class DABudgetClass : ContextBoundObject
	{
		#region Private members
		/// <summary>
		/// Same values as the ExceptionContext attribute arguments on this class.
		/// </summary>
		internal const string Info = "予算区分";
		internal const string ErrCode = "DABUC";

		/// <summary>
		/// 検索条件定義用文章追加
		/// </summary>
		/// <param name="whereQuery">Where句</param>
		/// <param name="beCondition">BEの検索条件</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBudgetClassCondition beCondition)
		{
			if (beCondition != null)
			{
				// A plain HsId <> @HsId test drops rows whose HsId is NULL, because a comparison
				// with NULL is never true in SQL. This branch keeps those rows, so HsId NotEqual 5
				// returns rows with HsId 7 and rows with no HsId.
				if ((beCondition.HsId != 0) && (beCondition.HsIdOperator == WhereQueryOperator.NotEqual))
				{
					// This writes the WHERE keyword itself, so it must come before the other
					// conditions, which the builder then joins onto it.
					whereQuery.AppendQuery(" WHERE (HsId <> @HsId OR HsId IS NULL)");
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HsId", beCondition.HsId));
				}
				else
				{
					whereQuery.Append(beCondition.HsIdOperator, "HsId", beCondition.HsId, beCondition.HsIdCollection, 0);
				}
				whereQuery.Append(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
				whereQuery.Append(beCondition.BudgetTypeOperator, "BudgetType", beCondition.BudgetType, beCondition.BudgetTypeCollection);
				// The null list is cast to List<DateTime> so the call matches the typed Append
				// overload, since UpdateTime has no collection form in the condition.
				whereQuery.Append(beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, (List<DateTime>)null);
			}
		}
		#endregion

		#region Public Method
		/// <summary>
		/// 予算区分の一括プロジェクト割当解除処理
		/// </summary>
		/// <param name="hsId">プロジェクトID</param>
		/// <returns></returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Update)]
		public virtual int BatchClearHsID(int hsId)
		{
			StringBuilder sqlCmd = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlCmd);

			// The new HsId value and the timestamp go in as parameters rather than literals.
			sqlCmd.AppendFormat("UPDATE {0} SET HsId = @NewHsId, UpdateTime = @UpdateTime", "BudgetClass");

			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NewHsId", DbType.Int32, TableGateway.ToDBInt(0)));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

			// hsId 0 adds no WHERE clause, so the UPDATE then resets HsId and UpdateTime on every
			// row of the table. Any other value limits it to rows with that HsId.
			if (hsId != 0)
			{
				whereQuery.Append<int>("HsId", hsId);
			}

			// Returns the affected row count reported by ExecuteCommand.
			return new Database().ExecuteCommand(sqlCmd.ToString(), whereQuery.GetParameterArray());
		}
		#endregion
		/// ------------------------------------------------
		/// <summary>
		/// 共通作成メソッド
		/// </summary>
		/// <param name="reader">　検索した結果DataReader</param>
		/// ------------------------------------------------
		protected static BEBudgetClass CreateFromReader(IDataReader reader)
		{
			BEBudgetClass be = new BEBudgetClass();
			// Columns are read by position, so the order here must match the column order of the
			// gateway's SelectPhrase. Adding or moving a column there shifts every later field.
			int i = 0;

			be.Id = reader.GetInt32(i++);										// Id
			// Stored as 16-bit integers and cast to the enums, so the values in the table must fit
			// those enum types.
			be.BudgetType = (BudgetType)reader.GetInt16(i++);					// BudgetType
			be.Name = TableGateway.FromDBString(reader, i++);					// Name
			be.BudgetManagement = (BudgetManagement)reader.GetInt16(i++);		// BudgetManagement
			be.BudgetTaxAccountMode = (TaxAccountMode)reader.GetInt16(i++);		// BudgetTaxAccountMode
			be.HsId = TableGateway.FromDBInt(reader, i++);						// HsId（予算実績工準取込はNULLで作成しているため）
			be.UpdateTime = TableGateway.FromDBDateTime(reader, i++);			// UpdateTime
			return be;
		}

		#region ICommonClassDA メンバ
		/// <summary>
		/// 予算区分の検索
		/// </summary>
		/// <param name="beCondition">BusinessEntityの値</param>
		/// <param name="withUpdlock">更新ロックの有無</param>
		/// <returns>予算区分BEのリスト</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Insert)]
		public virtual List<BEBudgetClass> Select(BEBudgetClassCondition beCondition, bool withUpdlock)
		{
			List<BEBudgetClass> originalList = new List<BEBudgetClass>();

			BudgetClassGateway bm = new BudgetClassGateway();

			// SQL文の作成
			StringBuilder sqlCmd = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlCmd);
			sqlCmd.Append(bm.SelectPhrase);

			// ロックヒントの追加
			if (withUpdlock)
			{
				// The SQL Server hint goes right after the select phrase, before any WHERE clause,
				// where table hints belong.
				sqlCmd.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}
			// Where句の作成
			if (beCondition != null) AppendWherePhrase(whereQuery, beCondition);

			// 並び順条件の追加
			List<string> temp = new List<string>();
			// A null condition falls back to the Id order type, and ascending order is then used.
			// Ordering by Id sorts by BudgetType first, then by Id within each BudgetType.
			switch (beCondition != null ? beCondition.OrderBy : BEBudgetClassCondition.OrderByType.Id)
			{
				case BEBudgetClassCondition.OrderByType.Id:
					// The sort keys are listed in this order, so rows are grouped by BudgetType
					// and then sorted by Id within each type.
					temp.AddRange(new string[] { "BudgetType", "Id" });
					break;
			}
			// Only OrderByType.Id fills the list. Any other OrderBy value leaves it empty, so no
			// ORDER BY is added and the row order is left to the database.
			if (temp.Count > 0)
			{
				// Ascending unless a condition is given with OrderByDirection false. For example,
				// OrderByDirection false gives BudgetType and Id both descending.
				bool asc = !(beCondition != null && !beCondition.OrderByDirection);
				StringBuilder temp2 = new StringBuilder();
				temp2.Append(" ORDER BY ");
				temp2.Append(string.Join(", ", temp.ConvertAll<string>(delegate(string s)
				{
					return DatabaseFactory.GetOrderbyColumn(s, asc);
				}).ToArray()));
				sqlCmd.Append(temp2.ToString());
			}

			// ロックヒントの追加
			if (withUpdlock)
			{
				// The PostgreSQL hint goes at the very end, after ORDER BY, where a FOR UPDATE
				// clause must sit. Both hints are appended whenever withUpdlock is true.
				sqlCmd.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// クエリの実行
			using (IDataReader reader = bm.ExecuteReader(sqlCmd, whereQuery.Parameters))
			{
				// Each row becomes a new entity. No rows give an empty list, not null.
				while (reader.Read())
				{
					originalList.Add(CreateFromReader(reader));
				}
			}
			return originalList;
		}
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Insert)]
		public virtual List<BEBudgetClass> Select(BEBudgetClassCondition beCondition)
		{
			// Reads without an update lock.
			return Select(beCondition, false);
		}

		/// <summary>
		/// 予算区分の検索（レコード件数取得）
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <returns>レコード件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Insert)]
		public virtual int SelectCount(BEBudgetClassCondition beCondition)
		{
			BudgetClassGateway bmg = new BudgetClassGateway();

			// SQL文の作成
			StringBuilder sqlCmd = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlCmd);
			sqlCmd.Append(bmg.SelectCountPhrase);

			// Where句の作成
			if (beCondition != null) AppendWherePhrase(whereQuery, beCondition);

			// クエリの実行
			return (int)bmg.ExecuteScalar(sqlCmd, whereQuery.Parameters);
		}

		/// <summary>
		/// 予算区分の追加
		/// </summary>
		/// <param name="beInsert">予算区分BE</param>
		/// <returns>登録した予算区分BE(余剰プロパティ含む)</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Insert)]
		public virtual BEBudgetClass Insert(BEBudgetClass beInsert)
		{
			BudgetClassGateway bmg = new BudgetClassGateway();

			// データより補足情報を取得
			beInsert.UpdateTime = DateTime.Now;

			// The Id comes from the caller rather than being generated here, and the enums are
			// narrowed to short to match the columns that CreateFromReader reads.
			bmg.Insert(beInsert.Id, (short)beInsert.BudgetType, beInsert.Name,
				(short)beInsert.BudgetManagement, (short)beInsert.BudgetTaxAccountMode,
				TableGateway.ToDBInt(beInsert.HsId),
				TableGateway.ToDBDateTime(beInsert.UpdateTime));

			return beInsert;
		}

		/// <summary>
		/// 予算区分の削除
		/// </summary>
		/// <param name="beDelete">予算区分BE</param>
		/// <returns>削除した件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Delete)]
		public virtual int Delete(BEBudgetClass beDelete)
		{
			BudgetClassGateway bmg = new BudgetClassGateway();
			// Only the Id is used, and the count comes from the gateway.
			return bmg.Delete(beDelete.Id);
		}

		/// <summary>
		/// 予算区分の削除
		/// </summary>
		/// <param name="id">予算区分ID</param>
		/// <returns>削除した件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Delete)]
		public virtual int Delete(int id)
		{
			BudgetClassGateway bmg = new BudgetClassGateway();
			return bmg.Delete(id);
		}

		/// <summary>
		/// 予算区分の更新(ID指定)
		/// </summary>
		/// <param name="beUpdate">更新する予算区分BE</param>
		/// <param name="updatedCount">更新した件数</param>
		/// <returns>更新した予算区分BE(余剰プロパティ含む)</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodException(ExceptionVerbType.Update)]
		public virtual BEBudgetClass Update(BEBudgetClass beUpdate, out int updatedCount)
		{
			BudgetClassGateway bmg = new BudgetClassGateway();

			// データより補足情報を取得
			beUpdate.UpdateTime = DateTime.Now;

			// Rows are matched by beUpdate.Id. updatedCount carries the gateway's row count, so 0
			// means no row had that Id, though the entity still comes back with its new
			// UpdateTime.
			updatedCount = bmg.Update(beUpdate.Id, (short)beUpdate.BudgetType, beUpdate.Name,
				(short)beUpdate.BudgetManagement, (short)beUpdate.BudgetTaxAccountMode,
				TableGateway.ToDBInt(beUpdate.HsId),
				TableGateway.ToDBDateTime(beUpdate.UpdateTime));

			return beUpdate;
		}
		#endregion
	}
}
