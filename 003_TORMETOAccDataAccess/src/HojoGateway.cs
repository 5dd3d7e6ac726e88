/*
 * Reads, inserts, updates and deletes rows of the Hojo table, or of another table name given to
 * the constructor, on top of TableGateway. The class hands its table name, its sixteen column
 * names and its single key column Id to the base through the Table, Columns and Keys overrides.
 * Each public method builds a list of typed parameters named "@" plus the column name and passes
 * it to one of the base's query or command members. Select and Delete bind only @Id, while Insert
 * and Update bind all sixteen columns in the same order as s_Columns. The public constants let
 * other code name the table and its columns without literal strings.
 */
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Common;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
	///<summary>
	///Hojoテーブルデータゲートウエイクラス
	///</summary>
    class HojoGateway : TableGateway
	{
		/// <summary>
		/// Returns the instance field rather than the TableName constant, so a name given to the
		/// constructor is the one this gateway reports.
		/// </summary>
		protected override string Table
		{
			get { return m_Table; }
		}

		/// <summary>
		/// Returns the one static array shared by every instance, in the order Insert and Update
		/// add their parameters.
		/// </summary>
		protected override string[] Columns
		{
			get { return  s_Columns; }
		}
		
        /// <summary>
        /// Field initializers run before the base constructor, so this already holds "Hojo" while
        /// base() runs; the one-argument constructor overwrites it only afterwards.
        /// </summary>
        private string m_Table = "Hojo";
        /// <summary>
        /// Hides a base member named TableName; it always reads "Hojo", even when the instance was
        /// built with another table name.
        /// </summary>
        public new const string TableName = "Hojo";
        /// <summary>
        /// One constant per entry of s_Columns, listed alphabetically rather than in column order.
        /// </summary>
        public static class ColumnNames
        {
            public const string BankTransferMode = "BankTransferMode";
            public const string CrTaxClassId = "CrTaxClassId";
            public const string CyuId = "CyuId";
            public const string DrCrMode = "DrCrMode";
            public const string DrTaxClassId = "DrTaxClassId";
            public const string HojoType = "HojoType";
            public const string HojoUnionId = "HojoUnionId";
            public const string Id = "Id";
            public const string KmkId = "KmkId";
            public const string OrgId = "OrgId";
            public const string Reserve1 = "Reserve1";
            public const string Reserve2 = "Reserve2";
            public const string Reserve3 = "Reserve3";
            public const string TaxCalcMode = "TaxCalcMode";
            public const string TaxRoundMode = "TaxRoundMode";
            public const string UpdateTime = "UpdateTime";
        }
        /// <summary>
        /// Same value as TableName, so it also stays "Hojo" whatever table the instance uses.
        /// </summary>
        public const string TableNameWhereQuery = TableName;
		/// <summary>
		/// 無引数のコンストラクタ
		/// </summary>
		public HojoGateway()
			: base(){}

		/// <summary>
		/// A null or empty name keeps the default "Hojo"; any other string replaces it, so new
		/// HojoGateway("HojoWork") reports HojoWork from Table.
		/// </summary>
		public HojoGateway(string table)
            : base()
        {
            if (!String.IsNullOrEmpty(table))
            {
                this.m_Table = table;
            }
        }
		
		/// <summary>
		/// Single key column Id, which is why Select and Delete each take just one int.
		/// </summary>
		protected override string[] Keys
        {
            get { return s_Keys; }
        }

		/// <summary>
        /// Do a Select operation against the database
        /// </summary>
		public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Named @Id to match the only key column.
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));

            return ExecuteReader(SelectByKeysQuery, parameters);
        }

		/// <summary>
        /// Do an Insert operation against the database
        /// </summary>
		public virtual int Insert(object id, object hojoType, object hojoUnionId, object kmkId, object cyuId, object drCrMode, object drTaxClassId, object crTaxClassId, object taxCalcMode, object taxRoundMode, object bankTransferMode, object orgId, object reserve1, object reserve2, object reserve3, object updateTime)
        {
            // Arguments are typed object so callers can pass any value, including DBNull; the
            // DbType given here sets the column type: Int16 for HojoType and the four Mode
            // columns, Int32 for the ids and reserves, DateTime for UpdateTime.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HojoType"
				, DbType.Int16
				, hojoType));
			parameters.Add(DatabaseFactory.CreateParameter("@HojoUnionId"
				, DbType.Int32
				, hojoUnionId));
			parameters.Add(DatabaseFactory.CreateParameter("@KmkId"
				, DbType.Int32
				, kmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@CyuId"
				, DbType.Int32
				, cyuId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrCrMode"
				, DbType.Int16
				, drCrMode));
			parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId"
				, DbType.Int32
				, drTaxClassId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId"
				, DbType.Int32
				, crTaxClassId));
			parameters.Add(DatabaseFactory.CreateParameter("@TaxCalcMode"
				, DbType.Int16
				, taxCalcMode));
			parameters.Add(DatabaseFactory.CreateParameter("@TaxRoundMode"
				, DbType.Int16
				, taxRoundMode));
			parameters.Add(DatabaseFactory.CreateParameter("@BankTransferMode"
				, DbType.Int16
				, bankTransferMode));
			parameters.Add(DatabaseFactory.CreateParameter("@OrgId"
				, DbType.Int32
				, orgId));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve1"
				, DbType.Int32
				, reserve1));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve2"
				, DbType.Int32
				, reserve2));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve3"
				, DbType.Int32
				, reserve3));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime"
				, DbType.DateTime
				, updateTime));

            // The parameters above follow s_Columns one for one; a column added there needs a
            // matching parameter both here and in Update.
            return ExecuteCommand(InsertCommand, parameters);
        }

		/// <summary>
        /// Do an Update operation against the database
        /// </summary>
		public virtual int Update(object id, object hojoType, object hojoUnionId, object kmkId, object cyuId, object drCrMode, object drTaxClassId, object crTaxClassId, object taxCalcMode, object taxRoundMode, object bankTransferMode, object orgId, object reserve1, object reserve2, object reserve3, object updateTime)
        {
            // Binds the same sixteen parameters as Insert, so the key Id travels in the same list
            // as the new column values.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HojoType"
				, DbType.Int16
				, hojoType));
			parameters.Add(DatabaseFactory.CreateParameter("@HojoUnionId"
				, DbType.Int32
				, hojoUnionId));
			parameters.Add(DatabaseFactory.CreateParameter("@KmkId"
				, DbType.Int32
				, kmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@CyuId"
				, DbType.Int32
				, cyuId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrCrMode"
				, DbType.Int16
				, drCrMode));
			parameters.Add(DatabaseFactory.CreateParameter("@DrTaxClassId"
				, DbType.Int32
				, drTaxClassId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrTaxClassId"
				, DbType.Int32
				, crTaxClassId));
			parameters.Add(DatabaseFactory.CreateParameter("@TaxCalcMode"
				, DbType.Int16
				, taxCalcMode));
			parameters.Add(DatabaseFactory.CreateParameter("@TaxRoundMode"
				, DbType.Int16
				, taxRoundMode));
			parameters.Add(DatabaseFactory.CreateParameter("@BankTransferMode"
				, DbType.Int16
				, bankTransferMode));
			parameters.Add(DatabaseFactory.CreateParameter("@OrgId"
				, DbType.Int32
				, orgId));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve1"
				, DbType.Int32
				, reserve1));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve2"
				, DbType.Int32
				, reserve2));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve3"
				, DbType.Int32
				, reserve3));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime"
				, DbType.DateTime
				, updateTime));

			return ExecuteCommand(UpdateCommand, parameters);
        }

		/// <summary>
        /// Do an Delete operation against the database
        /// </summary>
		public virtual int Delete(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));
			
			// Only the id is bound; the table name is put into the SQL text from TableForArea
			// rather than from Table.
			StringBuilder stbCommand = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
	
			return ExecuteCommand(stbCommand, parameters);
        }
		
		/// <summary>
		/// This order sets the column order exposed through Columns and matches the parameter order
		/// in Insert and Update.
		/// </summary>
		private static string[] s_Columns = new string[]
			{
				"Id",
				"HojoType",
				"HojoUnionId",
				"KmkId",
				"CyuId",
				"DrCrMode",
				"DrTaxClassId",
				"CrTaxClassId",
				"TaxCalcMode",
				"TaxRoundMode",
				"BankTransferMode",
				"OrgId",
				"Reserve1",
				"Reserve2",
				"Reserve3",
				"UpdateTime"
			};
			
		private static string[] s_Keys = new string[]
			{
				"Id"
			};
			
	}
}
