/*
 * Reads and writes rows of the InTranName table, or of a table name given to the constructor,
 * through TableGateway, with Id as the single key. Insert and Update bind Id, InTranType, Name and
 * UpdateTime in the order of s_Columns, while Select and Delete bind only @Id.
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
	///InTranNameテーブルデータゲートウエイクラス
	///</summary>
    class InTranNameGateway : TableGateway
	{
		protected override string Table
		{
			get { return m_Table; }
		}

		protected override string[] Columns
		{
			get { return  s_Columns; }
		}
		
        /// <summary>
        /// Set before the base constructor runs; the one-argument constructor replaces it only when
        /// given a non-empty name.
        /// </summary>
        private string m_Table = "InTranName";
		/// <summary>
		/// 無引数のコンストラクタ
		/// </summary>
		public InTranNameGateway()
			: base(){}

		public InTranNameGateway(string table)
            : base()
        {
            if (!String.IsNullOrEmpty(table))
            {
                this.m_Table = table;
            }
        }
		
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
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));

            return ExecuteReader(SelectByKeysQuery, parameters);
        }

		/// <summary>
        /// Do an Insert operation against the database
        /// </summary>
		public virtual int Insert(object id, object inTranType, object name, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));
			parameters.Add(DatabaseFactory.CreateParameter("@InTranType"
				, DbType.Int16
				, inTranType));
			// Name is bound as a String with size 24; Update uses the same size, so the two must
			// change together.
			parameters.Add(DatabaseFactory.CreateParameter("@Name"
				, DbType.String
				, 24
				, name));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime"
				, DbType.DateTime
				, updateTime));

            return ExecuteCommand(InsertCommand, parameters);
        }

		/// <summary>
        /// Do an Update operation against the database
        /// </summary>
		public virtual int Update(object id, object inTranType, object name, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Same four parameters as Insert, with Id carrying the key of the row to change.
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));
			parameters.Add(DatabaseFactory.CreateParameter("@InTranType"
				, DbType.Int16
				, inTranType));
			parameters.Add(DatabaseFactory.CreateParameter("@Name"
				, DbType.String
				, 24
				, name));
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
			
			// The table name comes from TableForArea and is concatenated into the text; only the
			// id is a parameter.
			StringBuilder stbCommand = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
	
			return ExecuteCommand(stbCommand, parameters);
        }
		
		/// <summary>
		/// Order matches the parameter order of Insert and Update.
		/// </summary>
		private static string[] s_Columns = new string[]
			{
				"Id",
				"InTranType",
				"Name",
				"UpdateTime"
			};
			
		private static string[] s_Keys = new string[]
			{
				"Id"
			};
			
	}
}
