/*
 * Maintains the JournalErrorMessage table, or a table name given to the constructor, through
 * TableGateway, keyed by Id. Select and Delete work on one Id, Insert and Update bind all eight
 * columns in s_Columns order, and DeleteAll empties the table. String columns are bound with set
 * sizes: Code as a fixed-length string of 4, Kana 5, Name 34 and Message 256.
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
	///JournalErrorMessageテーブルデータゲートウエイクラス
	///</summary>
    class JournalErrorMessageGateway : TableGateway
	{

		/// <summary>
        /// Do a DeleteAll operation against the database
        /// </summary>
		public virtual int DeleteAll()
        {
            // An empty parameter list, as the command below has no placeholders.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			
			// No WHERE clause, so every row of the TableForArea table is deleted; rows of
			// JournalErrorMessageEntry are left to that gateway's own Delete.
			StringBuilder stbCommand = new StringBuilder("DELETE FROM " + TableForArea);
	
			return ExecuteCommand(stbCommand, parameters);
        }

		protected override string Table
		{
			get { return m_Table; }
		}

		protected override string[] Columns
		{
			get { return  s_Columns; }
		}
		
        /// <summary>
        /// Default name, kept unless the one-argument constructor gets a non-empty string.
        /// </summary>
        private string m_Table = "JournalErrorMessage";
		/// <summary>
		/// 無引数のコンストラクタ
		/// </summary>
		public JournalErrorMessageGateway()
			: base(){}

		public JournalErrorMessageGateway(string table)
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
			// @Id matches the single key column in s_Keys.
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));

            return ExecuteReader(SelectByKeysQuery, parameters);
        }

		/// <summary>
        /// Do an Insert operation against the database
        /// </summary>
		public virtual int Insert(object id, object code, object kana, object name, object useMode, object mgrId, object message, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));
			// Code is StringFixedLength with size 4, unlike the variable-length String used for
			// Kana, Name and Message; Update repeats the same types and sizes, so a change must be
			// made in both.
			parameters.Add(DatabaseFactory.CreateParameter("@Code"
				, DbType.StringFixedLength
				, 4
				, code));
			parameters.Add(DatabaseFactory.CreateParameter("@Kana"
				, DbType.String
				, 5
				, kana));
			parameters.Add(DatabaseFactory.CreateParameter("@Name"
				, DbType.String
				, 34
				, name));
			parameters.Add(DatabaseFactory.CreateParameter("@UseMode"
				, DbType.Int16
				, useMode));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId"
				, DbType.Int32
				, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@Message"
				, DbType.String
				, 256
				, message));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime"
				, DbType.DateTime
				, updateTime));

            return ExecuteCommand(InsertCommand, parameters);
        }

		/// <summary>
        /// Do an Update operation against the database
        /// </summary>
		public virtual int Update(object id, object code, object kana, object name, object useMode, object mgrId, object message, object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Same parameters, types and sizes as Insert; Id is passed along with the new values.
			parameters.Add(DatabaseFactory.CreateParameter("@Id"
				, DbType.Int32
				, id));
			parameters.Add(DatabaseFactory.CreateParameter("@Code"
				, DbType.StringFixedLength
				, 4
				, code));
			parameters.Add(DatabaseFactory.CreateParameter("@Kana"
				, DbType.String
				, 5
				, kana));
			parameters.Add(DatabaseFactory.CreateParameter("@Name"
				, DbType.String
				, 34
				, name));
			parameters.Add(DatabaseFactory.CreateParameter("@UseMode"
				, DbType.Int16
				, useMode));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId"
				, DbType.Int32
				, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@Message"
				, DbType.String
				, 256
				, message));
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
			
			// Only Id is bound and the table name is concatenated from TableForArea; entry rows
			// carrying this id as JournalErrorMessageId are not removed by this statement.
			StringBuilder stbCommand = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
	
			return ExecuteCommand(stbCommand, parameters);
        }
		
		/// <summary>
		/// Order matches the parameter order of Insert and Update.
		/// </summary>
		private static string[] s_Columns = new string[]
			{
				"Id",
				"Code",
				"Kana",
				"Name",
				"UseMode",
				"MgrId",
				"Message",
				"UpdateTime"
			};
			
		/// <summary>
		/// Single key Id, matching the one int taken by Select and Delete.
		/// </summary>
		private static string[] s_Keys = new string[]
			{
				"Id"
			};
			
	}
}
