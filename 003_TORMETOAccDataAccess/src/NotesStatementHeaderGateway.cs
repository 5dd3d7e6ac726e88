/*
 * Maps rows of the NotesStatementHeader table, or of another table named when the object is built,
 * onto parameterized database commands. The table name, the ten column names and the single Id key
 * are exposed to the TableGateway base class through overridden properties. The base class
 * supplies the prepared select, insert and update commands that Select, Insert and Update run.
 * Each public method builds a new list of typed parameters whose names match the columns, then
 * passes that list with a command to the base class and returns either a data reader or an
 * affected-row count.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブルNotesStatementHeaderのゲートウェイクラス
    /// </summary>
    internal class NotesStatementHeaderGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private string m_Table = "NotesStatementHeader";

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            // This override is what the base class sees as the table name; it returns the default
            // unless the one-argument constructor replaced it for this instance.
            get { return this.m_Table; }
        }

        /// <summary>
        /// 列名
        /// </summary>
        private static string[] s_Columns = { "Id", "ProgramId", "PaperNumber", "MgrId", "MgrGroupId", "BuGroupId", "BuId", "AutoMode", "UpdateTime", "IsNotOutputSundry" };

        /// <summary>
        /// 列名
        /// </summary>
        protected override string[] Columns
        {
            // The order of these names is the same order in which Insert and Update add their
            // parameters.
            get { return s_Columns; }
        }

        /// <summary>
        /// Keeps the default table name NotesStatementHeader.
        /// </summary>
        public NotesStatementHeaderGateway()
        {
        }

        /// <summary>
        /// Lets the same column layout be used against a differently named table, for this instance
        /// only.
        /// </summary>
        public NotesStatementHeaderGateway(string table)
        {
            // A null or empty name is ignored, so the object behaves as if the parameterless
            // constructor had been used.
            if (true == string.IsNullOrEmpty(table))
                return;

            this.m_Table = table;
        }

        /// <summary>
        /// 主キー項目名
        /// </summary>
        private static string[] s_Keys = { "Id" };

        /// <summary>
        /// 主キー項目名
        /// </summary>
        protected override string[] Keys
        {
            // Id is the only key, so Select and Delete each need just the one @Id parameter.
            get { return s_Keys; }
        }

        /// <summary>
        /// 指定されたキーのレコードのみを選択するデータリーダを取得します
        /// </summary>
        /// <returns>データリーダ</returns>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            // Only @Id is bound, typed Int32, to match the single key column used by
            // SelectByKeysQuery.
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The reader is handed back without being read or closed here, so reading and closing
            // it is left to the caller.
            return base.ExecuteReader(this.SelectByKeysQuery, cmdParams);
        }

        /// <summary>
        /// 新しいレコードをINSERTコマンドを使用して、挿入します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object id, object programId, object paperNumber, object mgrId, object mgrGroupId, object buGroupId, object buId, object autoMode, object updateTime, object isNotOutputSundry)
        {
            // Every value arrives as object and gets an explicit DbType, so the type sent to the
            // database is fixed here rather than taken from the boxed value.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // ProgramId is a fixed-length string of size 4; the extra size argument appears only
            // on string columns.
            cmdParams.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.StringFixedLength, 4, programId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@PaperNumber", DbType.Int32, paperNumber));
            cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            // AutoMode, and IsNotOutputSundry below, are sent as 16-bit integers.
            cmdParams.Add(DatabaseFactory.CreateParameter("@AutoMode", DbType.Int16, autoMode));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            cmdParams.Add(DatabaseFactory.CreateParameter("@IsNotOutputSundry", DbType.Int16, isNotOutputSundry));

            // InsertCommand comes from the base class, so the parameter names added above have to
            // match the names that command uses.
            return base.ExecuteCommand(InsertCommand, cmdParams);
        }

        /// <summary>
        /// 現在のレコードをUPDATEコマンドを使用して更新します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object id, object programId, object paperNumber, object mgrId, object mgrGroupId, object buGroupId, object buId, object autoMode, object updateTime, object isNotOutputSundry)
        {
            // Builds the same ten parameters as Insert, in the same order and with the same types;
            // a change to one list has to be repeated in the other.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ProgramId", DbType.StringFixedLength, 4, programId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@PaperNumber", DbType.Int32, paperNumber));
            cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@MgrGroupId", DbType.Int32, mgrGroupId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@AutoMode", DbType.Int16, autoMode));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            cmdParams.Add(DatabaseFactory.CreateParameter("@IsNotOutputSundry", DbType.Int16, isNotOutputSundry));            

            // Returns the affected-row count reported for the base UpdateCommand.
            return base.ExecuteCommand(UpdateCommand, cmdParams);
        }

        /// <summary>
        /// 指定されたキーのレコードを削除するDELETEコマンドを実行します
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // This DELETE is written here instead of coming from the base class; only the
            // TableForArea name is concatenated, and the id travels as @Id.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

            // Returns the number of rows removed, so 0 means no row had that Id.
            return base.ExecuteCommand(cmd, cmdParams);
        }
    }
}
