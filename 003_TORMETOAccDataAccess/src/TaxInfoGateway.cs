/*
 * Maps the TaxInfo table onto TableGateway with a keyed select, full-row insert and update, and
 * delete by Id. The Table, Columns and Keys overrides give the base class the table name, eight
 * column names and the Id key. Select, Insert and Update run the base's SelectByKeysQuery,
 * InsertCommand and UpdateCommand with parameters built here. Delete composes its own DELETE text
 * against TableForArea.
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
    internal class TaxInfoGateway : TableGateway
    {
        /// /// <summary>
        /// テーブル名を取得する。
        /// </summary>
        private string m_Table = "TaxInfo";
        /// <summary>
        /// Returns m_Table, which is "TaxInfo" unless a non-empty name was given.
        /// </summary>
        protected override string Table
        {
            get { return m_Table; }
        }
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        /// <summary>
        /// Keeps the default table name "TaxInfo".
        /// </summary>
        public TaxInfoGateway()
        {
        }
        public TaxInfoGateway(string table)
        {
            // A null or empty argument keeps "TaxInfo".
            if (!String.IsNullOrEmpty(table)) m_Table = table;
        }

        protected override string[] Keys
        {
            get { return s_Keys; }
        }

        /// <summary>
        /// Returns an open reader over the row whose Id matches, using the base's key query.
        /// </summary>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));

            return base.ExecuteReader(base.SelectByKeysQuery, paramList);
        }


        /// <summary>
        /// Arguments are objects, typed only by the DbType in each CreateParameter call.
        /// </summary>
        public virtual int Insert(
			object id,
			object itemName,
			object dataType,
			object overwrite,
			object numeric,
			object money,
			object text,
			object updateTime
		)
        {
            // Names are '@' plus each s_Columns entry, in the same order, so change both together.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // ItemName is a variable-length string with size 100.
            paramList.Add(DatabaseFactory.CreateParameter("@ItemName", DbType.String, 100, itemName));
            paramList.Add(DatabaseFactory.CreateParameter("@DataType", DbType.Int16, dataType));
            paramList.Add(DatabaseFactory.CreateParameter("@Overwrite", DbType.Int16, overwrite));
            // Numeric is sent as Int32.
            paramList.Add(DatabaseFactory.CreateParameter("@Numeric", DbType.Int32, numeric));
            // Money is sent as DbType.Currency.
            paramList.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
            // Text is a variable-length string with size 200.
            paramList.Add(DatabaseFactory.CreateParameter("@Text", DbType.String, 200, text));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Returns the int result of ExecuteCommand for the insert command.
            return base.ExecuteCommand(base.InsertCommand, paramList);
        }

        /// <summary>
        /// Sends the same eight parameters as Insert. Id is the key in s_Keys.
        /// </summary>
        public virtual int Update(
			object id,
			object itemName,
			object dataType,
			object overwrite,
			object numeric,
			object money,
			object text,
			object updateTime
		)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@ItemName", DbType.String, 100, itemName));
            paramList.Add(DatabaseFactory.CreateParameter("@DataType", DbType.Int16, dataType));
            paramList.Add(DatabaseFactory.CreateParameter("@Overwrite", DbType.Int16, overwrite));
            paramList.Add(DatabaseFactory.CreateParameter("@Numeric", DbType.Int32, numeric));
            paramList.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
            paramList.Add(DatabaseFactory.CreateParameter("@Text", DbType.String, 200, text));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Returns the int result of the update command.
            return base.ExecuteCommand(base.UpdateCommand, paramList);
        }

        /// <summary>
        /// Removes the row with that Id, using SQL built here.
        /// </summary>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The table name comes from TableForArea, and the id is bound as @Id.
            StringBuilder sb = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");
            return base.ExecuteCommand(sb, paramList);
        }

        //カラム名
        private static string[] s_Columns = {
		    "Id",
		    "ItemName",
		    "DataType",
		    "Overwrite",
		    "Numeric",
		    "Money",
		    "Text",
		    "UpdateTime"
		    };

        private static string[] s_Keys = {
		    "Id"
		    };

    }
}
