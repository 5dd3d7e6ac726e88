/*
 * Maps the ListCondition header table to BEListCondition objects and runs its select, count,
 * insert, delete and update statements through ListConditionGateway. Select and SelectCount share
 * AppendWherePhrase, so the same condition gives matching row lists and counts. Insert and Update
 * stamp UpdateTime with the local clock and return the same object that was passed in. The wrapper
 * methods rely on this when they copy the header id onto its entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.DataAccess.Common;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess {
	/// <summary>
	/// クラス DAListCondition。
	/// </summary>
	//規定で実装されるレイヤー
	partial class DAListCondition {
		/// <summary>
		///  BEListConditionから一覧表出力パターンを作成する。
		/// </summary>
		/// <param name="reader">入力データ。</param>
		/// <returns>一覧表出力パターン。</returns>
		protected static BEListCondition CreateFromReader(IDataReader reader) {
			// Reads by position: Id, Type read as a 16-bit value and cast to ListConditionType,
			// Name, Count, then UpdateTime. The gateway's select phrase must return the columns in
			// this order.
			BEListCondition beListCondition = new BEListCondition();
			int iField = 0;
			beListCondition.Id = reader.GetInt32(iField++);
			beListCondition.Type = (ListConditionType)reader.GetInt16(iField++);
			beListCondition.Name = TableGateway.FromDBString(reader, iField++);
        //2011.07.16 データベース登録項目の追加 ↓
            beListCondition.Count = reader.GetInt32(iField++);
            beListCondition.UpdateTime = TableGateway.FromDBDateTime(reader, iField++);
        //2011.07.16 データベース登録項目の追加 ↑
            return beListCondition;
		}
		
		/// <summary>
		/// WHERE句を追加する。
		/// </summary>
		/// <param name="whereQuery">WHERE句。</param>
		/// <param name="beCondition">テーブルエントリの条件を格納したIBEBunrui継承クラス。</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEListConditionCondition beCondition) {
			if (beCondition == null) {
				return;
			}
            // Adds a filter for Id, Type and Name from each field's operator, single value and
            // collection. A null condition adds no filter.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id,
            beCondition.IdCollection);
            WhereQueryBuilderHelper.Append<ListConditionType>(whereQuery, beCondition.TypeOperator, "Type", beCondition.Type,
			beCondition.TypeCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name,
            beCondition.NameCollection, 40);
        }
		
		/// <summary>
		/// 一覧表出力パターン条件による検索を行う。
		/// </summary>
		/// <param name="beCondition">検索条件。</param>
		/// <param name="withUpdlock">行ロック設定フラグ。</param>
		/// <returns>一覧表出力パターンリスト。</returns>
		//ストアドプロシージャを呼ばない場合の条件検索
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual List<BEListCondition> Select(BEListConditionCondition beCondition, bool withUpdlock) {
			List<BEListCondition> beReturnList = new List<BEListCondition>();

			ListConditionGateway gateway = new ListConditionGateway();

			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

			query.Append(gateway.SelectPhrase);

			// Same lock-hint placement as SelectEntry: the SQL Server form goes before WHERE, and
			// the PostgreSQL form goes at the very end.
			if (withUpdlock) {
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			if (beCondition != null) {
				AppendWherePhrase(whereQuery, beCondition);
			}

			// 何かソート条件を追加する場合には、 ORDER BY 句を足してください。
			List<string> columnNameList = new List<string>();
			// Sorts by Name only when no condition is given or OrderBy is Name. Any other OrderBy
			// value leaves the query without an ORDER BY clause.
			if (beCondition == null || beCondition.OrderBy == BEListConditionCondition.OrderByType.Name ) {
				columnNameList.AddRange(new string[]{ "Name" });
			}
			if (columnNameList.Count > 0) {
				// The direction is ascending for a null condition and otherwise comes from
				// OrderByDirection. DatabaseFactory.GetOrderbyColumn builds each column's sort
				// text.
				bool asc = beCondition == null || beCondition.OrderByDirection;
				StringBuilder orderby = new StringBuilder();
				orderby.Append(" ORDER BY ");
				orderby.Append(
						string.Join(", ",
						columnNameList.ConvertAll<string>( (s) => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
				query.Append(orderby.ToString());
			}

			if (withUpdlock) {
				query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters)) {
				while (reader.Read()) {
					beReturnList.Add(CreateFromReader(reader));
				}
			}
			return beReturnList;
		}

		/// <summary>
		/// 一覧表出力パターン条件による件数の取得を行う。
		/// </summary>
		/// <param name="beCondition">検索条件。</param>
		/// <returns>検索件数。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual int SelectCount(BEListConditionCondition beCondition) {
			ListConditionGateway gateway = new ListConditionGateway();

			StringBuilder query = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

			query.Append(gateway.SelectCountPhrase);

			if (beCondition != null) {
				AppendWherePhrase(whereQuery, beCondition);
			}

			// Uses the same WHERE building as Select, so the count matches the rows Select would
			// return for this condition. The scalar is cast straight to int.
			return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
		}
		
		/// <summary>
		/// 一覧表出力パターンリストを登録する。
		/// </summary>
		/// <param name="beInsert">登録データが格納された一覧表出力パターン。</param>
		/// <returns>登録データ。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual BEListCondition Insert(BEListCondition beInsert) {
            // The generated id overwrites any Id the caller set, and the caller's object carries
            // it afterwards.
            beInsert.Id = new DAIdGenerator().New("ListCondition");
            ListConditionGateway gateway =
				new ListConditionGateway();

			// The timestamp is written back to the object, so the caller sees the value that is
			// stored.
			beInsert.UpdateTime = DateTime.Now;
			// Type is stored as a short, which matches the GetInt16 read in CreateFromReader.
			gateway.Insert(
                beInsert.Id,
                    (short)beInsert.Type,
                    beInsert.Name,
            //2011.07.16 データベース登録項目の追加 ↓
				beInsert.Count,
				TableGateway.ToDBDateTime(beInsert.UpdateTime)
		    //2011.07.16 データベース登録項目の追加 ↑
				);
			return beInsert;
		}

		/// <summary>
		/// 一覧表出力パターンリストを削除する。
		/// </summary>
		/// <param name="beDelete">削除する一覧表出力パターンリストのキー情報が格納されているクラス。</param>
		/// <returns>削除できた削除件数。1が返れば正常。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual int Delete(BEListCondition beDelete) {
            ListConditionGateway gateway =
				new ListConditionGateway();

			// Only the Id of beDelete is used; the gateway's count is returned unchanged.
			int deleteCount = gateway.Delete(beDelete.Id);

			return deleteCount;
		}

		/// <summary>
		/// 一覧表出力パターンリストを更新する。
		/// </summary>
		/// <param name="beUpdate">更新データと更新条件が格納された一覧表出力パターン。</param>
		/// <param name="updatedCount">更新結果 0:変更失敗</param>
		/// <returns>最新化された一覧表出力パターンリスト。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual BEListCondition Update(BEListCondition beUpdate, out int updatedCount) {
            ListConditionGateway gateway =
				new ListConditionGateway();
			// As in Insert, the new timestamp is written back to the object passed in.
			beUpdate.UpdateTime = DateTime.Now;
			// updatedCount takes the gateway's return value. beUpdate is returned whether or not
			// any row changed.
			updatedCount = gateway.Update(
                            beUpdate.Id,
                    (short)beUpdate.Type,
                            beUpdate.Name,
            //2011.07.16 データベース登録項目の追加 ↓
                            beUpdate.Count,
				            TableGateway.ToDBDateTime(beUpdate.UpdateTime)
            //2011.07.16 データベース登録項目の追加 ↑
                        );
			return beUpdate;
		}
	}
}
