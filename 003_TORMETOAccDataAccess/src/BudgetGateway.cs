/*
 * Maps the Budget table onto TableGateway with a keyed select, full-row insert and update, and
 * delete by Id. The Table, Columns and Keys overrides give the base class the table name, the
 * thirteen column names and the single Id key. Select, Insert and Update run the base's
 * SelectByKeysQuery, InsertCommand and UpdateCommand with parameters built here. Delete writes its
 * own DELETE text against the base's TableForArea. Each call builds a fresh parameter list, so an
 * instance keeps no state beyond the table name fixed at construction.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.DataAccess;


namespace TORMETO.Acc.DataAccess
{
    internal class BudgetGateway : TableGateway
    {
        /// /// <summary>
	    /// テーブル名を取得する。
	    /// </summary>
        private string m_Table = "Budget";
	    /// <summary>
	    /// Returns m_Table, which is "Budget" unless the string constructor was given a non-empty
	    /// name.
	    /// </summary>
	    protected override string Table
	    {
		    get{return m_Table;}
	    }
	    protected override string[] Columns
	    {
		    get{return s_Columns;}
	    }

        /// <summary>
        /// Keeps the default table name "Budget".
        /// </summary>
        public BudgetGateway()
        {
        }
        public BudgetGateway(string table)
        {
            // A null or empty argument leaves "Budget" in place, so new BudgetGateway("") still
            // targets Budget. Any other string replaces it.
            if(!String.IsNullOrEmpty(table)) m_Table = table;
        }

        protected override string[] Keys
		{
			get{return s_Keys;}
		}

        /// <summary>
        /// Reads the row whose Id matches, using the base's key query. The reader is returned open
        /// and is not closed here.
        /// </summary>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // The name @Id matches the only entry in s_Keys.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));

            return base.ExecuteReader(base.SelectByKeysQuery, paramList);
        }


        /// <summary>
        /// Values are taken as object. Their database type comes only from the DbType in each
        /// CreateParameter call, not from the argument's static type.
        /// </summary>
        public virtual int Insert(
			object id,
			object budgetType,
			object month,
			object distributionMode,
			object buId,
			object kmkId,
			object hojoId,
			object summary,
			object summaryOrder,
			object drMoney,
			object crMoney,
            object hsId,
            object updateTime
		)
        {
            // Parameters are named '@' plus each s_Columns entry and added in the same order, so
            // keep the two in step when a column is added or renamed.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@BudgetType", DbType.Int16, budgetType));
            paramList.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
            paramList.Add(DatabaseFactory.CreateParameter("@DistributionMode", DbType.Int16, distributionMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            // Summary is sent as a variable-length string with size 34.
            paramList.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 34, summary));
            paramList.Add(DatabaseFactory.CreateParameter("@SummaryOrder", DbType.Int32, summaryOrder));
            // Both money columns, DrMoney and CrMoney, use DbType.Currency.
            paramList.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
            paramList.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
            paramList.Add(DatabaseFactory.CreateParameter("@HsId", DbType.Int32, hsId));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Returns the int result of ExecuteCommand for the base's insert command.
            return base.ExecuteCommand(base.InsertCommand, paramList);
        }

        /// <summary>
        /// Builds the same thirteen parameters as Insert, including Id, which is the key in s_Keys.
        /// UpdateTime is written from the caller's value and is not set here.
        /// </summary>
        public virtual int Update(
			object id,
			object budgetType,
			object month,
			object distributionMode,
			object buId,
			object kmkId,
			object hojoId,
			object summary,
			object summaryOrder,
			object drMoney,
			object crMoney,
            object hsId,
            object updateTime
		)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@BudgetType", DbType.Int16, budgetType));
            paramList.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
            paramList.Add(DatabaseFactory.CreateParameter("@DistributionMode", DbType.Int16, distributionMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            paramList.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 34, summary));
            paramList.Add(DatabaseFactory.CreateParameter("@SummaryOrder", DbType.Int32, summaryOrder));
            paramList.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
            paramList.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
            paramList.Add(DatabaseFactory.CreateParameter("@HsId", DbType.Int32, hsId));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(base.UpdateCommand, paramList);
        }

        /// <summary>
        /// Removes the row with that Id, using SQL built here rather than a base command.
        /// </summary>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Only the table name from TableForArea is concatenated into the text, and the id
            // travels as the @Id parameter.
            StringBuilder sb = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");
            return base.ExecuteCommand(sb, paramList);
        }

        //カラム名
        private static string[] s_Columns =    {
		    "Id",
		    "BudgetType",
		    "Month",
		    "DistributionMode",
		    "BuId",
		    "KmkId",
		    "HojoId",
		    "Summary",
		    "SummaryOrder",
		    "DrMoney",
		    "CrMoney",
            "HsId",
		    "UpdateTime"
		    };

        private static string[] s_Keys =	{
		    "Id"
		    };

    }
}
