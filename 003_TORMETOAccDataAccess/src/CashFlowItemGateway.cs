/*
 * Gives the CashFlowItem table a TableGateway with a keyed select, full-row insert and update,
 * delete by Id, and a bulk delete of rows flagged Deletable. The Table, Columns and Keys overrides
 * supply the base's SelectByKeysQuery, InsertCommand and UpdateCommand. Both delete methods build
 * their own DELETE text against TableForArea. Public constants give callers the table name, some
 * column names, the key and the code length without hard-coding strings.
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
    internal class CashFlowItemGateway : TableGateway
    {
        /// <summary>
        /// 削除可能フラグが true の全てのデータを削除する
        /// </summary>
        /// <returns></returns>
        public int DeleteAllDeletable()
        {
            ArrayList paramList = new ArrayList();
            // Only the value true is bound, so only rows whose Deletable column equals it are
            // removed. This CreateParameter overload is given no DbType.
            paramList.Add(DatabaseFactory.CreateParameter("@Deletable", true));

            // The table name comes from the base's TableForArea, and the filter value stays a
            // parameter.
            StringBuilder sb = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Deletable = @Deletable ");
            // This method passes an ArrayList, while the other methods pass
            // List<IDbDataParameter>.
            return base.ExecuteCommand(sb, paramList);
        }

        /// /// <summary>
	    /// テーブル名を取得する。
	    /// </summary>
        private string m_Table = "CashFlowItem";
        /// <summary>
        /// The new modifier hides a TableName member inherited from TableGateway. This value stays
        /// "CashFlowItem" even when the string constructor points Table at another name.
        /// </summary>
        public new const string TableName = "CashFlowItem";
        public const string ColumnAttributeType = "AttributeType";
        public const string ColumnCode = "Code";
        public const string ColumnDrCfDirectId = "DrCfDirectId";
        public const int MaxLengthOfCode = 4;
        /// <summary>
        /// Names the same column as the only entry in s_Keys.
        /// </summary>
        public const string PrimaryKey = "Id";
	    protected override string Table
	    {
		    get{return m_Table;}
	    }
	    protected override string[] Columns
	    {
		    get{return s_Columns;}
	    }

        public CashFlowItemGateway()
        {
        }
        public CashFlowItemGateway(string table)
        {
            // A null or empty argument keeps "CashFlowItem".
            if(!String.IsNullOrEmpty(table)) m_Table = table;
        }

        protected override string[] Keys
		{
			get{return s_Keys;}
		}

        /// <summary>
        /// Returns an open reader over the row with that Id. The reader is not closed here.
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
			object code,
			object name,
			object attributeType,
			object uniqueItemType,
			object deletable,
			object orgId,
			object updateTime
		)
        {
            // Parameter names are '@' plus each s_Columns entry, in the same order.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Code and Name are fixed-length strings of size 4 and 40.
            paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.StringFixedLength, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@AttributeType", DbType.Int16, attributeType));
            paramList.Add(DatabaseFactory.CreateParameter("@UniqueItemType", DbType.Int16, uniqueItemType));
            // Deletable is sent as Int16, and it is the column DeleteAllDeletable filters on.
            paramList.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            paramList.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Returns the int result of ExecuteCommand.
            return base.ExecuteCommand(base.InsertCommand, paramList);
        }

        /// <summary>
        /// Sends the same eight parameters as Insert. Id is the key listed in s_Keys.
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
        /// Removes the row with that Id, using SQL built here rather than a base command.
        /// </summary>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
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
