/*
 * Wraps the FinancingItem table in a TableGateway. It offers a keyed select, full-row insert and
 * update, delete by Id, and a bulk delete of rows whose Deletable flag matches true. Table,
 * Columns and Keys supply the base's prebuilt SelectByKeysQuery, InsertCommand and UpdateCommand.
 * The two delete methods compose their own DELETE text from TableForArea. Parameter lists are
 * built fresh on every call, and the only instance state is the table name.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.DataAccess;


namespace TORMETO.Acc.DataAccess
{
    internal class FinancingItemGateway : TableGateway
    {
        /// <summary>
        /// 削除可能フラグが true の全てのデータを削除する
        /// </summary>
        /// <returns></returns>
        public int DeleteAllDeletable()
        {
            // The value true is bound without a DbType, and the parameters are collected in an
            // ArrayList.
            ArrayList paramList = new ArrayList();
            paramList.Add(DatabaseFactory.CreateParameter("@Deletable", true));

            // Only the table name is concatenated, and the flag value is passed as @Deletable.
            StringBuilder sb = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Deletable = @Deletable ");
            // Returns the int result of ExecuteCommand.
            return base.ExecuteCommand(sb, paramList);
        }

        /// /// <summary>
	    /// テーブル名を取得する。
	    /// </summary>
        private string m_Table = "FinancingItem";
	    /// <summary>
	    /// Returns m_Table, which is "FinancingItem" unless a non-empty name was passed in.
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
        /// Uses the default table name.
        /// </summary>
        public FinancingItemGateway()
        {
        }
        public FinancingItemGateway(string table)
        {
            // A null or empty argument keeps "FinancingItem", and any other string replaces it.
            if(!String.IsNullOrEmpty(table)) m_Table = table;
        }

        protected override string[] Keys
		{
			get{return s_Keys;}
		}

        /// <summary>
        /// Returns an open reader over the row with that Id from the base's key query.
        /// </summary>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));

            return base.ExecuteReader(base.SelectByKeysQuery, paramList);
        }


        /// <summary>
        /// Arguments are objects, typed by the DbType in each CreateParameter call.
        /// </summary>
        public virtual int Insert(
			object id,
			object code,
			object name,
			object attributeType,
			object uniqueItemType,
			object deletable,
			object orgId,
			object updateTime
		)
        {
            // Each name is '@' plus the s_Columns entry at the same position, so keep the two
            // aligned.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Code is a fixed-length string of size 4, and Name is fixed-length with size 40.
            paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.StringFixedLength, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@AttributeType", DbType.Int16, attributeType));
            paramList.Add(DatabaseFactory.CreateParameter("@UniqueItemType", DbType.Int16, uniqueItemType));
            // Deletable is sent as Int16, and it is the column DeleteAllDeletable filters on.
            paramList.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            paramList.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Runs the base's insert command and returns its int result.
            return base.ExecuteCommand(base.InsertCommand, paramList);
        }

        /// <summary>
        /// Binds the same eight parameters as Insert. Id is the key from s_Keys.
        /// </summary>
        public virtual int Update(
			object id,
			object code,
			object name,
			object attributeType,
			object uniqueItemType,
			object deletable,
			object orgId,
			object updateTime
		)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.StringFixedLength, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@AttributeType", DbType.Int16, attributeType));
            paramList.Add(DatabaseFactory.CreateParameter("@UniqueItemType", DbType.Int16, uniqueItemType));
            paramList.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            paramList.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(base.UpdateCommand, paramList);
        }

        /// <summary>
        /// Removes the row with that Id, using SQL built here.
        /// </summary>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The id is bound as @Id rather than concatenated.
            StringBuilder sb = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");
            return base.ExecuteCommand(sb, paramList);
        }

        //カラム名
        private static string[] s_Columns =    {
		    "Id",
		    "Code",
		    "Name",
		    "AttributeType",
		    "UniqueItemType",
		    "Deletable",
		    "OrgId",
		    "UpdateTime"
		    };

        private static string[] s_Keys =	{
		    "Id"
		    };

    }
}
