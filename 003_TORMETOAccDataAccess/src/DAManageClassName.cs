/*
 * Reads and updates management class name records through ManageClassNameGateway; each record
 * pairs an Id with a ManageClass code, a Name and an UpdateTime. Select builds its query from the
 * gateway's select phrase, WHERE terms from AppendWherePhrase, an ORDER BY and optional lock
 * hints, then maps each row with CreateFromReader. Update stamps the entity with the current time
 * and passes all four fields to the gateway. Each call creates its own gateway and keeps no state
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.Session;
using TORMETO.Acc.BusinessEntity;


namespace TORMETO.Acc.DataAccess
{
	[
		ExceptionContext(DAManageClassName.Info, DAManageClassName.ErrCode, ServerLayerType.DataAccess),
		SessionContext(SessionMode.FullAuto),
		LoggingContext
	]
	internal class DAManageClassName : ContextBoundObject
	{
		#region Constants

		internal const string Info = "管理仕訳名称";
		internal const string ErrCode = "DAMCN";

		#endregion
		#region delegates

        #endregion

		#region BEManageClassNameParameters members to delegates

		#region IdParameter members to delegates
        #endregion

		#region ManageClassParameter members to delegates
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

        #endregion
        #region Select/SelectCount

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
		public virtual List<BEManageClassName> Select(BEManageClassNameCondition beCondition, bool withUpdlock)
		{
			List<BEManageClassName> list = new List<BEManageClassName>();
			ManageClassNameGateway  gateway  = new ManageClassNameGateway();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

			queryString.Append(gateway.SelectPhrase);
			// The SQL Server hint goes right after the select phrase, and the one at the end of
			// the query is the PostgreSQL form, so with withUpdlock both calls run.
			if (withUpdlock)
			{
				queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}
			if (beCondition != null) AppendWherePhrase(whereQuery, beCondition);

            List<string> columns = new List<string>();

            // A null condition or Unspecified orders by ManageClass; any other OrderBy value gets
            // no ORDER BY.
            BEManageClassNameCondition.OrderByType orderBy = (beCondition != null)? beCondition.OrderBy: BEManageClassNameCondition.OrderByType.Unspecified;
            switch (orderBy)
			{
				case BEManageClassNameCondition.OrderByType.Unspecified:
                    columns.AddRange(new string[] { "ManageClass" });
                    break;
			}
            if (columns.Count > 0)
            {
                StringBuilder orderByPhrase = new StringBuilder();
                orderByPhrase.Append(" ORDER BY ");
                // The second argument to GetOrderbyColumn is false only when a condition is given
                // with OrderByDirection false, the same case that gives DESC in
                // DAHsJournalHeaderLinkInfo.Select; the direction text itself comes from
                // DatabaseFactory.
                orderByPhrase.Append(
                    string.Join(", ", columns.ConvertAll<string>(
                    delegate(string s) { return DatabaseFactory.GetOrderbyColumn(s, !(beCondition != null && !beCondition.OrderByDirection)); }).ToArray())
                );
                queryString.Append(orderByPhrase.ToString());
            }
            if (withUpdlock)
			{
				queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The column order of SelectPhrase must match the positional reads in
			// CreateFromReader.
			using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
			{
				while(reader.Read())
				{
					list.Add(CreateFromReader(reader));
				}
			}
			return list;
		}


        [TransactionSupport(TransactionMode.Supported)]
		[MethodException(ExceptionVerbType.Select)]
		public virtual List<BEManageClassName> Select(BEManageClassNameCondition beCondition)
		{
			// Overload that reads without the update lock.
			return this.Select(beCondition, false);
		}
		#endregion

        #region Update
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
		public virtual BEManageClassName Update(BEManageClassName beUpdate, out int updatedCount)
		{
			ManageClassNameGateway gateway = new ManageClassNameGateway();
			
			// The timestamp is set on the entity before the write, so the caller gets back the
			// same local DateTime.Now value that was passed to the gateway.
			beUpdate.UpdateTime = System.DateTime.Now;
			// ManageClass is narrowed to short, matching the Int16 read in CreateFromReader;
			// updatedCount is whatever the gateway's Update reports.
			updatedCount = gateway.Update(
				beUpdate.Id				  ,
				(short)beUpdate.ManageClass				  ,
				beUpdate.Name				  ,
				TableGateway.ToDBDateTime(beUpdate.UpdateTime)				  
                );
			return beUpdate;
		}
		#endregion

        #region Insert
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEManageClassName Insert(BEManageClassName beInsert)
		{
			throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region SelectCount

        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
		public virtual int SelectCount(BEManageClassNameCondition beCondition)
		{
			throw new NotImplementedException("使っていません。");
		}
		#endregion

        #region Delete

        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEManageClassName beDelete)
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

		
		#endregion

        #region protected static members: Condition and Query/reader interface

		protected static BEManageClassName CreateFromReader(IDataReader reader)
		{
            BEManageClassName item = new BEManageClassName();
			int col = 0;
		  	item.Id			  = reader.GetInt32(col++);
			// The Int16 is cast to the ManageClass enum without a range check, so a stored code
			// with no matching enum member still comes through as that number.
			item.ManageClass			  = unchecked((ManageClass)reader.GetInt16(col++));
			// Name and UpdateTime are read through TableGateway helpers by column index instead of
			// direct reader calls.
			item.Name			  = TableGateway.FromDBString(reader, col++);
			item.UpdateTime			  = TableGateway.FromDBDateTime(reader, col++);
			return item;
		}

		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEManageClassNameCondition beCondition)
		{
			if (beCondition == null)
			{
				return;
			}
			// Filters on Id and ManageClass only; Name and UpdateTime cannot be used as conditions
			// here.
			WhereQueryBuilderHelper.Append
				(whereQuery, beCondition.IdOperator					, "Id"								, beCondition.Id, beCondition.IdCollection);
			WhereQueryBuilderHelper.Append
				(whereQuery, beCondition.ManageClassOperator					, "ManageClass"								, beCondition.ManageClass, beCondition.ManageClassCollection);
		}
		#endregion
	}
}
