/*
 * Keeps named locks per unit as rows of a sync lock table keyed by unit id and name.
 * Common_Unit_SyncLockGateway gives its TableGateway base the table, column and key lists and
 * wraps key-based select, insert, update and delete commands. DASyncProcess takes the unit id from
 * the current BPContext, checks for or inserts a name's row, and reads rows with a row lock hint
 * so they stay locked until the transaction running the query ends. Callers of DASyncProcess must
 * hold unmanaged-code permission because of its link demand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;
using SqlAccess = System.Data.SqlClient;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Security.Permissions;
using NpgsqlTypes;
using System.Text;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// Transaction処理中の同期ロック
    /// </summary>
    internal class Common_Unit_SyncLockGateway : TableGateway
    {
        protected override string Table
        {
            get
            {
                return s_Table;
            }
        }

        protected override string[] Columns
        {
            get
            {
                return s_Columns;
            }
        }

        protected override string[] Keys
        {
            get
            {
                return s_Keys;
            }
        }

        /// <summary>
        /// Widths 10 and 64 are the parameter sizes for UnitId and Name; DASyncProcess uses the
        /// same sizes in its where conditions.
        /// </summary>
        public virtual IDataReader Select(string UnitId, string Name)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 64, Name));
            return ExecuteReader(SelectByKeysQuery, parameters);
        }

        public virtual int Insert(string UnitId, string Name, DateTime UpdateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 64, Name));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
            return ExecuteCommand(InsertCommand, parameters);
        }

        public virtual int Update(string UnitId, string Name, DateTime UpdateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 64, Name));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
            return ExecuteCommand(UpdateCommand, parameters);
        }

        public virtual int Delete(string UnitId, string Name)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 64, Name));
            return ExecuteCommand(DeleteCommand, parameters);
        }

        /// <summary>
        /// Removes every lock row of one unit, matching on the first key column only.
        /// </summary>
        public virtual int Delete(string UnitId)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, UnitId));
            return ExecuteCommand(DeleteByFirstKeyCommand, parameters);
        }

        /// <summary>
        /// Removes the lock rows of all units.
        /// </summary>
        public virtual int Delete()
        {
            return ExecuteCommand(DeleteAllCommand);
        }

        /// <summary>
        /// Column order matters: SelectWithLocks reads Name at reader position 1, which is the
        /// second entry here.
        /// </summary>
        private static string s_Table = "Common_Unit_SyncLock";
        private static string[] s_Columns = new string[] { "UnitId", "Name", "UpdateTime" };
        /// <summary>
        /// UnitId and Name are the key columns, and Select and the two-argument Delete filter on
        /// both of them.
        /// </summary>
        private static string[] s_Keys = new string[] { "UnitId", "Name" };
    }

    /// <summary>
    /// 業務プログラム同期制御テーブル操作サービスクラス
    /// </summary>
    [ExceptionContext("トランザクション同期実行", "DASYN000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    internal class DASyncProcess : ContextBoundObject
    {
        #region Constants

        /// <summary>
        /// Subject and Code mirror the arguments of the ExceptionContext attribute.
        /// </summary>
        internal const string Subject = "トランザクション同期実行";
        internal const string Code = "DASYN";

        #endregion

        /// <summary>
        /// Lock-selects the row for the name in the current unit and returns the number of rows
        /// read, so 0 means the name has no row yet. The row lock lasts only as long as the
        /// transaction that runs this query.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectWithLock(string name)
        {
            BPContext bpContext;
            Common_Unit_SyncLockGateway gateway;
            StringBuilder sql;
            WhereQueryBuilder builder;
            //
            bpContext = TORMETO.BaseFramework.CallContextAccessor.GetBPContext();
            gateway = new Common_Unit_SyncLockGateway();
            //
            sql = new StringBuilder();
            builder = new WhereQueryBuilder(sql);
            //
            sql.Append(gateway.SelectPhrase);
            // The hints are placed as in the session queries, SQL Server before the where
            // conditions and PostgreSQL after them. The mode requested is ForUpdateRowExactly, not
            // the ForUpdate used there.
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdateRowExactly));	// ロック要求
            builder.AppendString("UnitId", bpContext.UnitId, 10);
            builder.AppendString("Name", name, 64);
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdateRowExactly));	// ロック要求
            //
            int count = 0;
            //
            using (IDataReader reader = gateway.ExecuteReader(sql, builder.Parameters))
            {
                while (reader.Read())
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 複数行ロック
        /// </summary>
        /// <returns>ロックされた名称リスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<string> SelectWithLocks(List<string> names)
        {
            // Locks every row of the current unit whose name is in names and returns the names
            // found, in reader order. Names without a row are absent from the result, so its
            // difference from the input shows which names have no row.
            BPContext bpContext;
            Common_Unit_SyncLockGateway gateway;
            StringBuilder sql;
            WhereQueryBuilder builder;
            //
            bpContext = TORMETO.BaseFramework.CallContextAccessor.GetBPContext();
            gateway = new Common_Unit_SyncLockGateway();
            //
            sql = new StringBuilder();
            builder = new WhereQueryBuilder(sql);
            //
            sql.Append(gateway.SelectPhrase);
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdateRowExactly));	// ロック要求
            builder.AppendString("UnitId", bpContext.UnitId, 10);
            // The whole list becomes one collection condition, so every matching row is locked by
            // a single query.
            builder.AppendStringCollection("Name", names, 64);
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdateRowExactly));	// ロック要求
            
            // ロックされた名称リスト
            List<string> lockedNames = new List<string>();

            using (IDataReader reader = gateway.ExecuteReader(sql, builder.Parameters))
            {
                while (reader.Read())
                {
                    // Position 1 is Name, following the column order in s_Columns.
                    lockedNames.Add(reader.GetString(1));
                }
            }
            return lockedNames;
        }

        /// <summary>
        /// Creates the lock row for the name in the current unit, stamping UpdateTime with the
        /// current time.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Insert(string name)
        {
            BPContext bpContext;
            Common_Unit_SyncLockGateway gateway;
            //
            bpContext = TORMETO.BaseFramework.CallContextAccessor.GetBPContext();
            gateway = new Common_Unit_SyncLockGateway();
            //
            return gateway.Insert(bpContext.UnitId, name, DateTime.Now);
        }

        /// <summary>
        /// Unlike SelectWithLock, this query sends no lock hint. It only tests whether the count of
        /// rows matching the current unit and the name is above zero.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual bool Exists(string name)
        {
            BPContext bpContext;
            Common_Unit_SyncLockGateway gateway;
            StringBuilder sql;
            WhereQueryBuilder builder;
            //
            bpContext = TORMETO.BaseFramework.CallContextAccessor.GetBPContext();
            gateway = new Common_Unit_SyncLockGateway();
            //
            sql = new StringBuilder();
            builder = new WhereQueryBuilder(sql);
            //
            sql.Append(gateway.SelectCountPhrase);
            builder.AppendString("UnitId", bpContext.UnitId, 10);
            builder.AppendString("Name", name, 64);
            //
            return (0 < (int)gateway.ExecuteScalar(sql, builder.Parameters));
        }

    }
}
