using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// BusinessAnalysisItemGateway
	/// </summary>
	internal class BusinessAnalysisItemGateway : TableGateway
	{

		#region Constructors

		#region SQL Defines

		/// <summary>
		/// The table name comes from the instance field, so the default can be replaced per
		/// gateway.
		/// </summary>
		protected override string Table { get { return m_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		
		#endregion

		private string m_Table = "BusinessAnalysisItem";


		public BusinessAnalysisItemGateway() : base() { }
		/// <summary>
		/// A null or empty table argument leaves the default name in place.
		/// </summary>
		public BusinessAnalysisItemGateway(string table) {if(!string.IsNullOrEmpty(table)){ m_Table = table;}}


		#endregion

		#region Table Defines

		private static string[] s_Columns = { "Id", "Institution", "Code", "Name", "Kana", "UpdateTime" };
		/// <summary>
		/// Id is the only key; Code is not declared as a key, so uniqueness of Code is left to the
		/// database.
		/// </summary>
		private static string[] s_Keys = { "Id" };

		protected override string[] Keys { get { return s_Keys; } }

		#endregion

		#region Basic Access Methods

		/// <summary>
		/// Select records from the BusinessAnalysisItem table by a primary keys and returns a selected the record.
		/// </summary>
		/// <returns> A Record was selected</returns>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The caller owns the returned reader and must close it to release the connection.
			return this.ExecuteReader(this.SelectByKeysQuery, parameters);
		}
			
		/// <summary>
		/// Inserts a new record into the BusinessAnalysisItem table.
		/// </summary>
		/// <returns>The number of records inserted.</returns>
		public virtual int Insert(object id, object institution, object code, object name, object kana, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@Institution", DbType.Int16, institution));
			// Code is a fixed-length string of size 3; Name and Kana are variable-length strings
			// of sizes 28 and 5.
			parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength,  3,  code));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String,  28,  name));
			parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String,  5,  kana));
			// UpdateTime is supplied by the caller, so the caller decides the timestamp written.
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return this.ExecuteCommand(this.InsertCommand, parameters);
		}

		/// <summary>
		/// Updates a record in the BusinessAnalysisItem table.
		/// </summary>
		/// <returns>The number of records updated.</returns>
		public virtual int Update(object id, object institution, object code, object name, object kana, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@Institution", DbType.Int16, institution));
			parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength,  3,  code));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String,  28,  name));
			parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String,  5,  kana));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// Every column is rewritten, so callers must pass current values for fields they do
			// not mean to change.
			return this.ExecuteCommand(this.UpdateCommand, parameters);
		}

		/// <summary>
		/// Deletes records from the BusinessAnalysisItem table by a primary key.
		/// </summary>
		/// <returns>The number of records deleted.</returns>
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// Only the table name is concatenated; the Id value travels as a typed parameter.
			StringBuilder queryBuilder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id " );

			return this.ExecuteCommand(queryBuilder, parameters);
		}

		#endregion
	}
}
