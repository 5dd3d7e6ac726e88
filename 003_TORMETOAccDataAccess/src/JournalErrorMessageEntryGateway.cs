/*
 * Stores per-line entries of journal error messages, each row holding a JournalErrorMessageId, a
 * LineNumber and three Dr ids and three Cr ids (KmkId, HojoId and ShoId on each side), all bound
 * as Int32. Rows are inserted or updated one at a time through the base's InsertCommand and
 * UpdateCommand, deleted by message id, or deleted all at once. There is no Select here and no
 * UpdateTime column.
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
	///JournalErrorMessageEntryテーブルデータゲートウエイクラス
	///</summary>
    class JournalErrorMessageEntryGateway : TableGateway
	{

		/// <summary>
        /// Do a Delete operation against the database
        /// </summary>
		public virtual int Delete(int journalErrorMessageId)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Unlike every other parameter in this class, this one gets no DbType, so its type is
			// left to this CreateParameter overload.
			parameters.Add(DatabaseFactory.CreateParameter("@JournalErrorMessageId"
				, journalErrorMessageId));
			
			StringBuilder stbCommand = new StringBuilder("DELETE FROM " + TableForArea + " WHERE JournalErrorMessageId = @JournalErrorMessageId");
	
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
        /// Default table name, kept unless the one-argument constructor receives a non-empty
        /// string.
        /// </summary>
        private string m_Table = "JournalErrorMessageEntry";
		/// <summary>
		/// 無引数のコンストラクタ
		/// </summary>
		public JournalErrorMessageEntryGateway()
			: base(){}

		public JournalErrorMessageEntryGateway(string table)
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
        /// Do an Insert operation against the database
        /// </summary>
		public virtual int Insert(object journalErrorMessageId, object lineNumber, object drKmkId, object drHojoId, object drShoId, object crKmkId, object crHojoId, object crShoId)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Eight Int32 parameters in the same order as s_Columns, each named after its column
			// with an @ prefix.
			parameters.Add(DatabaseFactory.CreateParameter("@JournalErrorMessageId"
				, DbType.Int32
				, journalErrorMessageId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber"
				, DbType.Int32
				, lineNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId"
				, DbType.Int32
				, drKmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId"
				, DbType.Int32
				, drHojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrShoId"
				, DbType.Int32
				, drShoId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId"
				, DbType.Int32
				, crKmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId"
				, DbType.Int32
				, crHojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrShoId"
				, DbType.Int32
				, crShoId));

            return ExecuteCommand(InsertCommand, parameters);
        }

		/// <summary>
        /// Do an Update operation against the database
        /// </summary>
		public virtual int Update(object journalErrorMessageId, object lineNumber, object drKmkId, object drHojoId, object drShoId, object crKmkId, object crHojoId, object crShoId)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Same eight parameters as Insert, with the key pair JournalErrorMessageId and
			// LineNumber passed alongside the other values.
			parameters.Add(DatabaseFactory.CreateParameter("@JournalErrorMessageId"
				, DbType.Int32
				, journalErrorMessageId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber"
				, DbType.Int32
				, lineNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId"
				, DbType.Int32
				, drKmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId"
				, DbType.Int32
				, drHojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@DrShoId"
				, DbType.Int32
				, drShoId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId"
				, DbType.Int32
				, crKmkId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId"
				, DbType.Int32
				, crHojoId));
			parameters.Add(DatabaseFactory.CreateParameter("@CrShoId"
				, DbType.Int32
				, crShoId));

			return ExecuteCommand(UpdateCommand, parameters);
        }

		/// <summary>
        /// Do an Delete operation against the database
        /// </summary>
		public virtual int Delete()
        {
            // The list stays empty because the command below has no placeholders.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			
			// No WHERE clause, so every row of the TableForArea table is removed; this overload
			// shares its name with Delete(int), so a call without an argument clears the whole
			// table.
			StringBuilder stbCommand = new StringBuilder("DELETE FROM " + TableForArea);
	
			return ExecuteCommand(stbCommand, parameters);
        }
		
		/// <summary>
		/// Order matches the parameters of Insert and Update.
		/// </summary>
		private static string[] s_Columns = new string[]
			{
				"JournalErrorMessageId",
				"LineNumber",
				"DrKmkId",
				"DrHojoId",
				"DrShoId",
				"CrKmkId",
				"CrHojoId",
				"CrShoId"
			};
			
		/// <summary>
		/// Key columns are declared as JournalErrorMessageId and
		/// LineNumber, by which rows are grouped.
		/// </summary>
		private static string[] s_Keys = new string[]
			{
				"JournalErrorMessageId",
				"LineNumber"
			};
			
	}
}
