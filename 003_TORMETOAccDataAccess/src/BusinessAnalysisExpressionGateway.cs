/*
 * Reads and writes rows of the BusinessAnalysisExpression table, or of a table named at
 * construction, keyed by the single column Id, through the TableGateway base. The table name, the
 * seventeen columns and the key reach the base through overrides. Select returns a reader for one
 * Id from the base's by-key query. Insert and Update bind every column, with explicit types and
 * string sizes, to the base's InsertCommand or UpdateCommand. Delete writes its own DELETE
 * filtered on @Id. Each method builds a fresh parameter list, and no state is shared between calls
 * beyond the table name.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// BusinessAnalysisExpressionGateway
	/// </summary>
	internal class BusinessAnalysisExpressionGateway : TableGateway
	{

		#region Constructors

		#region SQL Defines

		protected override string Table { get { return m_Table; } }
		protected override string[] Columns { get { return s_Columns; } }
		
		#endregion

		private string m_Table = "BusinessAnalysisExpression";


		public BusinessAnalysisExpressionGateway() : base() { }
		/// <summary>
		/// The initializer has already set m_Table, so null or "" keep BusinessAnalysisExpression,
		/// while "Copy" would make Table return Copy.
		/// </summary>
		public BusinessAnalysisExpressionGateway(string table) {if(!string.IsNullOrEmpty(table)){ m_Table = table;}}


		#endregion

		#region Table Defines

		/// <summary>
		/// Insert and Update add their seventeen parameters in exactly this order, each named after
		/// its column with an @ prefix. Adding or moving a column here means editing both methods.
		/// </summary>
		private static string[] s_Columns = { "Id", "Institution", "Name", "Code", "IndexType", "ParentId", "OrderNumber", "Expression", "Unit", "IntegerDigit", "DecimalDigit", "UseMode", "TargetDisplay", "TargetInput", "Text", "EnterDayCare", "UpdateTime" };
		/// <summary>
		/// Id is the sole key, so Select and Delete take one int.
		/// </summary>
		private static string[] s_Keys = { "Id" };

		protected override string[] Keys { get { return s_Keys; } }

		#endregion

		#region Basic Access Methods

		/// <summary>
		/// Select records from the BusinessAnalysisExpression table by a primary keys and returns a selected the record.
		/// </summary>
		/// <returns> A Record was selected</returns>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The reader is handed back unread and is IDisposable, so the caller must read and
			// dispose it. An empty result means no expression has that id.
			return this.ExecuteReader(this.SelectByKeysQuery, parameters);
		}
			
		/// <summary>
		/// Inserts a new record into the BusinessAnalysisExpression table.
		/// </summary>
		/// <returns>The number of records inserted.</returns>
		public virtual int Insert(object id, object institution, object name, object code, object indexType, object parentId, object orderNumber, object expression, object unit, object integerDigit, object decimalDigit, object useMode, object targetDisplay, object targetInput, object text, object enterDayCare, object updateTime)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			// Arguments are object-typed and pass through unchecked, so the caller controls each
			// value, including UpdateTime at the end.
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@Institution", DbType.Int16, institution));
			// Name's size is 46, while BusinessAnalysisElement gives its Name 48. The sizes are
			// set per table, not shared.
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String,  46,  name));
			parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength,  3,  code));
			parameters.Add(DatabaseFactory.CreateParameter("@IndexType", DbType.Int16, indexType));
			// ParentId and OrderNumber are Int32 like Id. The other integer columns in this list
			// are Int16.
			parameters.Add(DatabaseFactory.CreateParameter("@ParentId", DbType.Int32, parentId));
			parameters.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));
			// Expression allows up to 256 characters and Text, further down, up to 1024. Code (3)
			// and Unit (6) are fixed-length.
			parameters.Add(DatabaseFactory.CreateParameter("@Expression", DbType.String,  256,  expression));
			parameters.Add(DatabaseFactory.CreateParameter("@Unit", DbType.StringFixedLength,  6,  unit));
			parameters.Add(DatabaseFactory.CreateParameter("@IntegerDigit", DbType.Int16, integerDigit));
			parameters.Add(DatabaseFactory.CreateParameter("@DecimalDigit", DbType.Int16, decimalDigit));
			// UseMode, TargetDisplay, TargetInput and EnterDayCare are all sent as Int16.
			parameters.Add(DatabaseFactory.CreateParameter("@UseMode", DbType.Int16, useMode));
			parameters.Add(DatabaseFactory.CreateParameter("@TargetDisplay", DbType.Int16, targetDisplay));
			parameters.Add(DatabaseFactory.CreateParameter("@TargetInput", DbType.Int16, targetInput));
			parameters.Add(DatabaseFactory.CreateParameter("@Text", DbType.String,  1024,  text));
			parameters.Add(DatabaseFactory.CreateParameter("@EnterDayCare", DbType.Int16, enterDayCare));
			// Nothing here stamps the time. The caller's updateTime value is written as given,
			// typed DateTime.
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return this.ExecuteCommand(this.InsertCommand, parameters);
		}

		/// <summary>
		/// Updates a record in the BusinessAnalysisExpression table.
		/// </summary>
		/// <returns>The number of records updated.</returns>
		public virtual int Update(object id, object institution, object name, object code, object indexType, object parentId, object orderNumber, object expression, object unit, object integerDigit, object decimalDigit, object useMode, object targetDisplay, object targetInput, object text, object enterDayCare, object updateTime)
		{
			// Builds the same seventeen parameters, with the same types and sizes, as Insert; only
			// the base command differs. Keep the two lists identical.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@Institution", DbType.Int16, institution));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String,  46,  name));
			parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength,  3,  code));
			parameters.Add(DatabaseFactory.CreateParameter("@IndexType", DbType.Int16, indexType));
			parameters.Add(DatabaseFactory.CreateParameter("@ParentId", DbType.Int32, parentId));
			parameters.Add(DatabaseFactory.CreateParameter("@OrderNumber", DbType.Int32, orderNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@Expression", DbType.String,  256,  expression));
			parameters.Add(DatabaseFactory.CreateParameter("@Unit", DbType.StringFixedLength,  6,  unit));
			parameters.Add(DatabaseFactory.CreateParameter("@IntegerDigit", DbType.Int16, integerDigit));
			parameters.Add(DatabaseFactory.CreateParameter("@DecimalDigit", DbType.Int16, decimalDigit));
			parameters.Add(DatabaseFactory.CreateParameter("@UseMode", DbType.Int16, useMode));
			parameters.Add(DatabaseFactory.CreateParameter("@TargetDisplay", DbType.Int16, targetDisplay));
			parameters.Add(DatabaseFactory.CreateParameter("@TargetInput", DbType.Int16, targetInput));
			parameters.Add(DatabaseFactory.CreateParameter("@Text", DbType.String,  1024,  text));
			parameters.Add(DatabaseFactory.CreateParameter("@EnterDayCare", DbType.Int16, enterDayCare));
			// Update does not refresh the timestamp itself, so the caller must pass the new time.
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return this.ExecuteCommand(this.UpdateCommand, parameters);
		}

		/// <summary>
		/// Deletes records from the BusinessAnalysisExpression table by a primary key.
		/// </summary>
		/// <returns>The number of records deleted.</returns>
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();

			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The statement uses TableForArea rather than Table, and @Id matches the parameter
			// added above. An id with no row deletes nothing.
			StringBuilder queryBuilder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id " );

			return this.ExecuteCommand(queryBuilder, parameters);
		}

		#endregion
	}
}
