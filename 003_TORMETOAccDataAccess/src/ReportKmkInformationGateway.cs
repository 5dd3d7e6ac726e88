/*
 * Gives typed lookup, insert, update and delete access to one database table, ReportKmkInformation
 * by default, through the shared TableGateway base. The class supplies the table name, 11 columns
 * and the single key Id. Select, Insert and Update pass named, typed parameters to statements
 * exposed by the base, while Delete writes its own DELETE against TableForArea. Unlike the two
 * journal gateways, several columns here are fixed-length strings, and the class defines no
 * TableName constant of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Utility;

namespace TORMETO.Acc.DataAccess
{
	using System.Text;

	internal class ReportKmkInformationGateway : TableGateway
	{

		/// <summary>
		/// Returns the per-instance name, so the table chosen in the constructor is what the base
		/// class receives.
		/// </summary>
		protected override string Table { get { return this.m_Table; } }
		private string m_Table = "ReportKmkInformation" ;

		protected override string[] Columns { get { return s_Columns; } }
		/// <summary>
		/// Parameter order in Insert and Update follows this list from Id to UpdateTime. Keep all
		/// three in step when adding or renaming a column.
		/// </summary>
		private static string[] s_Columns = new string[]{"Id", "ProgramId", "ReportKind", "ReportItem", "KmkAttributeLinkNumber", "KmkCode", "HojoCode", "CyuCode", "ShoCode", "ShikinFundMode", "UpdateTime"};

		public ReportKmkInformationGateway()
		{
		}

		public ReportKmkInformationGateway(string table)
		{
			// A null or empty argument keeps ReportKmkInformation. Any other string replaces it
			// for this instance only.
			if(!string.IsNullOrEmpty(table)) m_Table = table;
		}

		protected override string[] Keys { get { return s_Keys; } }
		private static string[] s_Keys = new string[]{"Id"};

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルを参照し、パラメータに完全一致するレコードを返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual IDataReader Select(int id)
		{
			// Binds @Id and runs the base's key-lookup query. The reader returned should be closed
			// or disposed by the caller.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			return this.ExecuteReader(this.SelectByKeysQuery, paramList);
		}

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルにレコードを追加し、追加したレコードの件数を返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual int Insert(object id, object programId, object reportKind, object reportItem, object kmkAttributeLinkNumber, object kmkCode, object hojoCode, object cyuCode, object shoCode, object shikinFundMode, object updateTime)
		{
			// Arguments are typed object so a value or a database null marker can be passed. Each
			// DbType fixes how its value is sent.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// ProgramId is bound as a fixed-length string of size 4, and the four code columns
			// below as fixed-length strings of size 10. These sizes must agree with the column
			// definitions and be repeated exactly in Update.
			paramList.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.StringFixedLength, 4, programId));
			// ReportKind is sent as Int32, but ReportItem and ShikinFundMode are Int16 and must
			// fit from -32768 to 32767.
			paramList.Add(DatabaseFactory.CreateParameter("@ReportKind", DbType.Int32, reportKind));
			paramList.Add(DatabaseFactory.CreateParameter("@ReportItem", DbType.Int16, reportItem));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkAttributeLinkNumber", DbType.Int32, kmkAttributeLinkNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkCode", DbType.StringFixedLength, 10, kmkCode));
			paramList.Add(DatabaseFactory.CreateParameter("@HojoCode", DbType.StringFixedLength, 10, hojoCode));
			paramList.Add(DatabaseFactory.CreateParameter("@CyuCode", DbType.StringFixedLength, 10, cyuCode));
			paramList.Add(DatabaseFactory.CreateParameter("@ShoCode", DbType.StringFixedLength, 10, shoCode));
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinFundMode", DbType.Int16, shikinFundMode));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// Per the summary, the count of inserted rows is returned.
			return this.ExecuteCommand(this.InsertCommand, paramList);
		}

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルのレコードを更新し、更新したレコードの件数を返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual int Update(object id, object programId, object reportKind, object reportItem, object kmkAttributeLinkNumber, object kmkCode, object hojoCode, object cyuCode, object shoCode, object shikinFundMode, object updateTime)
		{
			// The signature needs all 11 column values, including Id, so a partial change still
			// requires passing the current value of every other column.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.StringFixedLength, 4, programId));
			paramList.Add(DatabaseFactory.CreateParameter("@ReportKind", DbType.Int32, reportKind));
			paramList.Add(DatabaseFactory.CreateParameter("@ReportItem", DbType.Int16, reportItem));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkAttributeLinkNumber", DbType.Int32, kmkAttributeLinkNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkCode", DbType.StringFixedLength, 10, kmkCode));
			paramList.Add(DatabaseFactory.CreateParameter("@HojoCode", DbType.StringFixedLength, 10, hojoCode));
			paramList.Add(DatabaseFactory.CreateParameter("@CyuCode", DbType.StringFixedLength, 10, cyuCode));
			paramList.Add(DatabaseFactory.CreateParameter("@ShoCode", DbType.StringFixedLength, 10, shoCode));
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinFundMode", DbType.Int16, shikinFundMode));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// A return of 0 shows that no row was affected.
			return this.ExecuteCommand(this.UpdateCommand, paramList);
		}

		// ---------------------------------------------------------------
		/// <summary>
		/// テーブルのレコードを削除し、削除したレコードの件数を返します。
		/// </summary>
		// ---------------------------------------------------------------
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// Only the table name from TableForArea is concatenated into the SQL; the id stays a
			// bound parameter. A missing Id affects no rows and yields 0.
			StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
			return this.ExecuteCommand(query, paramList);
		}

	}
}
