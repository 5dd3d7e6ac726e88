/*
 * Maps the JournalHeader table to parameterized database calls by filling in the members
 * TableGateway asks for: the table name, the 43-column list and the single key column Id. Select
 * and Delete take the integer key alone. Insert and Update take one object argument per column,
 * pair each with a fixed DbType (and a size for strings) through DatabaseFactory.CreateParameter,
 * and run the inherited InsertCommand or UpdateCommand. The table name can be replaced per
 * instance through the constructor, while the column and key lists are static and shared by every
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
	/// JournalHeaderのDataGatewayクラスです。
	/// </summary>
    internal class JournalHeaderGateway : TableGateway
    {
        #region [プロパティ]
        /// <summary>
        /// Column names in the order Insert and Update follow: each parameter there is the name
        /// here with an @ prefix, in the same sequence, 43 in all. Because it is static, one array
        /// is shared by every instance and handed out as is by Columns. Adding, renaming or
        /// removing a column means editing this list and both parameter lists together so they stay
        /// aligned.
        /// </summary>
        private static string[] s_Columns = new string[] {
			"Id",
			"MgrId",
			"Date",
			"Number",
			"JournalClass",
			"DateClass",
			"State",
			"LineTotalCount",
			"AccProcessDate",
			"InputDateTime",
			"InputAreaUserId",
			"InputUserMgrId",
			"InputUserBuGroupId",
			"DeleteDateTime",
			"DeleteAreaUserId",
			"InputProgramClass",
			"JournalAllocationId",
			"InputMode",
			"AuxiliaryInputMode",
			"InputModuleName",
			"ApprovalRank",
			"ApprovalAreaUserId1",
			"ApprovalAreaUserId2",
			"ApprovalAreaUserId3",
			"ApprovalAreaUserId4",
			"ApprovalAreaUserId5",
			"ApprovalDateTime1",
			"ApprovalDateTime2",
			"ApprovalDateTime3",
			"ApprovalDateTime4",
			"ApprovalDateTime5",
			"OldId",
			"OrgId",
			"Reserve1",
			"Reserve2",
			"Reserve3",
			"ReserveMoney1",
			"ReserveMoney2",
			"ReserveMoney3",
			"ReserveString1",
			"ReserveString2",
			"ReserveString3",
			"UpdateTime",
		};
        /// <summary>
        /// Per-instance table name that defaults to JournalHeader. Only the string constructor
        /// replaces it, so the same gateway can target another table with this same column list.
        /// </summary>
        private string m_Table = "JournalHeader";
        /// <summary>
        /// Column-name constants for callers that refer to fields by name. Each one equals an entry
        /// in s_Columns, so renaming a column means changing both.
        /// </summary>
        public const string Date = "Date";
        public const string Id = "Id";
        public const string JournalAllocationId = "JournalAllocationId";
        public const string State = "State";
        /// <summary>
        /// Returns m_Table rather than a constant, so the base class sees the name chosen at
        /// construction.
        /// </summary>
        protected override string Table
        {
            get { return this.m_Table; }
        }
        /// <summary>
        /// Returns the shared static array itself, not a copy, so any change made through it is
        /// seen by every JournalHeaderGateway.
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }
        #endregion

        #region [コンストラクタ]
        /// <summary>
        /// Keeps the default table name JournalHeader.
        /// </summary>
        public JournalHeaderGateway()
            : base()
        {
        }
        public JournalHeaderGateway(string table)
            : base()
        {
            // A null or empty argument is ignored and JournalHeader stays in place, so new
            // JournalHeaderGateway("") and new JournalHeaderGateway(null) behave like the
            // parameterless constructor. Any other string becomes the table name without further
            // checks.
            if (string.IsNullOrEmpty(table) == false)
            {
                this.m_Table = table;
            }
        }
        #endregion

        #region [列挙]
        private static string[] s_Keys = new string[] {
			"Id",
		};
        /// <summary>
        /// Overrides the base member so TableGateway reads the key list from s_Keys.
        /// </summary>
        protected override string[] Keys {
            get {
                return s_Keys;
            }
        }
        #endregion

        #region [データベースアクセス]

        /// <summary>
		/// ［伝票ヘッダ情報テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual IDataReader Select(int id) {
			// Looks up one header by key. The int id becomes the sole parameter, @Id as Int32, and
			// is run with the inherited SelectByKeysQuery through ExecuteReader, whose IDataReader
			// is passed straight back to the caller.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			return this.ExecuteReader(SelectByKeysQuery, parameters);
		}
		/// <summary>
		/// ［伝票ヘッダ情報テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual int Insert(
			object id,
			object mgrId,
			object date,
			object number,
			object journalClass,
			object dateClass,
			object state,
			object lineTotalCount,
			object accProcessDate,
			object inputDateTime,
			object inputAreaUserId,
			object inputUserMgrId,
			object inputUserBuGroupId,
			object deleteDateTime,
			object deleteAreaUserId,
			object inputProgramClass,
			object journalAllocationId,
			object inputMode,
			object auxiliaryInputMode,
			object inputModuleName,
			object approvalRank,
			object approvalAreaUserId1,
			object approvalAreaUserId2,
			object approvalAreaUserId3,
			object approvalAreaUserId4,
			object approvalAreaUserId5,
			object approvalDateTime1,
			object approvalDateTime2,
			object approvalDateTime3,
			object approvalDateTime4,
			object approvalDateTime5,
			object oldId,
			object orgId,
			object reserve1,
			object reserve2,
			object reserve3,
			object reserveMoney1,
			object reserveMoney2,
			object reserveMoney3,
			object reserveString1,
			object reserveString2,
			object reserveString3,
			object updateTime
		) {
			// Builds one parameter per column in s_Columns order. Arguments are typed object, so
			// no conversion happens here, and the DbType written on each line is what goes to
			// CreateParameter with the value. JournalClass, State, InputProgramClass, InputMode,
			// AuxiliaryInputMode and ApprovalRank are declared Int16, while the other id, count
			// and reserve integers are Int32.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			// Date, DateClass and AccProcessDate are sent as Int32, not DateTime. Only
			// InputDateTime, DeleteDateTime, the five ApprovalDateTime columns and UpdateTime use
			// DbType.DateTime.
			parameters.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			parameters.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
			parameters.Add(DatabaseFactory.CreateParameter("@JournalClass", DbType.Int16, journalClass));
			parameters.Add(DatabaseFactory.CreateParameter("@DateClass", DbType.Int32, dateClass));
			parameters.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			parameters.Add(DatabaseFactory.CreateParameter("@LineTotalCount", DbType.Int32, lineTotalCount));
			parameters.Add(DatabaseFactory.CreateParameter("@AccProcessDate", DbType.Int32, accProcessDate));
			parameters.Add(DatabaseFactory.CreateParameter("@InputDateTime", DbType.DateTime, inputDateTime));
			parameters.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, inputAreaUserId));
			parameters.Add(DatabaseFactory.CreateParameter("@InputUserMgrId", DbType.Int32, inputUserMgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@InputUserBuGroupId", DbType.Int32, inputUserBuGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@DeleteDateTime", DbType.DateTime, deleteDateTime));
			parameters.Add(DatabaseFactory.CreateParameter("@DeleteAreaUserId", DbType.Int32, deleteAreaUserId));
			parameters.Add(DatabaseFactory.CreateParameter("@InputProgramClass", DbType.Int16, inputProgramClass));
			parameters.Add(DatabaseFactory.CreateParameter("@JournalAllocationId", DbType.Int32, journalAllocationId));
			parameters.Add(DatabaseFactory.CreateParameter("@InputMode", DbType.Int16, inputMode));
			parameters.Add(DatabaseFactory.CreateParameter("@AuxiliaryInputMode", DbType.Int16, auxiliaryInputMode));
			// String parameters carry an explicit size through the four-argument CreateParameter
			// overload: 64 for InputModuleName and ReserveString1, 128 for ReserveString2 and 256
			// for ReserveString3.
			parameters.Add(DatabaseFactory.CreateParameter("@InputModuleName", DbType.String, 64, inputModuleName));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalRank", DbType.Int16, approvalRank));
			// The approval slots are numbered 1 to 5, each with an Int32 user id here and a
			// DateTime value of the same number a few lines below.
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId1", DbType.Int32, approvalAreaUserId1));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId2", DbType.Int32, approvalAreaUserId2));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId3", DbType.Int32, approvalAreaUserId3));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId4", DbType.Int32, approvalAreaUserId4));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId5", DbType.Int32, approvalAreaUserId5));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime1", DbType.DateTime, approvalDateTime1));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime2", DbType.DateTime, approvalDateTime2));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime3", DbType.DateTime, approvalDateTime3));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime4", DbType.DateTime, approvalDateTime4));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime5", DbType.DateTime, approvalDateTime5));
			parameters.Add(DatabaseFactory.CreateParameter("@OldId", DbType.Int32, oldId));
			parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			// ReserveMoney1 to 3 use DbType.Currency, the only non-integer numeric type in this
			// table.
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveString1", DbType.String, 64, reserveString1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveString2", DbType.String, 128, reserveString2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveString3", DbType.String, 256, reserveString3));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// Runs the inherited InsertCommand with this list and returns the int that
			// ExecuteCommand gives back.
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// ［伝票ヘッダ情報テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual int Update(
			object id,
			object mgrId,
			object date,
			object number,
			object journalClass,
			object dateClass,
			object state,
			object lineTotalCount,
			object accProcessDate,
			object inputDateTime,
			object inputAreaUserId,
			object inputUserMgrId,
			object inputUserBuGroupId,
			object deleteDateTime,
			object deleteAreaUserId,
			object inputProgramClass,
			object journalAllocationId,
			object inputMode,
			object auxiliaryInputMode,
			object inputModuleName,
			object approvalRank,
			object approvalAreaUserId1,
			object approvalAreaUserId2,
			object approvalAreaUserId3,
			object approvalAreaUserId4,
			object approvalAreaUserId5,
			object approvalDateTime1,
			object approvalDateTime2,
			object approvalDateTime3,
			object approvalDateTime4,
			object approvalDateTime5,
			object oldId,
			object orgId,
			object reserve1,
			object reserve2,
			object reserve3,
			object reserveMoney1,
			object reserveMoney2,
			object reserveMoney3,
			object reserveString1,
			object reserveString2,
			object reserveString3,
			object updateTime
		) {
			// Builds the same 43 parameters as Insert, with the same names, types and sizes and
			// with Id included. The two lists differ only in the command they are run with, so a
			// type or size change in one must be repeated in the other.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@Date", DbType.Int32, date));
			parameters.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
			parameters.Add(DatabaseFactory.CreateParameter("@JournalClass", DbType.Int16, journalClass));
			parameters.Add(DatabaseFactory.CreateParameter("@DateClass", DbType.Int32, dateClass));
			parameters.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
			parameters.Add(DatabaseFactory.CreateParameter("@LineTotalCount", DbType.Int32, lineTotalCount));
			parameters.Add(DatabaseFactory.CreateParameter("@AccProcessDate", DbType.Int32, accProcessDate));
			parameters.Add(DatabaseFactory.CreateParameter("@InputDateTime", DbType.DateTime, inputDateTime));
			parameters.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, inputAreaUserId));
			parameters.Add(DatabaseFactory.CreateParameter("@InputUserMgrId", DbType.Int32, inputUserMgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@InputUserBuGroupId", DbType.Int32, inputUserBuGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@DeleteDateTime", DbType.DateTime, deleteDateTime));
			parameters.Add(DatabaseFactory.CreateParameter("@DeleteAreaUserId", DbType.Int32, deleteAreaUserId));
			parameters.Add(DatabaseFactory.CreateParameter("@InputProgramClass", DbType.Int16, inputProgramClass));
			parameters.Add(DatabaseFactory.CreateParameter("@JournalAllocationId", DbType.Int32, journalAllocationId));
			parameters.Add(DatabaseFactory.CreateParameter("@InputMode", DbType.Int16, inputMode));
			parameters.Add(DatabaseFactory.CreateParameter("@AuxiliaryInputMode", DbType.Int16, auxiliaryInputMode));
			parameters.Add(DatabaseFactory.CreateParameter("@InputModuleName", DbType.String, 64, inputModuleName));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalRank", DbType.Int16, approvalRank));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId1", DbType.Int32, approvalAreaUserId1));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId2", DbType.Int32, approvalAreaUserId2));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId3", DbType.Int32, approvalAreaUserId3));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId4", DbType.Int32, approvalAreaUserId4));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId5", DbType.Int32, approvalAreaUserId5));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime1", DbType.DateTime, approvalDateTime1));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime2", DbType.DateTime, approvalDateTime2));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime3", DbType.DateTime, approvalDateTime3));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime4", DbType.DateTime, approvalDateTime4));
			parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime5", DbType.DateTime, approvalDateTime5));
			parameters.Add(DatabaseFactory.CreateParameter("@OldId", DbType.Int32, oldId));
			parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveString1", DbType.String, 64, reserveString1));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveString2", DbType.String, 128, reserveString2));
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveString3", DbType.String, 256, reserveString3));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// Runs the inherited UpdateCommand. @Id is supplied here like every other column and
			// matches the single key column in s_Keys.
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// ［伝票ヘッダ情報テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual int Delete(int id) {
			// Unlike Select, Insert and Update, Delete does not use a command from the base class
			// and writes its own statement.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// The statement is built from TableForArea, a base-class member, not from Table. The
			// id goes in only as the @Id parameter, so the table name is the one value
			// concatenated into the SQL text. For id 5 the text is DELETE FROM, then the value of
			// TableForArea, then WHERE Id = @Id, with 5 bound to @Id.
			StringBuilder builder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
			// ExecuteCommand is given the StringBuilder itself rather than a finished string, and
			// its int result is returned.
			return this.ExecuteCommand(builder, parameters);
		}
        #endregion [データベースアクセス]
    }
}
