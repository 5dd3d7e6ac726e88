/*
 * Maintains the ReserveKmkHojoPattern table, keyed by Id, with insert, update and delete of single
 * rows plus two bulk operations. DeleteAll clears every pattern belonging to one AreaUserId.
 * UpdateColumnOfUpdateTime stamps one shared time on a list of rows by binding a single
 * @UpdateTime parameter and one numbered @Id parameter per id. Insert and Update pass typed
 * parameters for all five columns to the base class's prepared commands, while the delete methods
 * write their own SQL against TableForArea.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブルReserveKmkHojoPatternのゲートウェイクラス
    /// </summary>
    internal class ReserveKmkHojoPatternGateway : TableGateway
    {
        #region アクセスメソッド
        /// <summary>
        /// 指定されたエリアユーザーのデータを削除するDELETEコマンドを実行します
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int DeleteAll(int areaUserId)
        {
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, areaUserId));

            // Every row with this AreaUserId is removed in one statement; the return value is the
            // number removed, which may be 0.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + TableForArea + " WHERE AreaUserId = @AreaUserId;");

            return base.ExecuteCommand(cmd, cmdParams);
        }

        /// <summary>
        /// Sets UpdateTime to the same value on every row whose Id is in idList and returns the
        /// affected count; no other column changes.
        /// </summary>
        public virtual int UpdateColumnOfUpdateTime(List<int> idList, object updateTime)
        {
            // With no ids there is nothing to put in the IN list, so the method returns 0 without
            // touching the database.
            if (idList.Count == 0)
                return 0;

            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            // @UpdateTime is added once, ahead of the id parameters, and is shared by every
            // matched row.
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            List<string> inParamNames = new List<string>();
            int inParamNumber = 1;

            idList.ForEach(id => 
            {
                // For example, ids [4, 8] produce @Id1 and @Id2, because the counter starts at 1
                // and is post-incremented inside the lambda.
                string inParamName = string.Format("@Id{0}", inParamNumber++);
                
                inParamNames.Add(inParamName);
                cmdParams.Add(DatabaseFactory.CreateParameter(inParamName, DbType.Int32, id));
            });


            StringBuilder cmd = new StringBuilder("UPDATE " + TableForArea + " SET UpdateTime = @UpdateTime");
            // The IN list is built only from parameter names, never from the id values. An empty
            // idList returns before this point.
            cmd.AppendFormat(" WHERE Id IN ({0});", string.Join(", ", inParamNames.ToArray()));

            // The result counts only rows that were found and updated; ids that do not exist are
            // not counted.
            return base.ExecuteCommand(cmd, cmdParams);
        }

        #endregion



        /// <summary>
        /// テーブル名
        /// </summary>
        private string m_Table = "ReserveKmkHojoPattern";

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            get { return this.m_Table; }
        }

        /// <summary>
        /// 列名
        /// </summary>
        private static string[] s_Columns = { "Id", "AreaUserId", "Type", "Name", "UpdateTime" };

        /// <summary>
        /// 列名
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        public ReserveKmkHojoPatternGateway()
        {
        }

        public ReserveKmkHojoPatternGateway(string table)
        {
            if (true == string.IsNullOrEmpty(table))
                return;

            // A null or empty name keeps ReserveKmkHojoPattern as the table.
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
            get { return s_Keys; }
        }

        /// <summary>
        /// 新しいレコードをINSERTコマンドを使用して、挿入します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object id, object areaUserId, object type, object name, object updateTime)
        {
            // Parameter order matches s_Columns; Type is sent as Int16 and Name as a string of
            // size 40.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, areaUserId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(InsertCommand, cmdParams);
        }

        /// <summary>
        /// 現在のレコードをUPDATEコマンドを使用して更新します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object id, object areaUserId, object type, object name, object updateTime)
        {
            // Update rebuilds the same five parameters as Insert, so a column change has to be
            // made in both methods.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, areaUserId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            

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

            // Only the table name is concatenated and the id is bound as @Id; the method returns 0
            // when no row has that Id.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

            return base.ExecuteCommand(cmd, cmdParams);
        }
    }
}
