/*
 * Data access for the HsJournalHeaderLinkInfo table, whose rows hold four integer columns: Id,
 * HsId, JournalHeaderId and PartnerJournalHeaderId. Each public method creates its own
 * HsJournalHeaderLinkInfoGateway, builds SQL text in a StringBuilder and hands that text with its
 * parameters to the gateway, so no state is kept between calls. Select and Delete share
 * AppendWherePhrase to turn a condition object into WHERE terms, and Select maps rows back with
 * CreateFromReader. Insert and BatchInsert draw new keys from DAIdGenerator, and BatchInsert packs
 * many INSERT statements into each command. SelectAllDenpId reads the Id column of JournalHeader
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.Session;
using TORMETO.Acc.BusinessEntity;
using System.Data.OleDb;


namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// The class's own Info and ErrCode constants feed the ExceptionContext attribute, so they must
	/// stay compile-time constants.
	/// </summary>
	[
		ExceptionContext(DAHsJournalHeaderLinkInfo.Info, DAHsJournalHeaderLinkInfo.ErrCode, ServerLayerType.DataAccess),
		SessionContext(SessionMode.FullAuto),
		LoggingContext
	]
	internal class DAHsJournalHeaderLinkInfo : ContextBoundObject
	{
		/// <summary>
		/// Rows per command in BatchInsert; at four parameters a row, a full batch binds 2000
		/// parameters, below SQL Server's limit of 2100 parameters per request.
		/// </summary>
		const int BatchInsertMaxCount = 500;
		#region Constants

		internal const string Info = "分散データ伝票リンク情報";
		internal const string ErrCode = "DAHSJ";

		#endregion
		#region BELinkRecordParameters members to delegates

		#region IdParameter members to delegates
        #endregion

		#region HsIdParameter members to delegates
        #endregion

		#region JournalHeaderIdParameter members to delegates
        #endregion

		#region PartnerJournalHeaderIdParameter members to delegates
        #endregion

        #endregion

        #region LIsteem  members to delegates
        #endregion

        #region fields

        #endregion
        #region Delegates

        #endregion
        #region Implements of STANDARD CRUD interfaces
        #region Delete

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(BEHsJournalHeaderLinkInfoCondition beCondition)
		{
            HsJournalHeaderLinkInfoGateway gateway = new HsJournalHeaderLinkInfoGateway();
			StringBuilder queryString = new StringBuilder();
			// whereQuery is built on queryString, so the WHERE terms that AppendWherePhrase adds
			// land after the DELETE text, and its Parameters carry the bound values.
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

			queryString.Append("DELETE FROM HsJournalHeaderLinkInfo");
            // With a null condition no WHERE clause is added, and the statement removes every row
            // in the table.
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            return gateway.ExecuteCommand(
                queryString
                , whereQuery.Parameters
            );
		}
		#endregion
		#region Select/SelectCount

		[MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEHsJournalHeaderLinkInfo> Select(BEHsJournalHeaderLinkInfoCondition beCondition, bool withUpdlock)
		{
			List<BEHsJournalHeaderLinkInfo> list = new List<BEHsJournalHeaderLinkInfo>();
			HsJournalHeaderLinkInfoGateway    gateway = new HsJournalHeaderLinkInfoGateway();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

			queryString.Append(gateway.SelectPhrase);
			// The SQL Server form of the lock hint goes directly after the select phrase, the
			// table-hint position; a second hint is added at the very end of the query.
			if (withUpdlock)
			{
				queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}
			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

            List<string> columns = new List<string>();

            // A null condition counts as Unspecified, which orders by Id; any other OrderBy value
            // leaves columns empty, and the query gets no ORDER BY.
            BEHsJournalHeaderLinkInfoCondition.OrderByType orderBy = (beCondition != null)? beCondition.OrderBy: BEHsJournalHeaderLinkInfoCondition.OrderByType.Unspecified;
            switch (orderBy)
			{
				case BEHsJournalHeaderLinkInfoCondition.OrderByType.Unspecified:
                    columns.AddRange(new string[] { "Id" });
                    break;
			}
            if (columns.Count > 0)
            {
                // DESC only when a condition is given with OrderByDirection false; that case
                // yields " ORDER BY Id DESC", and a null condition yields " ORDER BY Id ASC".
                string ascdesc = (beCondition != null && beCondition.OrderByDirection == false) ? " DESC" : " ASC";
                string orderByPhrase = " ORDER BY " + string.Join(", ", columns.ConvertAll<string>(
                    delegate(string s) { return s + ascdesc; }).ToArray());
                queryString.Append(orderByPhrase);
            }
            // Appended last, after ORDER BY, where a FOR UPDATE clause has to sit in PostgreSQL
            // syntax; both hint calls run whenever withUpdlock is set.
            if (withUpdlock)
			{
				queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// CreateFromReader reads by position, so the column order of gateway.SelectPhrase must
			// match it.
			using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
			{
				while(reader.Read())
				{
                    list.Add(CreateFromReader(reader));
				}
			}
			return list;
		}
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> SelectAllDenpId()
        {
            List<int> list = new List<int>();
            HsJournalHeaderLinkInfoGateway gateway = new HsJournalHeaderLinkInfoGateway();

            StringBuilder queryString = new StringBuilder();
            // Returns the Id of every JournalHeader row, unfiltered and in no set order; the link
            // gateway only runs the text, and column 0 must be a 32-bit integer.
            queryString.Append("SELECT Id From JournalHeader");

            using (IDataReader reader = gateway.ExecuteReader(queryString))
            {
                while (reader.Read())
                {
                    list.Add(reader.GetInt32(0));
                }
            }
            return list;
        }

        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEHsJournalHeaderLinkInfo Insert(BEHsJournalHeaderLinkInfo beInsert)
		{
			// Id on the passed entity is always replaced by a newly generated key, whatever it
			// held, and the same object is returned with that key set.
			HsJournalHeaderLinkInfoGateway gateway = new HsJournalHeaderLinkInfoGateway();
			//
			// Generate key
			//
			beInsert.Id = new DAIdGenerator().New("HsJournalHeaderLinkInfo");

            //
            // Gateway.Insert() 発行
            //
			gateway.Insert(
                beInsert.Id				  ,
                beInsert.HsId				  ,
                beInsert.JournalHeaderId				  ,
                beInsert.PartnerJournalHeaderId				  
                );

			return beInsert;
        }
        #endregion

        #region BatchInsert
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEHsJournalHeaderLinkInfo> BatchInsert(List<BEHsJournalHeaderLinkInfo> beHsJournalHeaderLinkInfoList, out int insertedCount)
        {
            // Null or empty input inserts nothing and returns a new empty list rather than the
            // argument.
            if (beHsJournalHeaderLinkInfoList == null || beHsJournalHeaderLinkInfoList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEHsJournalHeaderLinkInfo>();
            }

            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            HsJournalHeaderLinkInfoGateway gateway = new HsJournalHeaderLinkInfoGateway();
            // Reserves one key per entity whose Id is 0, and entities that already carry an Id
            // keep it. The returned value is used as the first key and is incremented per use, so
            // Ids 0, 7, 0 with a return of 100 become 100, 7, 101.
            int id = new DAIdGenerator().New("HsJournalHeaderLinkInfo", beHsJournalHeaderLinkInfoList.Count(target => target.Id == 0));
            int number = 0;
            int insertCount = 0;

            beHsJournalHeaderLinkInfoList.ForEach(delegate(BEHsJournalHeaderLinkInfo beInsert)
            {
                // number counts rows in the current batch and suffixes every parameter name, so
                // @Id1, @Id2 and so on stay distinct inside one command; it restarts at 0 after
                // each flush, so names repeat only across separate commands.
                number++;
                string arbitraryValue = number.ToString();

                //
                // Generate insert phrase
                //
                queryString.Append("INSERT INTO ");
                queryString.Append("HsJournalHeaderLinkInfo");
                queryString.Append(" (");
                // Column names come from gateway.ColumnList, while the parameters below are
                // created by hand for Id, HsId, JournalHeaderId and PartnerJournalHeaderId, so the
                // list must hold exactly those names for each placeholder to find its value.
                foreach (string column in gateway.ColumnList)
                {
                    queryString.Append(column);
                    queryString.Append(", ");
                }
                // Strips the trailing ", " left by the loop.
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(") VALUES (");
                foreach (string column in gateway.ColumnList)
                {
                    queryString.Append("@");
                    queryString.Append(column);
                    // AppendLine puts a line break after each placeholder name; the Remove below
                    // still strips only the last ", ", leaving that break as whitespace before the
                    // closing parenthesis.
                    queryString.AppendLine(arbitraryValue);
                    queryString.Append(", ");
                }
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(");");
                queryString.AppendLine();

                //
                // Generate parameters
                //
                if (beInsert.Id == 0) { beInsert.Id = id++; }
                cmdParams.Add(DatabaseFactory.CreateParameter("@Id" + arbitraryValue, System.Data.DbType.Int32, beInsert.Id));
                cmdParams.Add(DatabaseFactory.CreateParameter("@HsId" + arbitraryValue, System.Data.DbType.Int32, beInsert.HsId));
                cmdParams.Add(DatabaseFactory.CreateParameter("@JournalHeaderId" + arbitraryValue, System.Data.DbType.Int32, beInsert.JournalHeaderId));
                cmdParams.Add(DatabaseFactory.CreateParameter("@PartnerJournalHeaderId" + arbitraryValue, System.Data.DbType.Int32, beInsert.PartnerJournalHeaderId));
                // Flushes at 500 rows: the command runs, then queryString and cmdParams start
                // empty. Because queryString is a captured variable, replacing it here is seen by
                // the length check after the loop.
                if (number == BatchInsertMaxCount)
                {
                    insertCount += gateway.ExecuteCommand(queryString, cmdParams);
                    queryString = new StringBuilder();
                    cmdParams.Clear();
                    number = 0;
                }
            });

            //
            // Gateway.Insert() 発行
            //
            if (queryString.Length > 0)
            {
                // Runs any remainder. 1200 rows give commands of 500, 500 and 200, while exactly
                // 1000 rows leave queryString empty after the second flush, so no third command is
                // sent.
                insertCount += gateway.ExecuteCommand(queryString, cmdParams);
            }
            // insertedCount is the sum of the values ExecuteCommand returned; the list returned is
            // the argument itself, now with every Id filled in.
            insertedCount = insertCount;
            return beHsJournalHeaderLinkInfoList;
        }
        #endregion

        #region SelectCount

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
		public virtual int SelectCount(BEHsJournalHeaderLinkInfoCondition beCondition)
		{
			throw new NotImplementedException("使っていません。");
		}
		#endregion

        #region Delete
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEHsJournalHeaderLinkInfo beDelete)
		{
			throw new NotImplementedException("使っていません。");
		}

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

		#region Update

        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
		public virtual BEHsJournalHeaderLinkInfo Update(BEHsJournalHeaderLinkInfo beUpdate, out int updatedCount)
		{

			throw new NotImplementedException("使っていません。");
		}
		#endregion

		#region Insert

        #endregion

        #region Select


		[MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEHsJournalHeaderLinkInfo> Select(BEHsJournalHeaderLinkInfoCondition beCondition)
		{
			// Overload that reads without the update lock.
			return this.Select(beCondition, false);
		}
		#endregion


		#endregion

        #region protected static members: Condition and Query/reader interface

		/// <summary>
		/// Maps the current row by position: columns 0 to 3 as Id, HsId, JournalHeaderId and
		/// PartnerJournalHeaderId, each read as a 32-bit integer.
		/// </summary>
		protected static BEHsJournalHeaderLinkInfo CreateFromReader(IDataReader reader)
		{
            BEHsJournalHeaderLinkInfo item = new BEHsJournalHeaderLinkInfo();
			int col = 0;
		  	item.Id			  = reader.GetInt32(col++);
			item.HsId			  = reader.GetInt32(col++);
			item.JournalHeaderId			  = reader.GetInt32(col++);
			item.PartnerJournalHeaderId			  = reader.GetInt32(col++);
			return item;
		}

		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEHsJournalHeaderLinkInfoCondition beCondition)
		{
			if (beCondition == null)
			{
				return;
			}
			// One call per column, each passing that column's operator, single value and value
			// collection from the condition; Select and Delete both filter through this.
			WhereQueryBuilderHelper.Append
				(whereQuery, beCondition.IdOperator					, "Id"								, beCondition.Id, beCondition.IdCollection);
			WhereQueryBuilderHelper.Append
				(whereQuery, beCondition.HsIdOperator					, "HsId"								, beCondition.HsId, beCondition.HsIdCollection);
			WhereQueryBuilderHelper.Append
				(whereQuery, beCondition.JournalHeaderIdOperator					, "JournalHeaderId"								, beCondition.JournalHeaderId, beCondition.JournalHeaderIdCollection);
			WhereQueryBuilderHelper.Append
				(whereQuery, beCondition.PartnerJournalHeaderIdOperator					, "PartnerJournalHeaderId"								, beCondition.PartnerJournalHeaderId, beCondition.PartnerJournalHeaderIdCollection);
		}
		#endregion
	}
}
