/*
 * Reads and writes rows of the BusinessAnalysisElement table, or of a table named at construction,
 * keyed by the single column Id, through the TableGateway base. The table, columns and key reach
 * the base through overrides. Select binds @Id to the base's by-key query and returns the reader.
 * Insert and Update bind all seven columns to the base's commands. Delete writes its own statement
 * filtered on Id.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// BusinessAnalysisElementGateway
	/// </summary>
	internal class BusinessAnalysisElementGateway : TableGateway
	{

		#region Constructors

		#region SQL Defines

		protected override string Table { get { return m_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		
		#endregion

		private string m_Table = "BusinessAnalysisElement";


		public BusinessAnalysisElementGateway() : base() { }
		/// <summary>
		/// When the argument is null or "", m_Table keeps BusinessAnalysisElement from its
		/// initializer. A name such as "Tmp" redirects Table.
		/// </summary>
		public BusinessAnalysisElementGateway(string table) {if(!string.IsNullOrEmpty(table)){ m_Table = table;}}


		#endregion

		#region Table Defines

		/// <summary>
		/// Insert and Update add parameters in this order, each named after its column with an @
		/// prefix, so a change here needs matching changes in both.
		/// </summary>
		private static string[] s_Columns = { "Id", "Institution", "Code", "Name", "Unit", "IntegerDigit", "DecimalDigit" };
		/// <summary>
		/// Id is the only key, which is why Select and Delete take a single int.
		/// </summary>
		private static string[] s_Keys = { "Id" };

		protected override string[] Keys { get { return s_Keys; } }

		#endregion

		#region Basic Access Methods

		/// <summary>
		/// Select records from the BusinessAnalysisElement table by a primary keys and returns a selected the record.
		/// </summary>
		/// <returns> A Record was selected</returns>
		public virtual IDataReader Select(int id)
		{
			// The id is bound as a parameter, not spliced into SQL text.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The reader comes back unread and is IDisposable, so the caller must read and dispose
			// it. No rows means no element has that id.
			return this.ExecuteReader(this.SelectByKeysQuery, parameters);
		}
			
		/// <summary>
		/// Inserts a new record into the BusinessAnalysisElement table.
		/// </summary>
		/// <returns>The number of records inserted.</returns>
		public virtual int Insert(object id, object institution, object code, object name, object unit, object integerDigit, object decimalDigit)
		{
			// Code and Unit are fixed-length strings of size 3 and 6, and Name is a variable
			// string of size 48. Id is Int32, while Institution, IntegerDigit and DecimalDigit are
			// Int16. Values pass through unchecked.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@Institution", DbType.Int16, institution));
			parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength,  3,  code));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String,  48,  name));
			parameters.Add(DatabaseFactory.CreateParameter("@Unit", DbType.StringFixedLength,  6,  unit));
			parameters.Add(DatabaseFactory.CreateParameter("@IntegerDigit", DbType.Int16, integerDigit));
			parameters.Add(DatabaseFactory.CreateParameter("@DecimalDigit", DbType.Int16, decimalDigit));

			return this.ExecuteCommand(this.InsertCommand, parameters);
		}

		/// <summary>
		/// Updates a record in the BusinessAnalysisElement table.
		/// </summary>
		/// <returns>The number of records updated.</returns>
		public virtual int Update(object id, object institution, object code, object name, object unit, object integerDigit, object decimalDigit)
		{
			// Same seven parameters, sizes and order as Insert; only the base command differs.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@Institution", DbType.Int16, institution));
			parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength,  3,  code));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String,  48,  name));
			parameters.Add(DatabaseFactory.CreateParameter("@Unit", DbType.StringFixedLength,  6,  unit));
			parameters.Add(DatabaseFactory.CreateParameter("@IntegerDigit", DbType.Int16, integerDigit));
			parameters.Add(DatabaseFactory.CreateParameter("@DecimalDigit", DbType.Int16, decimalDigit));

			return this.ExecuteCommand(this.UpdateCommand, parameters);
		}

		/// <summary>
		/// Deletes records from the BusinessAnalysisElement table by a primary key.
		/// </summary>
		/// <returns>The number of records deleted.</returns>
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// Unlike Insert and Update, this statement is built here. It uses TableForArea, and
			// @Id matches the parameter added above. An id with no matching row deletes nothing.
			StringBuilder queryBuilder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id " );

			return this.ExecuteCommand(queryBuilder, parameters);
		}

		#endregion
	}
}
