/*
 * Connects TableGateway to the JournalRem table through its name, ten columns and the key Id.
 * Select and Delete take the int id alone, while Insert and Update bind one typed parameter per
 * column and run the inherited command. The constant TableName keeps the default name even when an
 * instance is given another table.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
	/// JournalRemのDataGatewayクラスです。
	/// </summary>
    internal class JournalRemGateway : TableGateway
    {
        #region [プロパティ]
        /// <summary>
        /// Ten columns in the order Insert and Update build their parameters, shared by every
        /// instance.
        /// </summary>
        private static string[] s_Columns = new string[] {
			"Id",
			"HeaderId",
			"LineNumber",
			"Number1",
			"Number2",
			"LabelId",
			"LabelString",
			"InTranType",
			"Summary",
			"UpdateTime",
		};
        private string m_Table = "JournalRem";
        /// <summary>
        /// The new modifier hides a base-class member with the same name. This constant stays
        /// JournalRem even when the constructor gives the instance another table, so TableName and
        /// Table can differ.
        /// </summary>
        public new const string TableName = "JournalRem";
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
        public JournalRemGateway()
            : base()
        {
        }
        public JournalRemGateway(string table)
            : base()
        {
            // A null or empty name leaves JournalRem in place.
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
		/// ［伝票摘要情報テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual IDataReader Select(int id) {
			// Binds the int id as @Id and returns the inherited SelectByKeysQuery reader.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			return this.ExecuteReader(SelectByKeysQuery, parameters);
		}
		/// <summary>
		/// ［伝票摘要情報テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual int Insert(
			object id,
			object headerId,
			object lineNumber,
			object number1,
			object number2,
			object labelId,
			object labelString,
			object inTranType,
			object summary,
			object updateTime
		) {
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			// Text columns carry sizes: Number1 6, Number2 23, LabelString 30 and Summary 256.
			// Number1 and Number2 are strings despite their names, while LineNumber and LabelId
			// are Int32 and InTranType is Int16.
			parameters.Add(DatabaseFactory.CreateParameter("@Number1", DbType.String, 6, number1));
			parameters.Add(DatabaseFactory.CreateParameter("@Number2", DbType.String, 23, number2));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelId", DbType.Int32, labelId));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
			parameters.Add(DatabaseFactory.CreateParameter("@InTranType", DbType.Int16, inTranType));
			parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(InsertCommand, parameters);
		}
		/// <summary>
		/// ［伝票摘要情報テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual int Update(
			object id,
			object headerId,
			object lineNumber,
			object number1,
			object number2,
			object labelId,
			object labelString,
			object inTranType,
			object summary,
			object updateTime
		) {
			// Same ten parameters, types and sizes as Insert, so a change to one list must be
			// repeated in the other.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			parameters.Add(DatabaseFactory.CreateParameter("@Number1", DbType.String, 6, number1));
			parameters.Add(DatabaseFactory.CreateParameter("@Number2", DbType.String, 23, number2));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelId", DbType.Int32, labelId));
			parameters.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
			parameters.Add(DatabaseFactory.CreateParameter("@InTranType", DbType.Int16, inTranType));
			parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			return this.ExecuteCommand(UpdateCommand, parameters);
		}
		/// <summary>
		/// ［伝票摘要情報テーブル］データベースアクセスヘルパクラス
		/// </summary>
		public virtual int Delete(int id) {
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Builds its own statement on TableForArea, with the id bound as @Id rather than
			// written into the text.
			StringBuilder builder = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");
			return this.ExecuteCommand(builder, parameters);
		}
        #endregion [データベースアクセス]
    }
}
