/*
 * Reads and writes past-year accounting terms and the month ranges that belong to them. It builds
 * SQL text against two table gateways and maps reader rows to entity objects by column position. A
 * term and its ranges are linked only by their shared YearBefore value. The wrapper methods copy
 * the term's YearBefore onto each range before inserting it, delete ranges by YearBefore when
 * updating, and group selected ranges by YearBefore when attaching them to terms. SelectWrapper
 * first runs Select for the terms, then MargeEntry, which fetches ranges in blocks of up to 100
 * terms and appends them to each term's PastMonthRangeList. Ids for both tables come from
 * DAIdGenerator under separate keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// データアクセスクラス：過年度会計期間
	/// </summary>
	[ExceptionContext("過年度会計期間", "DAPCT", ServerLayerType.BusinessComponent)]
	[LoggingContext()]
	[SessionContextAttribute()]
	class DAPastCompTerm : ContextBoundObject
	{
		/// <summary>
		/// 生成情報：過年度会計期間
		/// </summary>
		internal const string Info = "過年度会計期間";

		/// <summary>
		/// エラーコードの生成情報：過年度会計期間
		/// </summary>
		internal const string ErrCode = "DAPCT";


        /// <summary>
        /// リーダから BEPastMonthRange を生成します。
        /// </summary>
        /// <param name="reader">呼び出し元の StoreReadertorへのポインタ。List&lt;BEPastMonthRange&gt; の生成に使われます。</param>
        /// <returns>BEPastMonthRangeクラスのインスタンス</returns>
        protected static BEPastMonthRange CreatePastMonthRangeFromReader(IDataReader reader)
        {
            BEPastMonthRange dest = new BEPastMonthRange();

            // Columns are read by ordinal, with i advanced after each read. The field order below
            // must therefore match the column order of the gateway's SelectPhrase: Id, YearBefore,
            // Month, FromDate, ToDate, QuarterMode, HalfMode, State, OrderNumber.
            int i = 0;
            dest.Id = reader.GetInt32(i++);
            // YearBefore, QuarterMode and HalfMode are stored as 16-bit integers and cast straight
            // to their enum types. No range check is made, so an unknown number becomes an
            // undefined enum value rather than an error.
            dest.YearBefore = (YearBefore)reader.GetInt16(i++);
            dest.Month = reader.GetInt32(i++);
            // Dates are held in the table as 32-bit integers and become IntDate by explicit cast,
            // the reverse of the (int) casts in InsertPastMonthRange.
            dest.FromDate = (IntDate)reader.GetInt32(i++);
            dest.ToDate = (IntDate)reader.GetInt32(i++);
            dest.QuarterMode = (QuarterMode)reader.GetInt16(i++);
            dest.HalfMode = (HalfMode)reader.GetInt16(i++);
            // State is a 16-bit flag: any nonzero value reads as true and 0 as false.
            // InsertPastMonthRange writes it back as exactly 1 or 0.
            dest.State = (reader.GetInt16(i++) != 0 ? true : false);
            dest.OrderNumber = reader.GetInt32(i++);

            return dest;
        }

        /// <summary>
        /// BEPastMonthRangeCondition格納情報からSQLを生成し指定されたWhereQueryBuilderにAppendします
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilderクラスのインスタンス</param>
        /// <param name="beCondition">BEPastMonthRangeCondition格納情報</param>
        protected static void AppendWherePhraseForPastMonthRange(WhereQueryBuilder whereQuery, BEPastCompTermCondition beCondition)
        {
            // 何も条件がなかったらスキップ
            if (beCondition == null)
            {
                // With a null condition nothing is appended and the query stays unfiltered.
                // Otherwise only the YearBefore operator, value and collection below reach the
                // WHERE clause.
                return;
            }
            // 過年度区分
            WhereQueryBuilderHelper.Append<YearBefore>(whereQuery, beCondition.YearBeforeOperator, "YearBefore",
                beCondition.YearBefore, beCondition.YearBeforeCollection);
        }

        /// <summary>
        /// データベースから取得してきた情報を元にBEPastMonthRangeのListを返します。
        /// 更新時使用の場合はwithUpdlockをTrueにしてください。
        /// </summary>
        /// <remarks>
        /// 該当データが無い場合は空リスト。
        /// </remarks>
        /// <param name="beCondition">BEPastCompTermCondition格納情報</param>
        /// <returns>BEPastMonthRangeのList</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEPastMonthRange> SelectPastMonthRange(BEPastCompTermCondition beCondition, bool withUpdlock)
        {
            List<BEPastMonthRange> result = new List<BEPastMonthRange>();
            PastMonthRangeGateway gw = new PastMonthRangeGateway();
            StringBuilder sqlPhrase = new StringBuilder();
            // whereQuery writes into the same StringBuilder as the SELECT text and collects the
            // parameters. The WHERE text therefore lands after whatever sqlPhrase holds at the
            // moment AppendWherePhraseForPastMonthRange runs, which is why the lock hint and ORDER
            // BY are appended around it in this order.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlPhrase);

            sqlPhrase.Append(gw.SelectPhrase);
            if (withUpdlock)
            {
                // With withUpdlock, the SQL Server form of the update-lock hint goes right after
                // the select phrase, where SQL Server reads table hints. The PostgreSQL form is
                // appended after ORDER BY further down, where a locking clause belongs. Both forms
                // are requested, and the text each returns is decided by DatabaseFactory.
                sqlPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhraseForPastMonthRange(whereQuery, beCondition);
            }
            // Rows are sorted by YearBefore and then OrderNumber, so the ranges of one term come
            // out in OrderNumber sequence. MargeEntry keeps that sequence when grouping.
            List<string> orderbyColumns = new List<string>();
            orderbyColumns.AddRange(new string[] {
                "YearBefore", 
                "OrderNumber"
            });
            if (orderbyColumns.Count > 0)
            {
                // A null condition, or OrderByDirection set to true, gives ascending order. For
                // example, false yields " ORDER BY YearBefore DESC, OrderNumber DESC": both
                // columns share one direction.
                string ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";
                string orderQuery = " ORDER BY "
                        + string.Join(", ", orderbyColumns.ConvertAll<string>(
                                delegate(string s) { return s + ascdesc; }).ToArray());
                sqlPhrase.Append(orderQuery);
            }
            if (withUpdlock)
            {
                sqlPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader even if mapping a row throws. Rows are mapped
            // one by one in query order, and a query with no rows leaves the list empty.
            using (IDataReader reader = gw.ExecuteReader(sqlPhrase, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreatePastMonthRangeFromReader(reader));
                }
            }
            return result;
        }

        /// <summary>
        /// データベースから取得してきた情報を元にBEPastMonthRangeのListを返します。
        /// 更新時使用の場合はwithUpdlockをTrueにしてください。
        /// </summary>
        /// <remarks>
        /// 該当データが無い場合は空リスト。
        /// </remarks>
        /// <param name="beCondition">BEPastCompTermCondition格納情報</param>
        /// <returns>BEPastMonthRangeのList</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEPastMonthRange> SelectPastMonthRange(BEPastCompTermCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// データベースから取得してきたレコードの件数取得します。
        /// </summary>
        /// <param name="beCondition">BEPastCompTermCondition格納情報</param>
        /// <returns>件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCountPastMonthRange(BEPastCompTermCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// データベースに指定されたBEPastMonthRangeの内容を登録します。
        /// </summary>
        /// <param name="beInsert">BEPastMonthRangeクラスのインスタンス</param>
        /// <returns>戻り値型：BEPastMonthRange</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEPastMonthRange InsertPastMonthRange(BEPastMonthRange beInsert)
        {
            PastMonthRangeGateway gw = new PastMonthRangeGateway();

            // A new Id is generated under the "PastMonthRange" key and written onto beInsert,
            // replacing any Id it already had. The same object is returned, so the caller sees the
            // new Id.
            beInsert.Id = new DAIdGenerator().New("PastMonthRange");
            // The enums and the State flag are narrowed to short and the dates to int, mirroring
            // the reads in CreatePastMonthRangeFromReader.
            gw.Insert(
                beInsert.Id,
                (short)beInsert.YearBefore,
                beInsert.Month,
                (int)beInsert.FromDate,
                (int)beInsert.ToDate,
                (short)beInsert.QuarterMode,
                (short)beInsert.HalfMode,
                (short)(beInsert.State ? 1 : 0),
                beInsert.OrderNumber);

            return beInsert;
        }

        /// <summary>
        /// 指定されたBEPastMonthRangeをデータベースから削除します。
        /// </summary>
        /// <param name="beDelete">BEPastMonthRangeクラスのインスタンス</param>
        /// <returns>戻り値：削除された行数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeletePastMonthRange(BEPastMonthRange beDelete)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 指定されたIDのデータをデータベースから削除します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>戻り値：削除された行数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeletePastMonthRange(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 過年度区分で削除
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeletePastMonthRange(YearBefore yearBefore)
        {
            PastMonthRangeGateway gw = new PastMonthRangeGateway();

            ArrayList argsList = new ArrayList();
            // The YearBefore value is bound as a parameter. Only the table name from the gateway
            // is spliced into the SQL text.
            argsList.Add(DatabaseFactory.CreateParameter("@YearBefore", yearBefore));

            StringBuilder sqlPhrase = new StringBuilder("DELETE FROM " + gw.TableName + " WHERE YearBefore = @YearBefore ");


            // Returns the count reported by ExecuteCommand. Every range row with this YearBefore
            // is removed, since YearBefore is the only column used in the WHERE clause.
            return gw.ExecuteCommand(sqlPhrase, argsList);
        }

        /// <summary>
        /// 指定されたBEPastMonthRangeの内容をデータベースに更新します。
        /// </summary>
        /// <param name="beUpdate">BEPastMonthRangeクラスのインスタンス</param>
        /// <param name="updatedCount">更新行数が返ります</param>
        /// <returns>戻り値型：BEPastMonthRange</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEPastMonthRange UpdatePastMonthRange(BEPastMonthRange beUpdate, out int updatedCount)
        {
            throw new NotImplementedException("使っていません。");
        }

		/// <summary>
		/// 指定されたBEPastCompTermConditionの内容に基づいて、BEPastMonthRangeのコレクションを取得します。
		/// 更新時使用の場合はwithUpdlockをTrueにしてください。
		/// </summary>
		/// <param name="beCondition">BEPastCompTermCondition格納情報</param>
		/// <returns>戻り値型：BEPastCompTermのList</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEPastCompTerm> SelectWrapper(BEPastCompTermCondition beCondition, bool withUpdlock)
        {
            // Terms are read first. MargeEntry then fills each term's PastMonthRangeList in place,
            // passing the same lock choice so range rows are also read with the lock hints when
            // withUpdlock is true.
            List<BEPastCompTerm> result = Select(beCondition, withUpdlock);

            // 月範囲マージ
            MargeEntry(result, withUpdlock);

            return result;

        }
        /// <summary>
        /// 指定されたBEPastCompTermConditionの内容に基づいて、BEPastMonthRangeのコレクションを取得します。
        /// </summary>
        /// <param name="beCondition">BEPastCompTermCondition格納情報</param>
        /// <returns>戻り値型：BEPastCompTermのList</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEPastCompTerm> SelectWrapper(BEPastCompTermCondition beCondition)
		{
            // Reads without any lock hint.
            return SelectWrapper(beCondition, false);

        }


		/// <summary>
		/// 指定されたBEPastCompTermの内容をデーターベースに登録します。
		/// </summary>
		/// <param name="beInsert">過年度会計クラスのインスタンス</param>
		/// <returns>戻り値型：BEPastCompTerm</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEPastCompTerm InsertWrapper(BEPastCompTerm beInsert)
        {
            // Insert assigns the new Id and UpdateTime to beInsert and returns that same object,
            // so result and beInsert are one instance here.
            BEPastCompTerm result = Insert(beInsert);

            // 月範囲登録
            beInsert.PastMonthRangeList.ForEach(delegate(BEPastMonthRange target)
            {
                // Copying the term's YearBefore onto each range is what ties the range to this
                // term. The range columns written by InsertPastMonthRange include no term Id.
                target.YearBefore = result.YearBefore;
                // Each range receives its own new Id from InsertPastMonthRange. Ranges are
                // inserted in list order, after the term row.
                InsertPastMonthRange(target);
            });

            return result;
        }

        /// <summary>
        /// 指定されたBEPastCompTermの内容をデーターベースに更新します。
        /// 月範囲は削除して登録し直します。
        /// </summary>
        /// <param name="beUpdate">過年度会計クラスのインスタンス</param>
        /// <param name="updatedCount">更新行数が返ります</param>
        /// <returns>戻り値型：BEPastCompTerm</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEPastCompTerm UpdateWrapper(BEPastCompTerm beUpdate, out int updatedCount)
        {
            // The term row is written first. Update returns beUpdate itself, so the range list
            // used below is the one the caller supplied.
            BEPastCompTerm result = Update(beUpdate, out updatedCount);

            // 月範囲削除
            DeletePastMonthRange(result.YearBefore);

            // 月範囲登録
            result.PastMonthRangeList.ForEach(delegate(BEPastMonthRange target)
            {
                // Every stored range with this YearBefore has just been deleted, so re-inserting
                // the whole list replaces the term's ranges. Each range gets a fresh Id,
                // overwriting the one it carried. An empty list leaves the term with no ranges.
                target.YearBefore = result.YearBefore;
                InsertPastMonthRange(target);
            });

            return result;
        }

        /// <summary>
        /// 指定された過年度会計クラスの内容をデーターベースから削除します。
        /// </summary>
        /// <param name="beDelete">過年度会計クラスのインスタンス</param>
        /// <returns>戻り値：削除されたレコード数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteWrapper(BEPastCompTerm beDelete)
		{
            throw new NotImplementedException("使っていません。");
        }

		/// <summary>
		/// 指定された過年度会計クラスの内容をデーターベースから削除します。
		/// </summary>
		/// <param name="beDelete">過年度会計クラスのインスタンス</param>
		/// <returns>戻り値：削除されたレコード数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEPastCompTerm beDelete)
		{
            throw new NotImplementedException("使っていません。");
        }

		/// <summary>
		/// 指定された過年度会計クラスの内容をデーターベースから削除します。
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>戻り値：削除されたレコード数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(int id)
		{
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 指定された過年度会計クラスのインスタンスの内容に基づいて、データーベースから内容を取得します。
        /// 更新時使用の場合はwithUpdlockをTrueにしてください。
        /// </summary>
        /// <param name="beCondition">条件を格納したBEPastCompTermクラスのインスタンス</param>
        /// <returns>戻り値型：BEPastCompTermのList</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
        public virtual List<BEPastCompTerm> Select(BEPastCompTermCondition beCondition, bool withUpdlock)
		{
			List<BEPastCompTerm> list = new List<BEPastCompTerm>();
		    PastCompTermGateway gw = new PastCompTermGateway();
		    StringBuilder sqlPhrase = new StringBuilder();
            // As in SelectPastMonthRange, whereQuery shares this builder, so the order of appends
            // decides where the lock hint, WHERE and ORDER BY text fall.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sqlPhrase);

            sqlPhrase.Append(gw.SelectPhrase);
            if (withUpdlock)
            {
                sqlPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                // AppendWherePhrase can filter on Id, YearBefore, StartDate and EndDate, each
                // through its own operator and value collection.
                AppendWherePhrase(whereQuery, beCondition);
            }
            List<string> orderbyColumns = new List<string>();
            // A null condition sorts by YearBefore. Of the OrderBy values, only YearBefore is
            // handled here. Any other value leaves the column list empty, so no ORDER BY is
            // emitted and row order is left to the database.
            switch (beCondition == null ? (int)BEPastCompTermCondition.OrderByType.YearBefore : (int)beCondition.OrderBy)
            {
                case (int)BEPastCompTermCondition.OrderByType.YearBefore:
                    orderbyColumns.AddRange(new string[] {
						"YearBefore",
                    });
                    break;
            }
            if (orderbyColumns.Count > 0)
            {
                // Direction is ascending unless a condition sets OrderByDirection to false.
                // GetOrderbyColumn builds each column's sort text from that flag, instead of the
                // fixed " ASC"/" DESC" suffix used for ranges.
                bool asc = (beCondition == null || beCondition.OrderByDirection);
                StringBuilder orderQuery = new StringBuilder();
                orderQuery.Append(" ORDER BY ");
                orderQuery.Append(string.Join(", ", orderbyColumns.ConvertAll<string>(
                        delegate(string s) { return DatabaseFactory.GetOrderbyColumn(s, asc); }).ToArray()));
                sqlPhrase.Append(orderQuery.ToString());
            }
            if (withUpdlock)
            {
                sqlPhrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gw.ExecuteReader(sqlPhrase, whereQuery.Parameters))
			{
				while (reader.Read())
				{
                    // Each row becomes a term whose PastMonthRangeList is left as CreateFromReader
                    // makes it. Ranges are attached only by SelectWrapper through MargeEntry.
                    list.Add(CreateFromReader(reader));
				}
			}
			return list;
		}

        /// <summary>
        /// 指定された過年度会計クラスのインスタンスの内容に基づいて、データーベースから内容を取得します。
        /// </summary>
        /// <param name="beCondition">条件を格納したBEPastCompTermクラスのインスタンス</param>
        /// <returns>戻り値型：BEPastCompTermのList</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEPastCompTerm> Select(BEPastCompTermCondition beCondition)
		{
            throw new NotImplementedException("使っていません。");
        }


        /// <summary>
        /// 指定された過年度会計クラスのインスタンスの内容に基づいて、
        /// データーベースから取得してきたレコードの件数取得します。
        /// </summary>
        /// <remarks>
        /// 該当データが無い場合は 0。
        /// </remarks>
        /// <param name="beCondition">条件を格納した過年度会計クラスのインスタンス</param>
        /// <returns>件数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount(BEPastCompTermCondition beCondition)
		{
			throw new NotImplementedException("使っていません。");
		}

		/// <summary>
		/// 指定された過年度会計クラスのインスタンスの内容をデーターベースに登録します。
		/// </summary>
		/// <param name="beInsert">過年度会計クラスのインスタンス</param>
		/// <returns>戻り値型：過年度会計クラスのインスタンス</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEPastCompTerm Insert(BEPastCompTerm beInsert)
		{
		    PastCompTermGateway gw = new PastCompTermGateway();

		    // The Id comes from the "PastCompTerm" key, separate from the range key. UpdateTime is
		    // stamped with local time before the row is written, so the returned object matches
		    // the stored values.
		    beInsert.Id = new DAIdGenerator().New("PastCompTerm");
		    beInsert.UpdateTime = DateTime.Now;
		    // Arguments follow the column order Id, YearBefore, StartDate, EndDate, UpdateTime,
		    // the same order CreateFromReader reads back.
		    gw.Insert(
		        beInsert.Id,
		        (short)beInsert.YearBefore,
		        (int)beInsert.StartDate,
		        (int)beInsert.EndDate,
		        TableGateway.ToDBDateTime(beInsert.UpdateTime));

		    return beInsert;
		}

        /// <summary>
        /// 指定された過年度会計クラスのインスタンスの内容をデーターベースに更新します。
        /// </summary>
        /// <param name="beUpdate">過年度会計クラスのインスタンス</param>
        /// <param name="updatedCount">更新行数が返ります
		/// </param>
        /// <returns>戻り値型：過年度会計クラスのインスタンス</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
        public virtual BEPastCompTerm Update(BEPastCompTerm beUpdate, out int updatedCount)
		{
		    PastCompTermGateway gw = new PastCompTermGateway();

			// Every update re-stamps UpdateTime with the current local time, overwriting whatever
			// value the caller passed in.
			beUpdate.UpdateTime = DateTime.Now;
			// gw.Update receives the Id together with the new values. updatedCount is the number
			// the gateway returns, and the entity is returned whether or not any row matched.
			updatedCount = gw.Update(
				beUpdate.Id,
				(short)beUpdate.YearBefore,
				(int)beUpdate.StartDate,
				(int)beUpdate.EndDate,
				TableGateway.ToDBDateTime(beUpdate.UpdateTime)
				);

		    return beUpdate;
		}

		/// <summary>
		/// StoreReadertorからデータを取得し、
		/// 過年度会計クラスのインスタンスを生成します。
		/// </summary>
        /// <param name="reader">呼び出し元の StoreReadertorへのポインタ。List&lt;過年度会計クラス&gt; の生成に使われます。</param>
		/// <returns>過年度会計クラスのインスタンス</returns>
		protected static BEPastCompTerm CreateFromReader(IDataReader reader)
		{
			BEPastCompTerm dest = new BEPastCompTerm();

			// Ordinals are read in the order Id, YearBefore, StartDate, EndDate, UpdateTime. This
			// order must match PastCompTermGateway's SelectPhrase.
			int i = 0;
		    dest.Id			= reader.GetInt32(i++);
		    dest.YearBefore			= (YearBefore)reader.GetInt16(i++);
		    dest.StartDate			= (IntDate)reader.GetInt32(i++);
		    dest.EndDate			= (IntDate)reader.GetInt32(i++);
		    // FromDBDateTime is given the reader and the ordinal and reads column i itself, rather
		    // than receiving an already-read value.
		    dest.UpdateTime			= TableGateway.FromDBDateTime(reader, i++);

			return dest;
		}

		/// <summary>
		/// BEPastCompTermCondition格納情報からSQLを生成し
		/// 指定されたWhereQueryBuilderにAppendします
		/// </summary>
		/// <param name="whereQuery">
		/// WhereQueryBuilderクラスのインスタンス
		/// </param>
		/// <param name="beCondition">
		/// BEPastCompTermCondition格納情報
		/// </param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEPastCompTermCondition beCondition)
		{
			// 何も条件がなかったらスキップ
			if (beCondition == null)
				return;
			// 過年度会計期間ID
			WhereQueryBuilderHelper.Append<Int32>(whereQuery, beCondition.IdOperator, "Id",
			    beCondition.Id, beCondition.IdCollection);
			// 過年度区分
			WhereQueryBuilderHelper.Append<YearBefore>(whereQuery, beCondition.YearBeforeOperator, "YearBefore",
			    beCondition.YearBefore, beCondition.YearBeforeCollection);
			// 過年度開始日
			WhereQueryBuilderHelper.Append<IntDate>(whereQuery, beCondition.StartDateOperator, "StartDate",
			    beCondition.StartDate, beCondition.StartDateCollection);
			// 過年度終了日
			WhereQueryBuilderHelper.Append<IntDate>(whereQuery, beCondition.EndDateOperator, "EndDate",
			    beCondition.EndDate, beCondition.EndDateCollection);
		}

        /// <summary>
        /// 月範囲をマージする
        /// </summary>
        protected virtual void MargeEntry(List<BEPastCompTerm> bePastCompTermList, bool withUpdlock)
        {
            // 最大100件までのブロックでクエリしてみます
            List<List<BEPastCompTerm>> blockCollection = new List<List<BEPastCompTerm>>();
            // Terms are split into blocks of at most 100, so each SelectPastMonthRange call
            // carries at most 100 Ids in its IN list. For example, 250 terms give blocks of 100,
            // 100 and 50.
            List<BEPastCompTerm> block = new List<BEPastCompTerm>();
            // The first block is added before the loop, so an empty input still produces one empty
            // block, which the second loop skips.
            blockCollection.Add(block);
            
            bePastCompTermList.ForEach(delegate(BEPastCompTerm target)
            {
                // A block is replaced only when it already holds 100 items and the next term
                // arrives. The block variable is captured by the delegate and reassigned inside
                // it, so later terms go to the new list.
                if (block.Count == 100)
                {
                    block = new List<BEPastCompTerm>();
                    blockCollection.Add(block);
                }
                block.Add(target);
            });

            blockCollection.ForEach(delegate(List<BEPastCompTerm> targetBlock)
            {
                // Skips the single empty block left when the input list is empty, so no query is
                // issued for it.
                if (targetBlock.Count == 0)
                {
                    return;
                }
                // A fresh condition for each block, set to an IN comparison on Id over the Ids of
                // that block's terms.
                BEPastCompTermCondition beCondition = new BEPastCompTermCondition();
                beCondition.IdOperator = WhereQueryOperator.In;
                targetBlock.ForEach(delegate(BEPastCompTerm target)
                {
                    beCondition.IdCollection.Add( target.Id);
                });

                // Uses the caller's lock choice, so when withUpdlock is true the range rows
                // fetched for each block are read with the update-lock hints as well.
                List<BEPastMonthRange> allPastRange = SelectPastMonthRange(beCondition, withUpdlock);
                // Ranges are grouped by YearBefore. Indexing a lookup with a key it lacks gives an
                // empty sequence, so a term with no ranges gets nothing added instead of an
                // exception.
                var pastLookup = allPastRange.ToLookup(target => target.YearBefore);
                targetBlock.ForEach(delegate(BEPastCompTerm target)
                {
                    // AddRange appends to the existing list rather than replacing it. Terms that
                    // share a YearBefore each receive the same range objects, in the order
                    // SelectPastMonthRange returned them.
                    target.PastMonthRangeList.AddRange(pastLookup[target.YearBefore]);
                });
            });
        }

        /// <summary>
        /// 会計期間を、範囲テーブルも含めて全て削除する
        /// 現在のバージョンに当てはめる時にしか使わない
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDelete()
        {
            PastMonthRangeGateway gw = new PastMonthRangeGateway();
            // Range rows are deleted before term rows. Only the count from the term gateway is
            // returned, so deleted ranges are not included in the result.
            gw.Delete();

            PastCompTermGateway dao = new PastCompTermGateway();
            return dao.Delete();
        }
	}

}
