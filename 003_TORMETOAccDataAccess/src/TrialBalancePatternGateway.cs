/*
 * Reads and writes rows of three trial-balance tables through one gateway class: header, layout
 * and edit. The constructor's table name picks which table the instance serves. The Table property
 * then picks the column list in Columns, so the base TableGateway's queries and commands run
 * against that table, and each table is keyed by Id alone. Each public method builds a list of
 * typed parameters and hands it to ExecuteReader or ExecuteCommand. Callers must use an instance
 * built for the table that matches the method, because the column set comes from the instance and
 * not from the method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using sjr = System.Data;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイ
    /// </summary>
    internal class TrialBalancePatternGateway : BaseFramework.DB.TableGateway
    {
        /// <summary>
        /// Holds the table this instance serves. It stays empty when the constructor gets null or
        /// an empty string.
        /// </summary>
        private string m_Table = string.Empty;
        public TrialBalancePatternGateway(string table)
        {
            // If null or an empty string is passed, m_Table stays string.Empty. Table then returns
            // "", no case in Columns matches, and Columns returns null.
            if (!string.IsNullOrEmpty(table))
                m_Table = table;
        }

        #region - Columns and Keys -

        /// <summary>
        /// These names are compared exactly, case included, against the constructor's argument in
        /// Columns. For example, "trialbalanceheader" matches no case and leaves Columns null.
        /// </summary>
        const string TrialBalanceHeader = "TrialBalanceHeader";
        const string TrialBalanceLayout = "TrialBalanceLayout";
        const string TrialBalanceEdit = "TrialBalanceEdit";

        /// <summary>
        /// The base class builds its SQL from this value, and the parameterless DeleteEdit puts it
        /// straight into its statement.
        /// </summary>
        protected override string Table
        {
            get
            {
                return m_Table;
            }
        }

        /// <summary>
        /// Header columns in order. UpdateHeader passes one parameter per entry, seven in all, each
        /// named with "@" before the column name.
        /// </summary>
        private static string[] s_ColumnsHeader = { "Id", "Name", "ProductType", "LayoutPattern", "Pattern", "Version", "UpdateTime" };
        /// <summary>
        /// Layout columns. No method here writes this table, so it is reached only through Select
        /// by Id.
        /// </summary>
        private static string[] s_ColumnsLayout = { "Id", "TrialBalanceHeaderId", "OrderNumber", "PaperType", "DisplayItemType", "Indent", "GroupCategory", "GroupType", "DrCrMode", "ItemCode", "ItemName", "ComponentRatioDivId", "ItemNamePrefixType", "ItemNameSuffix", "CalculationOutputType", "CalculationMoneyMode", "ChangeKmkAttributeId", "ProductType", "LayoutPattern", "Version", "UpdateTime" };
        /// <summary>
        /// Edit columns. InsertEdit and UpdateEdit each pass one parameter per entry, ten in all,
        /// in this same order.
        /// </summary>
        private static string[] s_ColumnsEdit = { "Id", "TrialBalanceHeaderId", "TrialBalanceLayoutId", "OrderNumber", "PaperType", "DisplayItemType", "ItemName", "InsertPositionKmkId", "InsertPositionHojoId", "UpdateTime" };
        private static string[] s_Keys = { "Id" };

        /// <summary>
        /// Returns the column list for the instance's table, or null when the table name matches
        /// none of the three constants.
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                string[] ret = null;
                switch (Table)
                {
                    case TrialBalanceHeader: ret = s_ColumnsHeader; break;
                    case TrialBalanceLayout: ret = s_ColumnsLayout; break;
                    case TrialBalanceEdit: ret = s_ColumnsEdit; break;
                }

                return ret;
            }
        }

        protected override string[] Keys
        {
            get
            {
                return s_Keys;
            }
        }

        #endregion - Columns and Keys -

        #region - Public Methods -
        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual sjr::IDataReader Select(Int32 id)
        {
            //パラメータ作成
            ArrayList arrayList = new ArrayList();
            // Uses the overload without a DbType and an untyped ArrayList, unlike the write
            // methods, which pass an explicit DbType for each parameter.
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@Id", id));

            //実行
            return ExecuteReader(SelectByKeysQuery, arrayList);
        }

        /// <summary>
        /// The caller supplies Id along with the other nine values, so the new row's key comes from
        /// the caller. Returns the Int32 that ExecuteCommand gives back for InsertCommand.
        /// </summary>
        public virtual Int32 InsertEdit(Object id, Object trialBalanceHeaderId, Object trialBalanceLayoutId, Object orderNumber, Object paperType, Object displayItemType, Object itemName, Object insertPositionKmkId, Object insertPositionHojoId, Object updateTime)
        {
            //パラメータ作成
            List<sjr::IDbDataParameter> arrayList = new List<sjr::IDbDataParameter>();
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@Id", sjr::DbType.Int32, id));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@TrialBalanceHeaderId", sjr::DbType.Int32, trialBalanceHeaderId));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@TrialBalanceLayoutId", sjr::DbType.Int32, trialBalanceLayoutId));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@OrderNumber", sjr::DbType.Int32, orderNumber));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@PaperType", sjr::DbType.Int16, paperType));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@DisplayItemType", sjr::DbType.Int16, displayItemType));
            // The string parameter is declared with size 40 for ItemName. The same size is used
            // for ItemName in UpdateEdit and for Name in UpdateHeader.
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@ItemName", sjr::DbType.String, 40, itemName));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@InsertPositionKmkId", sjr::DbType.Int32, insertPositionKmkId));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@InsertPositionHojoId", sjr::DbType.Int32, insertPositionHojoId));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@UpdateTime", sjr::DbType.DateTime, updateTime));

            //実行
            return this.ExecuteCommand(InsertCommand, arrayList);
        }

        /// <summary>
        /// Matches the seven header columns. It gives sensible SQL only on an instance built for
        /// TrialBalanceHeader, since UpdateCommand is built from that instance's Columns.
        /// </summary>
        public virtual Int32 UpdateHeader(Object id, Object name, Object productType, Object layoutPattern, Object pattern, Object version, Object updateTime)
        {
            //パラメータ作成
            List<sjr::IDbDataParameter> arrayList = new List<sjr::IDbDataParameter>();
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@Id", sjr::DbType.Int32, id));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@Name", sjr::DbType.String, 40, name));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@ProductType", sjr::DbType.Int16, productType));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@LayoutPattern", sjr::DbType.Int16, layoutPattern));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@Pattern", sjr::DbType.Int32, pattern));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@Version", sjr::DbType.Int32, version));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@UpdateTime", sjr::DbType.DateTime, updateTime));

            //実行
            return this.ExecuteCommand(UpdateCommand, arrayList);
        }

        /// <summary>
        /// Takes the same parameters as InsertEdit but runs UpdateCommand, so the row whose key
        /// equals the given Id is the one changed.
        /// </summary>
        public virtual Int32 UpdateEdit(Object id, Object trialBalanceHeaderId, Object trialBalanceLayoutId, Object orderNumber, Object paperType, Object displayItemType, Object itemName, Object insertPositionKmkId, Object insertPositionHojoId, Object updateTime)
        {
            //パラメータ作成
            List<sjr::IDbDataParameter> arrayList = new List<sjr::IDbDataParameter>();
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@Id", sjr::DbType.Int32, id));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@TrialBalanceHeaderId", sjr::DbType.Int32, trialBalanceHeaderId));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@TrialBalanceLayoutId", sjr::DbType.Int32, trialBalanceLayoutId));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@OrderNumber", sjr::DbType.Int32, orderNumber));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@PaperType", sjr::DbType.Int16, paperType));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@DisplayItemType", sjr::DbType.Int16, displayItemType));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@ItemName", sjr::DbType.String, 40, itemName));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@InsertPositionKmkId", sjr::DbType.Int32, insertPositionKmkId));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@InsertPositionHojoId", sjr::DbType.Int32, insertPositionHojoId));
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@UpdateTime", sjr::DbType.DateTime, updateTime));

            //実行
            return this.ExecuteCommand(UpdateCommand, arrayList);
        }

        /// <summary>
        /// Deletes the one row whose Id matches, through the base DeleteCommand, in whichever table
        /// this instance serves.
        /// </summary>
        public virtual Int32 DeleteEdit(int id)
        {
            //パラメータ作成
            List<sjr::IDbDataParameter> arrayList = new List<sjr::IDbDataParameter>();
            arrayList.Add(BaseFramework.DB.DatabaseFactory.CreateParameter("@Id", sjr::DbType.Int32, id));

            //実行
            return this.ExecuteCommand(DeleteCommand, arrayList);
        }

        /// <summary>
        /// 削除（エディットテーブルのデータを削除する）
        /// </summary>
        /// <returns></returns>
        public virtual Int32 DeleteEdit()
        {
            // No WHERE clause and no parameters, so every row of the instance's table is removed,
            // whichever of the three tables that is.
            StringBuilder sqlCommand = new StringBuilder("DELETE FROM " + this.Table);

            // Calls the ExecuteCommand overload that takes only the statement text, with no
            // parameter list.
            return this.ExecuteCommand(sqlCommand);
        }

        #endregion - Public Methods -
    }
}
