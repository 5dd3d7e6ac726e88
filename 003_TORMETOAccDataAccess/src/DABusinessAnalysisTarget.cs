/*
 * Reads and writes business-analysis target rows, each keyed by analysis pattern id, institution
 * and expression id and holding a currency target value. Every method creates its own
 * BusinessAnalysisTargetGateway and builds SQL text in a StringBuilder, which the
 * WhereQueryBuilder is constructed over, so the order of the Append calls decides the order of the
 * SQL text. Select and SelectCount share AppendWherePhrase for filtering, and Select maps each row
 * through CreateFromReader by column position. The class attributes set up logging, exception and
 * session contexts, and every public method asks for a required transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BusinessComponent;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 経営分析目標指数のデータアクセスオブジェクトです。
	/// </summary>
	[
		LoggingContext,
		ExceptionContext("経営分析目標指数", "DA", ServerLayerType.DataAccess),
		SessionContext(SessionMode.FullAuto)
	]
	internal class DABusinessAnalysisTarget : System.ContextBoundObject
	{

        #region 定数

		/// <summary>
		/// Info and ErrCode repeat the two strings passed to ExceptionContext above, so a change to
		/// one side needs the same change on the other.
		/// </summary>
		internal const string Info = "経営分析目標指数";
		internal const string ErrCode = "DA";

        #endregion 定数

        #region Insert

        /// <summary>
        /// データを登録する
        /// </summary>
        [
            MethodException(ExceptionVerbType.Update),
            TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEBusinessAnalysisTarget> BatchInsert(List<BEBusinessAnalysisTarget> beBusinessAnalysisTargetList, out int insertedCount)
        {
            // A null or empty list never reaches the database: the count is 0 and a new empty list
            // is returned, not the argument.
            if (beBusinessAnalysisTargetList == null || beBusinessAnalysisTargetList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEBusinessAnalysisTarget>();
            }

            // Column descriptors for the batch command. The institution enum goes through int to
            // short to match the Int16 column type, which CreateFromReader reads back with
            // GetInt16.
            List<BatchCommandData<BEBusinessAnalysisTarget>> commandDataList = new List<BatchCommandData<BEBusinessAnalysisTarget>>()
            {
                new BatchCommandData<BEBusinessAnalysisTarget>("AnalysisPatternId", DbType.Int32, null, target => target.AnalysisPatternId),
                new BatchCommandData<BEBusinessAnalysisTarget>("Institution", DbType.Int16, null, target => (short)(int)target.Institution),
                new BatchCommandData<BEBusinessAnalysisTarget>("BusinessAnalysisExpressionId", DbType.Int32, null, target => target.BusinessAnalysisExpressionId),
                new BatchCommandData<BEBusinessAnalysisTarget>("Target", DbType.Currency, null, target => target.Target),
            };

            // The last argument is 0 here, while DAInTranKmk passes a generated id in that
            // position; this table's descriptors have no Id column.
            BatchInsertCommand<BEBusinessAnalysisTarget> command = new BatchInsertCommand<BEBusinessAnalysisTarget>("BusinessAnalysisTarget", 10, commandDataList, null, 0);
            // insertedCount is whatever the batch command reports, not the list length.
            insertedCount = command.Execute(beBusinessAnalysisTargetList);

            // Returns the same list instance the caller passed in.
            return beBusinessAnalysisTargetList;
        }

        #endregion Insert

        #region Delete

        /// <summary>
        /// Deletes every row of one analysis pattern. InstitutionType.None adds no institution
        /// condition, so (5, None) removes all rows of pattern 5 whatever their institution, while
        /// (5, some institution) removes only that institution's rows.
        /// </summary>
        [
            MethodException(ExceptionVerbType.Execute),
            TransactionSupport(TransactionMode.Required)
        ]
        public virtual int BatchDelete(int analysisPatternId, InstitutionType institution)
        {
            var gw = new BusinessAnalysisTargetGateway();
            StringBuilder phrase = new StringBuilder();
            phrase.Append("DELETE FROM ");
            phrase.Append(gw.TableName);
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(phrase);
            whereQuery.Append<int>("AnalysisPatternId", analysisPatternId, true);

            if (institution != InstitutionType.None)
            {
                whereQuery.Append<InstitutionType>("Institution", institution, true);
            }

            // Returns the number of rows the gateway reports as affected.
            return gw.ExecuteCommand(phrase, whereQuery.Parameters);
        }

        #endregion

        #region CreateFromReader

		// IDataReaderの現在のデータから BEBusinessAnalysisTarget を生成する
		protected static BEBusinessAnalysisTarget CreateFromReader(IDataReader reader)
		{
			// Reads by position, so the columns must come in the order of gw.SelectPhrase: pattern
			// id, institution as Int16 cast to the enum, expression id, then target as decimal.
			// Reordering the select list breaks this mapping.
			var entity = new BEBusinessAnalysisTarget();
            int i = 0;

			entity.AnalysisPatternId = reader.GetInt32(i++);
			entity.Institution = (InstitutionType)reader.GetInt16(i++);
			entity.BusinessAnalysisExpressionId = reader.GetInt32(i++);
			entity.Target = reader.GetDecimal(i++);
			return entity;
		}

        #endregion CreateFromReader

        #region AppendWherePhrase

		// WHERE節を構築する
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBusinessAnalysisTargetCondition beCondition)
		{
			// A null condition adds no filter, so the query covers the whole table.
			if (beCondition == null)
			{
				return;
			}

			// Only pattern id and institution can be filtered. Each call passes the operator,
			// column name, single value and value collection, and WhereQueryBuilder decides which
			// of them form the condition.
			whereQuery.Append<int>(beCondition.AnalysisPatternIdOperator, "AnalysisPatternId", beCondition.AnalysisPatternId, beCondition.AnalysisPatternIdCollection);
			whereQuery.Append<InstitutionType>(beCondition.InstitutionOperator, "Institution", beCondition.Institution, beCondition.InstitutionCollection);
		}

        #endregion AppendWherePhrase

        #region Select

		// 指定した条件でデータを抽出する
		[
			MethodException(ExceptionVerbType.Select),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual List<BEBusinessAnalysisTarget> Select(BEBusinessAnalysisTargetCondition beCondition, bool withUpdlock)
		{
			// Steps run in a fixed order: select phrase, SQL Server lock hint, WHERE, ORDER BY,
			// PostgreSQL lock hint. This order sets where each piece lands in the SQL text.
			List<BEBusinessAnalysisTarget> list = new List<BEBusinessAnalysisTarget>();

			var gw = new BusinessAnalysisTargetGateway();

			StringBuilder phrase = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(phrase);

			// SELECT文生成
			phrase.Append(gw.SelectPhrase);

			// WITH UPDLOCK
			if (withUpdlock)
			{
				// The SQL Server form of the lock hint is appended right after the select phrase,
				// before any WHERE condition.
				phrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// WHERE文生成
			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			#region ORDER BY

			// ORDER BY
			List<string> orderbyColumnNameList = new List<string>();

			// A null condition counts as the default key ordering. Any other OrderBy value leaves
			// the list empty, so no ORDER BY is emitted.
			if ((beCondition != null ? beCondition.OrderBy : BEBusinessAnalysisTargetCondition.OrderByType.AnalysisPatternIdInstitutionBusinessAnalysisExpressionId) == BEBusinessAnalysisTargetCondition.OrderByType.AnalysisPatternIdInstitutionBusinessAnalysisExpressionId)
			{
				// クラスタ化インデックスを使用したソート指示
				orderbyColumnNameList.AddRange(new String[]
				{
					"AnalysisPatternId",
					"Institution",
					"BusinessAnalysisExpressionId",
				});
			}

			// Skips the clause entirely when no ordering was chosen, which prevents an empty "
			// ORDER BY ".
			if (orderbyColumnNameList.Count > 0)
			{
				// OrderByDirection is used as the ascending flag, and a null condition defaults to
				// ascending.
				bool asc = beCondition != null ? beCondition.OrderByDirection : true;

				StringBuilder orderPhrase = new StringBuilder();
				orderPhrase.Append(" ORDER BY ");
				// Each column is formatted by GetOrderbyColumn with the same direction and joined
				// with commas, for example " ORDER BY " followed by three formatted columns.
				orderPhrase.Append(String.Join(", ", orderbyColumnNameList.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));

				phrase.Append(orderPhrase.ToString());
			}
			#endregion

			// WITH PGLOCK
			if (withUpdlock)
			{
				// The PostgreSQL form of the lock hint goes at the very end, after ORDER BY, even
				// though it is driven by the same flag as the earlier hint.
				phrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The using block disposes the reader even if CreateFromReader throws partway through
			// the rows.
			using (IDataReader reader = gw.ExecuteReader(phrase, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					list.Add(CreateFromReader(reader));
				}
			}

			return list;
		}

		// 指定した条件でデータを抽出する
		[
			MethodException(ExceptionVerbType.Select),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual List<BEBusinessAnalysisTarget> Select(BEBusinessAnalysisTargetCondition beCondition)
		{
			// Convenience overload that never takes a lock.
			return this.Select(beCondition, false);
		}

        #endregion Select

        #region SelectCount
        // 指定した条件から件数を取得する
        [
			MethodException(ExceptionVerbType.Select),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual int SelectCount(BEBusinessAnalysisTargetCondition beCondition)
		{
			var gw = new BusinessAnalysisTargetGateway();

			StringBuilder phrase = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(phrase);

			// SELECT文生成
			phrase.Append(gw.SelectCountPhrase);

			// WHERE文生成
			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			// The cast expects the scalar to come back as a boxed int.
			return (int)gw.ExecuteScalar(phrase, whereQuery.Parameters);
		}

        #endregion SelectCount

        #region Insert

        // データを登録する
        [
			MethodException(ExceptionVerbType.Update),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual BEBusinessAnalysisTarget Insert(BEBusinessAnalysisTarget beInsert)
		{
			var gw = new BusinessAnalysisTargetGateway();

			// The institution is passed as short to match the column type, and the target is
			// passed unchanged.
			gw.Insert(beInsert.AnalysisPatternId, (short)beInsert.Institution, beInsert.BusinessAnalysisExpressionId, beInsert.Target);

			// The entity is returned without changes.
			return beInsert;
		}

        #endregion Insert

        #region Delete

        // データを削除する
        [
			MethodException(ExceptionVerbType.Execute),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual int Delete(BEBusinessAnalysisTarget beDelete)
		{
			var gw = new BusinessAnalysisTargetGateway();

			// Only the three key fields of the entity are used, and the target value is ignored.
			return gw.Delete(beDelete.AnalysisPatternId, beDelete.Institution, beDelete.BusinessAnalysisExpressionId);
		}

		// データを削除する
		[
			MethodException(ExceptionVerbType.Execute),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual int Delete(int analysisPatternId, InstitutionType institution, int businessAnalysisExpressionId)
		{
			var gw = new BusinessAnalysisTargetGateway();

			return gw.Delete(analysisPatternId, institution, businessAnalysisExpressionId);
		}

        #endregion

        #region Update

        // データを更新する
        [
			MethodException(ExceptionVerbType.Update),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual BEBusinessAnalysisTarget Update(BEBusinessAnalysisTarget beUpdate, out int updatedCount)
		{
			var gw = new BusinessAnalysisTargetGateway();

			// The three key fields select the row and Target is the value written. updatedCount
			// receives the gateway's result.
			updatedCount = gw.Update(beUpdate.AnalysisPatternId, (short)beUpdate.Institution, beUpdate.BusinessAnalysisExpressionId, beUpdate.Target);

			return beUpdate;
		}
		#endregion Update

	}
}
