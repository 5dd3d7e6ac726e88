using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 棚卸編集明細データアクセスクラス。
    /// </summary>
    /// <remarks>
    /// 主にDataAccess内部で使用し、アプリケーションからは使用しない。
    /// </remarks>
    internal class InventoryEditDataGateway : TableGateway
    {
        /// <summary>
        /// 固定資産勘定内容。
        /// </summary>
        /// <remarks>
        /// （仕様書（部品表）より）
        /// (NVARCHAR)40文字
        /// </remarks>
        public const int ItemValueBSKmkLength = 40;

        /// <summary>
        /// 存置場所/数量内容。
        /// </summary>
        /// <remarks>
        /// （仕様書（部品表）より）
        /// (NVARCHAR)40文字
        /// </remarks>
        public const int ItemValueLocationQuantityLength = 40;

        /// <summary>
        /// 用途内容。
        /// </summary>
        /// <remarks>
        /// （仕様書（部品表）より）
        /// (NVARCHAR)40文字
        /// </remarks>
        public const int ItemValuePurposeLength = 40;

		/// <summary>
		/// Insert用ストアドプロシージャを実行して、1レコードを挿入します。
		/// </summary>
		/// <param name="inventoryEditId">
		/// inventoryEditId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="lineNumber">
		/// lineNumber（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="itemValueBSKmk">
		/// itemValueBSKmk（NULL無し）
		/// の値。データ型：nvarchar(40)。
		/// </param>
		/// <param name="itemValueLocationQuantity">
		/// itemValueLocationQuantity（NULL無し）
		/// の値。データ型：nvarchar(40)。
		/// </param>
		/// <param name="itemValueAcquisitionDate">
		/// itemValueAcquisitionDate（NULL無し）
		/// の値。データ型：nvarchar(12)。
		/// </param>
		/// <param name="itemValuePurpose">
		/// itemValuePurpose（NULL無し）
		/// の値。データ型：nvarchar(40)。
		/// </param>
		/// <param name="itemValueKmk">
		/// itemValueKmk（NULL無し）
		/// の値。データ型：nvarchar(40)。
		/// </param>
		/// <param name="reserveString1">
		/// reserveString1（NULL無し）
		/// の値。データ型：nvarchar(64)。
		/// </param>
		/// <param name="reserveString2">
		/// reserveString2（NULL無し）
		/// の値。データ型：nvarchar(128)。
		/// </param>
		/// <param name="reserveMoney1">
		/// reserveMoney1（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="reserveMoney2">
		/// reserveMoney2（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="reserveBoolean1">
		/// reserveBoolean1（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <param name="reserveBoolean2">
		/// reserveBoolean2（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Insert(object inventoryEditId, 
            object lineNumber, 
            object itemValueBSKmk, 
            object itemValueLocationQuantity, 
            object itemValueAcquisitionDate, 
            object itemValuePurpose, 
            object itemValueKmk, 
            object reserveString1, 
            object reserveString2, 
            object reserveMoney1, 
            object reserveMoney2, 
            object reserveBoolean1, 
            object reserveBoolean2)
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            // Detail rows are identified by InventoryEditId together with LineNumber, but s_Keys
            // is empty, so no keyed select is offered.
            p.Add(DatabaseFactory.CreateParameter("@InventoryEditId", DbType.Int32, inventoryEditId));
            p.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            // The 40-character sizes here match ItemValueBSKmkLength,
            // ItemValueLocationQuantityLength and ItemValuePurposeLength; change both together.
            p.Add(DatabaseFactory.CreateParameter("@ItemValueBSKmk", DbType.String, 40, itemValueBSKmk));
            p.Add(DatabaseFactory.CreateParameter("@ItemValueLocationQuantity", DbType.String, 40, itemValueLocationQuantity));
            // The acquisition date is stored as text of up to 12 characters, not as a datetime.
            p.Add(DatabaseFactory.CreateParameter("@ItemValueAcquisitionDate", DbType.String, 12, itemValueAcquisitionDate));
            p.Add(DatabaseFactory.CreateParameter("@ItemValuePurpose", DbType.String, 40, itemValuePurpose));
            p.Add(DatabaseFactory.CreateParameter("@ItemValueKmk", DbType.String, 40, itemValueKmk));
            // The two reserve strings are sized 64 and 128 to match their columns.
            p.Add(DatabaseFactory.CreateParameter("@ReserveString1", DbType.String, 64, reserveString1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveString2", DbType.String, 128, reserveString2));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
            // The reserve flags are bound as Int16 to match smallint columns.
            p.Add(DatabaseFactory.CreateParameter("@ReserveBoolean1", DbType.Int16, reserveBoolean1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveBoolean2", DbType.Int16, reserveBoolean2));

            return ExecuteCommand(InsertCommand, p);
        }
		/// <summary>
		/// Update用ストアドプロシージャを実行して、1レコードを更新します。
		/// </summary>
		/// <param name="inventoryEditId">
		/// inventoryEditId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="lineNumber">
		/// lineNumber（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <param name="itemValueBSKmk">
		/// itemValueBSKmk（NULL無し）
		/// の値。データ型：nvarchar(40)。
		/// </param>
		/// <param name="itemValueLocationQuantity">
		/// itemValueLocationQuantity（NULL無し）
		/// の値。データ型：nvarchar(40)。
		/// </param>
		/// <param name="itemValueAcquisitionDate">
		/// itemValueAcquisitionDate（NULL無し）
		/// の値。データ型：nvarchar(12)。
		/// </param>
		/// <param name="itemValuePurpose">
		/// itemValuePurpose（NULL無し）
		/// の値。データ型：nvarchar(40)。
		/// </param>
		/// <param name="itemValueKmk">
		/// itemValueKmk（NULL無し）
		/// の値。データ型：nvarchar(40)。
		/// </param>
		/// <param name="reserveString1">
		/// reserveString1（NULL無し）
		/// の値。データ型：nvarchar(64)。
		/// </param>
		/// <param name="reserveString2">
		/// reserveString2（NULL無し）
		/// の値。データ型：nvarchar(128)。
		/// </param>
		/// <param name="reserveMoney1">
		/// reserveMoney1（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="reserveMoney2">
		/// reserveMoney2（NULL無し）
		/// の値。データ型：money。
		/// </param>
		/// <param name="reserveBoolean1">
		/// reserveBoolean1（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <param name="reserveBoolean2">
		/// reserveBoolean2（NULL無し）
		/// の値。データ型：smallint。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Update(object inventoryEditId, 
            object lineNumber, 
            object itemValueBSKmk, 
            object itemValueLocationQuantity, 
            object itemValueAcquisitionDate, 
            object itemValuePurpose, 
            object itemValueKmk, 
            object reserveString1, 
            object reserveString2, 
            object reserveMoney1, 
            object reserveMoney2, 
            object reserveBoolean1, 
            object reserveBoolean2)
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            // Update binds the same thirteen values as Insert; the stored procedure decides which
            // row changes.
            p.Add(DatabaseFactory.CreateParameter("@InventoryEditId", DbType.Int32, inventoryEditId));
            p.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            p.Add(DatabaseFactory.CreateParameter("@ItemValueBSKmk", DbType.String, 40, itemValueBSKmk));
            p.Add(DatabaseFactory.CreateParameter("@ItemValueLocationQuantity", DbType.String, 40, itemValueLocationQuantity));
            p.Add(DatabaseFactory.CreateParameter("@ItemValueAcquisitionDate", DbType.String, 12, itemValueAcquisitionDate));
            p.Add(DatabaseFactory.CreateParameter("@ItemValuePurpose", DbType.String, 40, itemValuePurpose));
            p.Add(DatabaseFactory.CreateParameter("@ItemValueKmk", DbType.String, 40, itemValueKmk));
            p.Add(DatabaseFactory.CreateParameter("@ReserveString1", DbType.String, 64, reserveString1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveString2", DbType.String, 128, reserveString2));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
            p.Add(DatabaseFactory.CreateParameter("@ReserveBoolean1", DbType.Int16, reserveBoolean1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveBoolean2", DbType.Int16, reserveBoolean2));

            return ExecuteCommand(UpdateCommand, p);
        }
        
		/// <summary>
		/// DELETE文を実行して、指定IDのレコードを削除します。
		/// </summary>
		/// <param name="inventoryEditId">
		/// inventoryEditId（NULL無し）
		/// の値。データ型：int。
		/// </param>
		/// <returns>更新件数。</returns>
        public virtual int Delete(int inventoryEditId)
        {
			// This overload uses an ArrayList and a CreateParameter call with no DbType, so the
			// parameter type is taken from the int value itself.
			var p = new System.Collections.ArrayList();

            p.Add(DatabaseFactory.CreateParameter("@InventoryEditId", inventoryEditId));
            
            // Removes all detail lines of one inventory edit; the count returned is the number of
            // lines deleted, which may be zero.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE InventoryEditId = @InventoryEditId");

            return ExecuteCommand(cmd, p);
        }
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
                return m_Table;
            }
        }
        private string m_Table = "InventoryEditData";
        public const string InventoryEditId = "InventoryEditId";

        /// <summary>
        /// カラム名配列を返します。
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                return s_Columns;
            }
        }

        /// <summary>
        /// コンストラクタ。デフォルトテーブルを使用します。
        /// </summary>
        public InventoryEditDataGateway()
        {
        }

        /// <summary>
        /// コンストラクタ。テーブル指定。
        /// </summary>
        /// <param name="table">テーブル名。</param>
        public InventoryEditDataGateway(string table)
        {
            // A null or empty name keeps "InventoryEditData".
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
                return s_Keys;
            }
        }

		/// <summary>
		/// DELETE文を実行して、全レコードを削除します。
		/// </summary>
		/// <returns>更新件数。</returns>
        public virtual int Delete()
        {
            List<IDbDataParameter> p = new List<IDbDataParameter>();

            // With no WHERE clause this clears every detail row in the area table.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + this.TableForArea);

            return ExecuteCommand(cmd, p);
        }
        /// <summary>
        /// カラム名配列。
        /// </summary>
        private static string[] s_Columns = new string[]{
			"InventoryEditId", 
			"LineNumber", 
			"ItemValueBSKmk", 
			"ItemValueLocationQuantity", 
			"ItemValueAcquisitionDate", 
			"ItemValuePurpose", 
			"ItemValueKmk", 
			"ReserveString1", 
			"ReserveString2", 
			"ReserveMoney1", 
			"ReserveMoney2", 
			"ReserveBoolean1", 
			"ReserveBoolean2"
		};

        /// <summary>
        /// キーカラム名配列。
        /// </summary>
        private static string[] s_Keys = new string[]{
        };
    }
}
