/*
 * Reads and writes a seventeen-column table, by default InventoryEdit, through the TableGateway
 * base. Table, Columns and Keys give the base its table name, its column list and the single key
 * Id. Select binds @Id and returns a reader from SelectByKeysQuery. Insert and Update bind all
 * seventeen columns in s_Columns order and run InsertCommand or UpdateCommand, and Delete removes
 * rows by Id with DELETE text built against TableForArea. Every method builds its own parameter
 * list, and the instance keeps only the table name chosen at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 棚卸編集データアクセスクラス。
    /// </summary>
    /// <remarks>
    /// 主にDataAccess内部で使用し、アプリケーションからは使用しない。
    /// </remarks>
    internal class InventoryEditGateway : TableGateway
    {
        /// <summary>
        /// テーブル名を返します。
        /// </summary>
        /// <remarks>
        /// 継承先クラスでオーバーライド。
        /// 使用するテーブル名を返します。
        /// </remarks>
        protected override string Table
        {
            get
            {
                // Returns the constructor's choice or the default; no method of this class changes
                // m_Table after construction.
                return m_Table;
            }
        }
        /// <summary>
        /// The initializer sets this before the string constructor body runs, so that constructor
        /// only needs to overwrite it.
        /// </summary>
        private string m_Table = "InventoryEdit";
        /// <summary>
        /// As a constant it stays InventoryEdit and does not follow m_Table. After new
        /// InventoryEditGateway("Work"), Table returns Work while TableName still returns
        /// InventoryEdit.
        /// </summary>
        public new const string TableName = "InventoryEdit";

        /// <summary>
        /// カラム名配列を返します。
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                // One static array is shared by every instance; its seventeen entries are in the
                // same order as the parameters that Insert and Update add.
                return s_Columns;
            }
        }

        /// <summary>
        /// コンストラクタ。デフォルトテーブルを使用します。
        /// </summary>
        public InventoryEditGateway()
        {
        }

        /// <summary>
        /// コンストラクタ。テーブル指定。
        /// </summary>
        /// <param name="table">テーブル名。</param>
        public InventoryEditGateway(string table)
        {
            // Null or empty keeps InventoryEdit, so "" leaves the default and "Work" gives Work.
            // Any other string, including whitespace, replaces the name without checks.
            if (!string.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }

        /// <summary>
        /// キーカラム名配列を返します。
        /// </summary>
        protected override string[] Keys
        {
            get
            {
                // Holds only Id; Select and Delete(int) both take that single value and bind it as
                // @Id.
                return s_Keys;
            }
        }

		/// <summary>
		/// Select用ストアドプロシージャを実行して、1レコードを取得します。
		/// </summary>
		/// <param name="id">
		/// id（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <returns>
		/// IDataReaderインターフェイス。
		/// </returns>
        public virtual IDataReader Select(int id)
        {
            // A fresh list is built on every call.
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // SelectByKeysQuery is supplied by the base class. The returned IDataReader is
            // IDisposable, so the caller closes it after reading.
            return ExecuteReader(SelectByKeysQuery, p);
        }
		/// <summary>
		/// Insert用ストアドプロシージャを実行して、1レコードを挿入します。
		/// </summary>
		/// <param name="id">id の値。データ型：int。</param>
		/// <param name="type">type の値。データ型：smallint。</param>
		/// <param name="automaticallyCalculates">automaticallyCalculates の値。データ型：smallint。</param>
		/// <param name="acquisitionPrice">acquisitionPrice の値。データ型：money。</param>
		/// <param name="mgrId">mgrId の値。データ型：int。</param>
		/// <param name="mgrGroupId">mgrGroupId の値。データ型：int。</param>
		/// <param name="buId">buId の値。データ型：int。</param>
		/// <param name="buGroupId">buGroupId の値。データ型：int。</param>
		/// <param name="insertPositionKmkId">insertPositionKmkId の値。データ型：int。</param>
		/// <param name="insertPositionHojoId">insertPositionHojoId の値。データ型：int。</param>
		/// <param name="updateTime">updateTime の値。データ型：datetime。</param>
		/// <param name="isEnhancementTarget">isEnhancementTarget の値。データ型：smallint。</param>
		/// <param name="totalFloorSpace">totalFloorSpace の値。データ型：money。</param>
		/// <param name="ownResources">ownResources の値。データ型：money。</param>
		/// <param name="useRepairCosts">useRepairCosts の値。データ型：smallint。</param>
		/// <param name="repairCosts">repairCosts の値。データ型：money。</param>
		/// <param name="notApplyException">notApplyException の値。データ型：smallint。</param>
		/// <returns>更新件数。</returns>
        public virtual int Insert(object id, 
            object type, 
            object automaticallyCalculates, 
            object acquisitionPrice, 
            object mgrId, 
            object mgrGroupId, 
            object buId, 
            object buGroupId, 
            object insertPositionKmkId, 
            object insertPositionHojoId, 
            object updateTime, 
            object isEnhancementTarget, 
            object totalFloorSpace, 
            object ownResources, 
            object useRepairCosts, 
            object repairCosts, 
            object notApplyException)
        {
            // Builds parameters for all seventeen columns. Each value is typed object and goes to
            // CreateParameter as passed, and the DbType given with it sets the database type.
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // A smallint column bound as Int16, like AutomaticallyCalculates, IsEnhancementTarget,
            // UseRepairCosts and NotApplyException.
            p.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            p.Add(DatabaseFactory.CreateParameter("@AutomaticallyCalculates", DbType.Int16, automaticallyCalculates));
            // A money column bound as Currency, like TotalFloorSpace, OwnResources and
            // RepairCosts.
            p.Add(DatabaseFactory.CreateParameter("@AcquisitionPrice", DbType.Currency, acquisitionPrice));
            p.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            p.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
            p.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            p.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            p.Add(DatabaseFactory.CreateParameter("@InsertPositionKmkId", DbType.Int32, insertPositionKmkId));
            p.Add(DatabaseFactory.CreateParameter("@InsertPositionHojoId", DbType.Int32, insertPositionHojoId));
            // UpdateTime is bound as DateTime from whatever value the caller supplies; this method
            // sets no time itself.
            p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            p.Add(DatabaseFactory.CreateParameter("@IsEnhancementTarget", DbType.Int16, isEnhancementTarget));
            p.Add(DatabaseFactory.CreateParameter("@TotalFloorSpace", DbType.Currency, totalFloorSpace));
            p.Add(DatabaseFactory.CreateParameter("@OwnResources", DbType.Currency, ownResources));
            p.Add(DatabaseFactory.CreateParameter("@UseRepairCosts", DbType.Int16, useRepairCosts));
            p.Add(DatabaseFactory.CreateParameter("@RepairCosts", DbType.Currency, repairCosts));
            p.Add(DatabaseFactory.CreateParameter("@NotApplyException", DbType.Int16, notApplyException));

            // Returns the count that ExecuteCommand reports for InsertCommand.
            return ExecuteCommand(InsertCommand, p);
        }
		/// <summary>
		/// Update用ストアドプロシージャを実行して、1レコードを更新します。
		/// </summary>
		/// <param name="id">id の値。データ型：int。</param>
		/// <param name="type">type の値。データ型：smallint。</param>
		/// <param name="automaticallyCalculates">automaticallyCalculates の値。データ型：smallint。</param>
		/// <param name="acquisitionPrice">acquisitionPrice の値。データ型：money。</param>
		/// <param name="mgrId">mgrId の値。データ型：int。</param>
		/// <param name="mgrGroupId">mgrGroupId の値。データ型：int。</param>
		/// <param name="buId">buId の値。データ型：int。</param>
		/// <param name="buGroupId">buGroupId の値。データ型：int。</param>
		/// <param name="insertPositionKmkId">insertPositionKmkId の値。データ型：int。</param>
		/// <param name="insertPositionHojoId">insertPositionHojoId の値。データ型：int。</param>
		/// <param name="updateTime">updateTime の値。データ型：datetime。</param>
		/// <param name="isEnhancementTarget">isEnhancementTarget の値。データ型：smallint。</param>
		/// <param name="totalFloorSpace">totalFloorSpace の値。データ型：money。</param>
		/// <param name="ownResources">ownResources の値。データ型：money。</param>
		/// <param name="useRepairCosts">useRepairCosts の値。データ型：smallint。</param>
		/// <param name="repairCosts">repairCosts の値。データ型：money。</param>
		/// <param name="notApplyException">notApplyException の値。データ型：smallint。</param>
		/// <returns>更新件数。</returns>
        public virtual int Update(object id, 
            object type, 
            object automaticallyCalculates, 
            object acquisitionPrice, 
            object mgrId, 
            object mgrGroupId, 
            object buId, 
            object buGroupId, 
            object insertPositionKmkId, 
            object insertPositionHojoId, 
            object updateTime, 
            object isEnhancementTarget, 
            object totalFloorSpace, 
            object ownResources, 
            object useRepairCosts, 
            object repairCosts, 
            object notApplyException)
        {
            // Builds the same seventeen parameters, in the same order, as Insert; only the command
            // run at the end differs.
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            // Id is bound here together with every other column; how it selects the row is decided
            // by UpdateCommand in the base class.
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            p.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            p.Add(DatabaseFactory.CreateParameter("@AutomaticallyCalculates", DbType.Int16, automaticallyCalculates));
            p.Add(DatabaseFactory.CreateParameter("@AcquisitionPrice", DbType.Currency, acquisitionPrice));
            p.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            p.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
            p.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            p.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            p.Add(DatabaseFactory.CreateParameter("@InsertPositionKmkId", DbType.Int32, insertPositionKmkId));
            p.Add(DatabaseFactory.CreateParameter("@InsertPositionHojoId", DbType.Int32, insertPositionHojoId));
            // Bound as DateTime, as in Insert, from the caller's value.
            p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            p.Add(DatabaseFactory.CreateParameter("@IsEnhancementTarget", DbType.Int16, isEnhancementTarget));
            p.Add(DatabaseFactory.CreateParameter("@TotalFloorSpace", DbType.Currency, totalFloorSpace));
            p.Add(DatabaseFactory.CreateParameter("@OwnResources", DbType.Currency, ownResources));
            p.Add(DatabaseFactory.CreateParameter("@UseRepairCosts", DbType.Int16, useRepairCosts));
            p.Add(DatabaseFactory.CreateParameter("@RepairCosts", DbType.Currency, repairCosts));
            p.Add(DatabaseFactory.CreateParameter("@NotApplyException", DbType.Int16, notApplyException));

            // Returns the count that ExecuteCommand reports for UpdateCommand.
            return ExecuteCommand(UpdateCommand, p);
        }

		/// <summary>
		/// DELETE文を実行して、1レコードを削除します。
		/// </summary>
		/// <param name="id">
		/// id（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Delete(int id)
        {
            // The argument is a plain int, so the id here is never null, unlike the object-typed
            // values of Insert and Update.
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Only the table name is concatenated into the text; the id travels as @Id. For
            // example, Delete(5) removes the rows whose Id is 5.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            // Returns the affected-row count that ExecuteCommand reports.
            return ExecuteCommand(cmd, p);
        }
        /// <summary>
        /// カラム名配列。
        /// </summary>
        private static string[] s_Columns = new string[]{
			"Id", 
			"Type", 
			"AutomaticallyCalculates", 
			"AcquisitionPrice", 
			"MgrId", 
			"MgrGroupId", 
			"BuId", 
			"BuGroupId", 
			"InsertPositionKmkId", 
			"InsertPositionHojoId", 
			"UpdateTime", 
			"IsEnhancementTarget", 
			"TotalFloorSpace", 
			"OwnResources", 
			"UseRepairCosts", 
			"RepairCosts", 
			"NotApplyException"
		};

        /// <summary>
        /// キーカラム名配列。
        /// </summary>
        private static string[] s_Keys = new string[]{
			"Id"
		};
    }
}
