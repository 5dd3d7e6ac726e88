/*
 * Reads and writes the WamMgrBu table one row at a time by its Id key, and publishes its table and
 * column names as public constants for other code. The overridden Table, Columns and Keys describe
 * the layout to the TableGateway base class. The base class's prepared commands run Select, Insert
 * and Update with parameters built on each call, while Delete issues its own statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブルWamMgrBuのゲートウェイクラス
    /// </summary>
    internal class WamMgrBuGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private string m_Table = "WamMgrBu";
        /// <summary>
        /// These constants repeat the nine column names in s_Columns one for one, so renaming a
        /// column means changing both places.
        /// </summary>
        public const string BuGroupIdKey = "BuGroupId";
        public const string BuIdKey = "BuId";
        public const string CodeKey = "Code";
        public const string DataKey = "Data";
        public const string IdKey = "Id";
        public const string IsTargetKey = "IsTarget";
        public const string MgrIdKey = "MgrId";
        /// <summary>
        /// TableKey is fixed at WamMgrBu and does not follow a name passed to the one-argument
        /// constructor.
        /// </summary>
        public const string TableKey = "WamMgrBu";
        public const string TypeKey = "Type";
        public const string UpdateTimeKey = "UpdateTime";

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
        private static string[] s_Columns = { "Id", "Type", "MgrId", "BuGroupId", "BuId", "IsTarget", "Code", "Data", "UpdateTime" };

        /// <summary>
        /// 列名
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        public WamMgrBuGateway()
        {
        }

        /// <summary>
        /// A null or empty name keeps WamMgrBu as the table.
        /// </summary>
        public WamMgrBuGateway(string table)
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
            // Id is the only key, so single-row methods bind just @Id.
            get { return s_Keys; }
        }

        /// <summary>
        /// 指定されたキーのレコードのみを選択するデータリーダを取得します
        /// </summary>
        /// <returns>データリーダ</returns>
        public virtual IDataReader Select(int id)
        {
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The reader is passed back unread, so closing it is left to the caller.
            return base.ExecuteReader(this.SelectByKeysQuery, cmdParams);
        }

        /// <summary>
        /// 新しいレコードをINSERTコマンドを使用して、挿入します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object id, object type, object mgrId, object buGroupId, object buId, object isTarget, object code, object data, object updateTime)
        {
            // Parameters follow s_Columns; Type and IsTarget are sent as Int16, Code as a
            // fixed-length string of size 8 and Data as a string of size 512.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@IsTarget", DbType.Int16, isTarget));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 8, code));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Data", DbType.String, 512, data));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(InsertCommand, cmdParams);
        }

        /// <summary>
        /// 現在のレコードをUPDATEコマンドを使用して更新します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object id, object type, object mgrId, object buGroupId, object buId, object isTarget, object code, object data, object updateTime)
        {
            // Uses the same parameter set as Insert, so the two methods have to be kept in step.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            cmdParams.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@IsTarget", DbType.Int16, isTarget));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 8, code));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Data", DbType.String, 512, data));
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

            // Writes its own DELETE; the id is bound as @Id and only the table name is
            // concatenated.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

            // Returns the number of rows removed, which is 0 if the Id is absent.
            return base.ExecuteCommand(cmd, cmdParams);
        }
    }
}
