/*
 * Serves three related tables, FinancingHeader, FinancingLayout and FinancingEdit, through one
 * TableGateway subclass. The constructor argument fixes which table an instance uses. The Columns
 * override switches on that name to pick the matching column list, and Keys is Id for all three,
 * so the base's SelectByKeysQuery, InsertCommand and UpdateCommand follow the table the instance
 * was built for. Each Insert or Update variant binds one table's columns, so InsertLayout fits an
 * instance made with new FinancingPatternGateway("FinancingLayout"). A caller writing several
 * tables needs one instance per table.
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
    /// <summary>
    /// A single class handles the header, layout and edit tables, and the table is chosen per
    /// instance.
    /// </summary>
    internal class FinancingPatternGateway : TableGateway
    {
        /// <summary>
        /// テーブル名を取得する。
        /// </summary>
        private string m_Table = string.Empty;
        /// <summary>
        /// Returns m_Table, which starts as string.Empty and is set only by the constructor.
        /// </summary>
        protected override string Table
        {
            get { return m_Table; }
        }
        /// <summary>
        /// Picks the column list by exact, case-sensitive string match on Table. Any other name,
        /// including the empty default, falls through and yields null.
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                string[] columns = null;
                switch (this.Table)
                {
                    // Header rows use the five columns that InsertHeader and UpdateHeader bind.
                    case "FinancingHeader":
                        columns = s_ColumnsHeader;
                        break;
                    // Layout rows use the ten columns that InsertLayout binds.
                    case "FinancingLayout":
                        columns = s_ColumnsLayout;
                        break;
                    // Edit rows use seven columns with no UpdateTime, matching InsertEdit and
                    // UpdateEdit.
                    case "FinancingEdit":
                        columns = s_ColumnsEdit;
                        break;
                }
                // Still null here if no case matched.
                return columns;
            }
        }

        //表示科目フォーマットHEADER
        private static string[] s_ColumnsHeader = {
		    "Id",
		    "Name",
		    "Pattern",
		    "Version",
		    "UpdateTime"
		    };

        //表示科目フォーマットレイアウト
        private static string[] s_ColumnsLayout = {
		    "Id",
		    "FinancingHeaderId",
		    "OrderNumber",
		    "AttributeType",
		    "DisplayItemType",
		    "ItemName",
		    "Indent",
		    "Pattern",
		    "Version",
            "UpdateTime"
		    };

        //表示科目フォーマット編集
        private static string[] s_ColumnsEdit = {
		    "Id",
		    "FinancingHeaderId",
		    "FinancingLayoutId",
		    "OrderNumber",
		    "EditItemType",
		    "ItemName",
		    "InsertPositionCode"
		    };

        /// <summary>
        /// This is the only constructor. Its argument selects which of the three tables and column
        /// lists the instance serves.
        /// </summary>
        public FinancingPatternGateway(string table)
        {
            // A null or empty argument leaves Table as string.Empty, and Columns then returns
            // null.
            if (!string.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }

        private static string[] s_Keys = {
		    "Id"
		    };

        protected override string[] Keys
        {
            get { return s_Keys; }
        }

        /// <summary>
        /// Reads by Id from the table chosen at construction. The reader is returned open.
        /// </summary>
        public virtual IDataReader Select(int id)
        {
            ArrayList paramList = new ArrayList();
            // This CreateParameter overload takes no DbType, and the list is an ArrayList.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", id));

            return base.ExecuteReader(
                base.SelectByKeysQuery,
                paramList
            );
        }

        /// <summary>
        /// Binds exactly the five s_ColumnsHeader names, so it fits an instance built with
        /// "FinancingHeader".
        /// </summary>
        public virtual int InsertHeader(
			object id,
			object name,
			object pattern,
			object version,
			object updateTime
	    )
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
            // Name is a variable-length string with size 40.
            paramList.Add(DatabaseFactory.CreateParameter("@Name", System.Data.DbType.String, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@Pattern", System.Data.DbType.Int32, pattern));
            paramList.Add(DatabaseFactory.CreateParameter("@Version", System.Data.DbType.Int32, version));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", System.Data.DbType.DateTime, updateTime));

            // Returns the int result of ExecuteCommand on the base's insert command.
            return base.ExecuteCommand(base.InsertCommand, paramList);
        }

        /// <summary>
        /// Binds the ten s_ColumnsLayout names in their listed order, for an instance built with
        /// "FinancingLayout".
        /// </summary>
        public virtual int InsertLayout(
			object id,
			object financingHeaderId,
			object orderNumber,
            object attributeType,
            object displayItemType,
            object itemName,
			object indent,
			object pattern,
			object version,
            object updateTime
	    )
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@FinancingHeaderId", System.Data.DbType.Int32, financingHeaderId));
            paramList.Add(DatabaseFactory.CreateParameter("@OrderNumber", System.Data.DbType.Int32, orderNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@AttributeType", System.Data.DbType.Int16, attributeType));
            paramList.Add(DatabaseFactory.CreateParameter("@DisplayItemType", System.Data.DbType.Int16, displayItemType));
            // ItemName is a variable-length string with size 80. AttributeType, DisplayItemType
            // and Indent are sent as Int16.
            paramList.Add(DatabaseFactory.CreateParameter("@ItemName", System.Data.DbType.String, 80, itemName));
            paramList.Add(DatabaseFactory.CreateParameter("@Indent", System.Data.DbType.Int16, indent));
            paramList.Add(DatabaseFactory.CreateParameter("@Pattern", System.Data.DbType.Int32, pattern));
            paramList.Add(DatabaseFactory.CreateParameter("@Version", System.Data.DbType.Int32, version));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", System.Data.DbType.DateTime, updateTime));

            // Runs the insert command for whichever table the instance holds.
            return base.ExecuteCommand(base.InsertCommand, paramList);
        }

        /// <summary>
        /// Binds the seven s_ColumnsEdit names in order, with no UpdateTime, for an instance built
        /// with "FinancingEdit".
        /// </summary>
        public virtual int InsertEdit(
			object id,
            object FinancingHeaderId,
			object FinancingLayoutId,
			object orderNumber,
            object editItemType,
            object itemName,
            object insertPositionCode
	    )
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@FinancingHeaderId", System.Data.DbType.Int32, FinancingHeaderId));
            paramList.Add(DatabaseFactory.CreateParameter("@FinancingLayoutId", System.Data.DbType.Int32, FinancingLayoutId));
            paramList.Add(DatabaseFactory.CreateParameter("@OrderNumber", System.Data.DbType.Int32, orderNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@EditItemType", System.Data.DbType.Int16, editItemType));
            paramList.Add(DatabaseFactory.CreateParameter("@ItemName", System.Data.DbType.String, 80, itemName));
            // InsertPositionCode is a fixed-length string with size 4.
            paramList.Add(DatabaseFactory.CreateParameter("@InsertPositionCode", System.Data.DbType.StringFixedLength, 4, insertPositionCode));

            // Returns the int result of ExecuteCommand.
            return base.ExecuteCommand(base.InsertCommand, paramList);
        }

        /// <summary>
        /// Sends the same five parameters as InsertHeader through the base's update command. Id is
        /// the key.
        /// </summary>
        public virtual int UpdateHeader(
			object id,
			object name,
			object pattern,
			object version,
			object updateTime
	    )
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", System.Data.DbType.String, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@Pattern", System.Data.DbType.Int32, pattern));
            paramList.Add(DatabaseFactory.CreateParameter("@Version", System.Data.DbType.Int32, version));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", System.Data.DbType.DateTime, updateTime));

            // Returns the int result of the update command.
            return base.ExecuteCommand(base.UpdateCommand, paramList);
        }

        /// <summary>
        /// Sends the same seven parameters as InsertEdit through the base's update command.
        /// </summary>
        public virtual int UpdateEdit(
			object id,
			object FinancingHeaderId,
			object FinancingLayoutId,
			object orderNumber,
			object editItemType,
			object itemName,
			object insertPositionCode
	    )
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@FinancingHeaderId", System.Data.DbType.Int32, FinancingHeaderId));
            paramList.Add(DatabaseFactory.CreateParameter("@FinancingLayoutId", System.Data.DbType.Int32, FinancingLayoutId));
            paramList.Add(DatabaseFactory.CreateParameter("@OrderNumber", System.Data.DbType.Int32, orderNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@EditItemType", System.Data.DbType.Int16, editItemType));
            paramList.Add(DatabaseFactory.CreateParameter("@ItemName", System.Data.DbType.String, 80, itemName));
            paramList.Add(DatabaseFactory.CreateParameter("@InsertPositionCode", System.Data.DbType.StringFixedLength, 4, insertPositionCode));

            // Returns the int result of the update command.
            return base.ExecuteCommand(base.UpdateCommand, paramList);
        }

        /// <summary>
        /// Deletes the row whose Id equals the argument, in the table chosen at construction, using
        /// SQL built here.
        /// </summary>
        public virtual int DeleteEdit(int headerId)
        {
            ArrayList paramList = new ArrayList();
            // The cast to object makes the call use the CreateParameter overload that takes a name
            // and an object value.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", (object)headerId));

            // Only TableForArea is concatenated into the text, and the value stays the @Id
            // parameter.
            StringBuilder sb = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");
            return base.ExecuteCommand(sb, paramList);
        }
    }
}
