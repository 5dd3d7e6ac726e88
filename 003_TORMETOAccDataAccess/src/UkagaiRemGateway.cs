/*
 * Maps the UkagaiRem table, or a name given to the constructor, for TableGateway, declaring nine
 * columns with Id as the single key. Select reads one row by Id through the base class's key
 * query. Insert and Update bind all nine columns and run the base commands. Delete removes every
 * row belonging to one HeaderId, using SQL built here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	// * INSERT文の自動生成対象から除外します。
	// * UPDATE文の自動生成対象から除外します。
	// * DELETE文(キー指定なし)以外を自動生成対象から除外します。
	// * SELECT文(キー指定なし)は自動生成しません。指定したいキーが主キー以外にある場合は
	//     個別に定義してください。
	internal class UkagaiRemGateway : TableGateway
	{
		public virtual int Delete(int headerId)
		{
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@HeaderId", headerId));
			// The table name is joined into the text from TableForArea; only the HeaderId value is
			// a bound parameter.
			StringBuilder queryBuilder = new StringBuilder(String.Concat("DELETE FROM " , this.TableForArea , " WHERE HeaderId = @HeaderId"));
			return base.ExecuteCommand(queryBuilder, parameters);			
		}

		/// <summary>
		/// The default table name, replaced only by a non-empty constructor argument.
		/// </summary>
		private string m_Table = "UkagaiRem";
    
		protected override string Table
		{
			get
			{
				return m_Table;
			}
		}

		private static string[] s_Columns = {"Id",
				"HeaderId",
				"LineNumber",
				"Number1",
				"Number2",
				"LabelId",
				"LabelString",
				"Summary",
				"UpdateTime"};

		protected override string[] Columns
		{
			get
			{
				return s_Columns;
			}
		}

		public UkagaiRemGateway() { }
		public UkagaiRemGateway(String table)
		{
		    // A null or empty name leaves m_Table at UkagaiRem.
		    if (!String.IsNullOrEmpty(table))
		    {
		        this.m_Table = table;
		    }
		}

		private static string[] s_Keys = {"Id"};

		protected override string[] Keys
		{
			get
			{
				return s_Keys;
			}
		}
		/// <param name="id">(Int32)科目伝票内容ID</param>
		public virtual IDataReader Select(int id)
		{
			// The returned IDataReader goes to the caller, which should dispose it after reading,
			// since IDataReader is IDisposable.
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			return base.ExecuteReader(SelectByKeysQuery, parameters);			
		}
		/// <param name="id">(Int32)科目伝票内容ID</param>
		/// <param name="headerId">(Int32)科目伝票ID</param>
		/// <param name="lineNumber">(Int32)行</param>
		/// <param name="number1">(String)伝票№1</param>
		/// <param name="number2">(String)伝票№2（入出区分）</param>
		/// <param name="labelId">(Int32)条件式ID</param>
		/// <param name="labelString">(String)条件式名称</param>
		/// <param name="summary">(String)摘要</param>
		/// <param name="updateTime">(DateTime)更新日時</param>
		public virtual int Insert(object id, object headerId, object lineNumber, object number1, object number2, object labelId, object labelString, object summary, object updateTime)
		{
			// UpdateTime is bound from the caller's argument; nothing here fills in the current
			// time.
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			// These string sizes match the UkagaiPatternEntry gateway for the shared columns: 6
			// for Number1, 23 for Number2, 30 for LabelString and 256 for Summary.
			parameters.Add(DatabaseFactory.CreateParameter("@Number1", DbType.String, 6, number1));
			parameters.Add(DatabaseFactory.CreateParameter("@Number2", DbType.String, 23, number2));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelId", DbType.Int32, labelId));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
			parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return base.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// Binds the same nine parameters as Insert in the same order; only the base class's
		/// UpdateCommand differs.
		/// </summary>
		public virtual int Update(object id, object headerId, object lineNumber, object number1, object number2, object labelId, object labelString, object summary, object updateTime)
		{
			IList<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@Number1", DbType.String, 6, number1));
			parameters.Add(DatabaseFactory.CreateParameter("@Number2", DbType.String, 23, number2));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelId", DbType.Int32, labelId));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
			parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return base.ExecuteCommand(UpdateCommand, parameters);
		}
	}
}
