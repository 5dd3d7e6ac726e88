/*
 * Reads and writes the WamKmk table one row at a time by its Id key. The table name, six columns
 * and key are exposed to the TableGateway base class, whose prepared select, insert and update
 * commands run with parameters built here. Delete instead writes its own statement. Every method
 * creates a new parameter list on each call, so the only state shared between calls is the static
 * column and key arrays and this instance's table name.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブルWamKmkのゲートウェイクラス
    /// </summary>
    internal class WamKmkGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private string m_Table = "WamKmk";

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
        private static string[] s_Columns = { "Id", "KmkId", "HojoId", "ItemCode", "ClassName", "UpdateTime" };

        /// <summary>
        /// 列名
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        public WamKmkGateway()
        {
        }

        /// <summary>
        /// A null or empty name keeps WamKmk; any other value replaces the name for this instance
        /// only.
        /// </summary>
        public WamKmkGateway(string table)
        {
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
            // Id alone identifies a row, even though KmkId and HojoId are also stored.
            get { return s_Keys; }
        }

        /// <summary>
        /// 指定されたキーのレコードのみを選択するデータリーダを取得します
        /// </summary>
        /// <returns>データリーダ</returns>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            // Only @Id is bound, matching the single key column.
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The reader is returned unread and unclosed, so the caller reads it and closes it.
            return base.ExecuteReader(this.SelectByKeysQuery, cmdParams);
        }

        /// <summary>
        /// 新しいレコードをINSERTコマンドを使用して、挿入します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object id, object kmkId, object hojoId, object itemCode, object className, object updateTime)
        {
            // Parameters follow the s_Columns order; ItemCode is a fixed-length string of size 5
            // and ClassName a string of size 128.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ItemCode", DbType.StringFixedLength, 5, itemCode));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ClassName", DbType.String, 128, className));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(InsertCommand, cmdParams);
        }

        /// <summary>
        /// 現在のレコードをUPDATEコマンドを使用して更新します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object id, object kmkId, object hojoId, object itemCode, object className, object updateTime)
        {
            // Mirrors Insert exactly, so a changed size or type has to be changed in both methods.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ItemCode", DbType.StringFixedLength, 5, itemCode));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ClassName", DbType.String, 128, className));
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

            // The id is bound as @Id, and only the table name from TableForArea is joined into the
            // text.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

            // Returns 0 when no row has the given Id.
            return base.ExecuteCommand(cmd, cmdParams);
        }
    }
}
