/*
 * Gives TableGateway what it needs to reach the JournalNumber table: its name, its 18 columns and
 * the key Id. Select and Delete bind only the int id as @Id. Insert and Update take one object per
 * column and send all 18 values as typed parameters through the inherited InsertCommand or
 * UpdateCommand. A non-empty name passed to the constructor replaces the default table for that
 * instance only.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
	/// JournalNumberのDataGatewayクラスです。
	/// </summary>
    internal class JournalNumberGateway : TableGateway
    {
        #region [プロパティ]
        /// <summary>
        /// Parameter order that Insert and Update follow: Id, NumberType, the three id columns
        /// MgrId, BuGroupId and AreaUserId, twelve month columns and UpdateTime, 18 in all. The
        /// array is static and shared by every instance.
        /// </summary>
        private static string[] s_Columns = new string[] {
			"Id",
			"NumberType",
			"MgrId",
			"BuGroupId",
			"AreaUserId",
			"Month1",
			"Month2",
			"Month3",
			"Month4",
			"Month5",
			"Month6",
			"Month7",
			"Month8",
			"Month9",
			"Month10",
			"Month11",
			"Month12",
			"UpdateTime",
		};
        /// <summary>
        /// Defaults to JournalNumber, and Table returns whatever this holds after construction.
        /// </summary>
        private string m_Table = "JournalNumber";
        protected override string Table
        {
            get { return this.m_Table; }
        }
        protected override string[] Columns
        {
            get { return s_Columns; }
        }
        #endregion

        #region [コンストラクタ]
        public JournalNumberGateway()
            : base()
        {
        }
        public JournalNumberGateway(string table)
            : base()
        {
            // Null or empty keeps JournalNumber, and any other string replaces it unchecked.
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
        protected override string[] Keys {
            get {
                return s_Keys;
            }
        }
        #endregion

        #region [データベースアクセス]

        /// <summary>
		/// ［伝票番号管理テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual IDataReader Select(int id) {
			// Binds the int id as the single Int32 parameter @Id and returns the reader from the
			// inherited SelectByKeysQuery.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			return this.ExecuteReader(SelectByKeysQuery, parameters);
		}
		/// <summary>
		/// ［伝票番号管理テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual int Insert(
			object id,
			object numberType,
			object mgrId,
			object buGroupId,
			object areaUserId,
			object month1,
			object month2,
			object month3,
			object month4,
			object month5,
			object month6,
			object month7,
			object month8,
			object month9,
			object month10,
			object month11,
			object month12,
			object updateTime
		) {
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// NumberType is the only Int16 column here. Every other value except UpdateTime is
			// Int32.
			parameters.Add(DatabaseFactory.CreateParameter("@NumberType", DbType.Int16, numberType));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, areaUserId));
			// Month1 through Month12 are twelve separate Int32 parameters, one per column, not a
			// collection, so each value must be passed in its own argument position.
			parameters.Add(DatabaseFactory.CreateParameter("@Month1", DbType.Int32, month1));
			parameters.Add(DatabaseFactory.CreateParameter("@Month2", DbType.Int32, month2));
			parameters.Add(DatabaseFactory.CreateParameter("@Month3", DbType.Int32, month3));
			parameters.Add(DatabaseFactory.CreateParameter("@Month4", DbType.Int32, month4));
			parameters.Add(DatabaseFactory.CreateParameter("@Month5", DbType.Int32, month5));
			parameters.Add(DatabaseFactory.CreateParameter("@Month6", DbType.Int32, month6));
			parameters.Add(DatabaseFactory.CreateParameter("@Month7", DbType.Int32, month7));
			parameters.Add(DatabaseFactory.CreateParameter("@Month8", DbType.Int32, month8));
			parameters.Add(DatabaseFactory.CreateParameter("@Month9", DbType.Int32, month9));
			parameters.Add(DatabaseFactory.CreateParameter("@Month10", DbType.Int32, month10));
			parameters.Add(DatabaseFactory.CreateParameter("@Month11", DbType.Int32, month11));
			parameters.Add(DatabaseFactory.CreateParameter("@Month12", DbType.Int32, month12));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			// Runs InsertCommand and returns the int from ExecuteCommand.
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// ［伝票番号管理テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual int Update(
			object id,
			object numberType,
			object mgrId,
			object buGroupId,
			object areaUserId,
			object month1,
			object month2,
			object month3,
			object month4,
			object month5,
			object month6,
			object month7,
			object month8,
			object month9,
			object month10,
			object month11,
			object month12,
			object updateTime
		) {
			// Same 18 parameters, names and types as Insert, including @Id, so both lists must be
			// changed together.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@NumberType", DbType.Int16, numberType));
			parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			parameters.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
			parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, areaUserId));
			parameters.Add(DatabaseFactory.CreateParameter("@Month1", DbType.Int32, month1));
			parameters.Add(DatabaseFactory.CreateParameter("@Month2", DbType.Int32, month2));
			parameters.Add(DatabaseFactory.CreateParameter("@Month3", DbType.Int32, month3));
			parameters.Add(DatabaseFactory.CreateParameter("@Month4", DbType.Int32, month4));
			parameters.Add(DatabaseFactory.CreateParameter("@Month5", DbType.Int32, month5));
			parameters.Add(DatabaseFactory.CreateParameter("@Month6", DbType.Int32, month6));
			parameters.Add(DatabaseFactory.CreateParameter("@Month7", DbType.Int32, month7));
			parameters.Add(DatabaseFactory.CreateParameter("@Month8", DbType.Int32, month8));
			parameters.Add(DatabaseFactory.CreateParameter("@Month9", DbType.Int32, month9));
			parameters.Add(DatabaseFactory.CreateParameter("@Month10", DbType.Int32, month10));
			parameters.Add(DatabaseFactory.CreateParameter("@Month11", DbType.Int32, month11));
			parameters.Add(DatabaseFactory.CreateParameter("@Month12", DbType.Int32, month12));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// ［伝票番号管理テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual int Delete(int id) {
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Writes its own DELETE against TableForArea, not Table. Only the table name is
			// concatenated into the text, and the id is bound as @Id.
			StringBuilder builder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
			return this.ExecuteCommand(builder, parameters);
		}
        #endregion [データベースアクセス]
    }
}
