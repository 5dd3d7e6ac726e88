/*
 * Runs SQL on the connection of the session held in the current call context, looking that session
 * up whenever a command is built and throwing when none is connected. Every command goes through
 * CreateCommand, which rewrites the Collation column for PostgreSQL and attaches the parameters;
 * most public methods are overloads filling in defaults for the full form. A prepared command is
 * per-instance state: CreatePreparedCommand comes first, rows are queued by AddPreparedCommand or
 * ExecutePreparedCommand, ExecuteBufferingPreparedCommand runs and empties the queue, and
 * ClearPreparedCommand disposes the command.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 呼び出しコンテキスト（<see cref="BPContext"/>）の現在のセッションの接続とトランザクションで SQL を実行します。
    /// </summary>
    public class Database : IDatabase
    {
        /// <summary>
        /// Reused across executions so one command serves many rows; disposed only by
        /// ClearPreparedCommand, which CreatePreparedCommand also calls.
        /// </summary>
        private IDbCommand m_PreparedCommand;
        /// <summary>
        /// Queued rows, one object[] per execution, run in the order added.
        /// </summary>
        private readonly List<object[]> m_BufferedValues = new List<object[]>();
        /// <summary>
        /// A row still being filled by AddPreparedCommand; moved as one array to m_BufferedValues
        /// once it holds one value per parameter.
        /// </summary>
        private readonly List<object> m_PendingValues = new List<object>();

        /// <summary>コマンドを作る現在のセッション。接続していなければ例外になります。</summary>
        protected virtual DatabaseSession Session
        {
            get
            {
                // Read on every access, so each new command uses whatever session is current in
                // the call context at that moment; an already prepared command is not rebuilt when
                // that changes.
                BPContext context = CallContextAccessor.GetBPContext();
                DatabaseSession session = (context == null) ? null : context.Session;
                if (session == null || !session.IsInConnection)
                {
                    throw new TormetoDBException("データベースに接続されていません。");
                }
                return session;
            }
        }

        /// <summary>
        /// PostgreSQL の予約語と同じ名前の列（フレームワークのテーブルでは Collation）を、テーブル作成時と同じく
        /// 引用符付きの小文字にします。パラメーター名（@Collation）はそのままです。
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex s_PostgresReservedColumns =
            new System.Text.RegularExpressions.Regex(@"(?<![\w""@:.])(Collation)(?![\w""])");

        internal static string AdaptQuery(string query)
        {
            if (query == null || DatabaseFactory.ServerType != DatabaseServerType.PostgreSQL)
            {
                return query;
            }
            return s_PostgresReservedColumns.Replace(query, m => "\"" + m.Groups[1].Value.ToLowerInvariant() + "\"");
        }

        private IDbCommand CreateCommand(CommandType commandType, string query, IDbDataParameter[] parameters)
        {
            IDbCommand command = this.Session.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = AdaptQuery(query);
            if (parameters != null)
            {
                foreach (IDbDataParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        public int ExecuteCommand(string query)
        {
            return ExecuteCommand(CommandType.Text, query, null);
        }

        public int ExecuteCommand(string query, params IDbDataParameter[] parameters)
        {
            return ExecuteCommand(CommandType.Text, query, parameters);
        }

        public int ExecuteCommand(CommandType commandType, string query, IDbDataParameter[] parameters)
        {
            using (IDbCommand command = CreateCommand(commandType, query, parameters))
            {
                // The command is disposed once the statement finishes; the result is the
                // provider's affected-row count.
                return command.ExecuteNonQuery();
            }
        }

        public IDataReader ExecuteReader(string query)
        {
            return ExecuteReader(query, null, CommandBehavior.Default);
        }

        public IDataReader ExecuteReader(string query, IDbDataParameter[] parameters)
        {
            return ExecuteReader(query, parameters, CommandBehavior.Default);
        }

        public IDataReader ExecuteReader(string query, CommandBehavior behavior)
        {
            return ExecuteReader(query, null, behavior);
        }

        public IDataReader ExecuteReader(string query, IDbDataParameter[] parameters, CommandBehavior behavior)
        {
            return ExecuteReader(CommandType.Text, query, parameters, behavior);
        }

        public IDataReader ExecuteReader(CommandType commandType, string query, IDbDataParameter[] parameters, CommandBehavior behavior)
        {
            using (IDbCommand command = CreateCommand(commandType, query, parameters))
            {
                // The caller owns the returned reader and must dispose it.
                return command.ExecuteReader(behavior);
            }
        }

        /// <summary>クエリの結果を <paramref name="dataSet"/> の表 <paramref name="tableName"/> に読み込みます。</summary>
        public int ExecuteDataSet(string query, DataSet dataSet, string tableName)
        {
            return ExecuteDataSet(query, null, dataSet, tableName);
        }

        /// <summary>クエリの結果を <paramref name="dataSet"/> の表 <paramref name="tableName"/> に読み込みます。</summary>
        public int ExecuteDataSet(string query, IDbDataParameter[] parameters, DataSet dataSet, string tableName)
        {
            using (IDataReader reader = ExecuteReader(query, parameters, CommandBehavior.Default))
            {
                // A table of that name is reused and added to, otherwise created; the result is
                // the growth, so 3 rows before and 8 after gives 5.
                DataTable table = dataSet.Tables[tableName] ?? dataSet.Tables.Add(tableName);
                int before = table.Rows.Count;
                table.Load(reader);
                return table.Rows.Count - before;
            }
        }

        public object ExecuteScalar(string query)
        {
            return ExecuteScalar(query, null);
        }

        public object ExecuteScalar(string query, IDbDataParameter[] parameters)
        {
            return ExecuteScalar(CommandType.Text, query, parameters);
        }

        public object ExecuteScalar(CommandType commandType, string query, IDbDataParameter[] parameters)
        {
            using (IDbCommand command = CreateCommand(commandType, query, parameters))
            using (IDataReader reader = command.ExecuteReader())
            {
                // No row gives null, while a NULL first column gives DBNull.Value, so callers can
                // tell the two apart.
                if (!reader.Read())
                {
                    return null;
                }
                object value = reader.GetValue(0);
                // PostgreSQL gives COUNT(*) as bigint in a column named "count", while the framework
                // reads counts as int (the SQL Server type); such a count is returned as int.
                if (value is long && string.Equals(reader.GetName(0), "count", StringComparison.OrdinalIgnoreCase)
                    && int.MinValue <= (long)value && (long)value <= int.MaxValue)
                {
                    // Example: a count of 42L comes back as 42; a bigint column with another name,
                    // or a count outside the int range, stays long.
                    return (int)(long)value;
                }
                return value;
            }
        }

        /// <summary>パラメーターの並びを決めたコマンドを用意します。値は <see cref="ExecutePreparedCommand"/> で渡します。</summary>
        public void CreatePreparedCommand(string query, IDbDataParameter[] parameters)
        {
            // Disposes any earlier command and discards its queued and pending values, so an
            // instance holds one prepared command at a time.
            ClearPreparedCommand();
            m_PreparedCommand = CreateCommand(CommandType.Text, query, parameters);
        }

        /// <summary>用意したコマンドをパラメーター値を差し替えて実行します。</summary>
        public int ExecutePreparedCommand(params object[] values)
        {
            if (m_PreparedCommand == null)
            {
                throw new InvalidOperationException("CreatePreparedCommand が呼ばれていません。");
            }
            // The row joins any rows queued by AddPreparedCommand and all run now: two queued rows
            // plus this one give three executions and the sum of their counts. A partly filled
            // pending row is left as it is.
            m_BufferedValues.Add(values);
            return ExecuteBufferingPreparedCommand();
        }

        /// <summary>ためた値の組をすべて実行し、影響を受けた行数の合計を返します。</summary>
        /// <summary>
        /// 用意したコマンドの次のパラメーター値を1つためます。パラメーターの数だけたまると1行分になり、
        /// <see cref="ExecuteBufferingPreparedCommand"/> でまとめて実行されます。
        /// </summary>
        public void AddPreparedCommand(object value)
        {
            if (m_PreparedCommand == null)
            {
                throw new InvalidOperationException("CreatePreparedCommand が呼ばれていません。");
            }
            m_PendingValues.Add(value);
            // Example with three parameters: a, b and c form the row [a, b, c], and a fourth value
            // starts the next row.
            if (m_PendingValues.Count == m_PreparedCommand.Parameters.Count)
            {
                m_BufferedValues.Add(m_PendingValues.ToArray());
                m_PendingValues.Clear();
            }
        }

        public int ExecuteBufferingPreparedCommand()
        {
            int count = 0;
            // Unlike the queuing methods, this does not throw without a prepared command; it
            // empties the queue and returns 0.
            if (m_PreparedCommand == null)
            {
                m_BufferedValues.Clear();
                return count;
            }
            foreach (object[] values in m_BufferedValues)
            {
                for (int i = 0; i < m_PreparedCommand.Parameters.Count; i++)
                {
                    var parameter = (IDataParameter)m_PreparedCommand.Parameters[i];
                    // Each parameter takes the value at its position; a null row, a missing
                    // position or a null converted value becomes DBNull.Value, and values beyond
                    // the parameter count are ignored.
                    parameter.Value = (values != null && i < values.Length)
                        ? (ToParameterValue(parameter.DbType, DatabaseFactory.ToPrimitiveValue(values[i])) ?? DBNull.Value) : DBNull.Value;
                }
                count += m_PreparedCommand.ExecuteNonQuery();
            }
            m_BufferedValues.Clear();
            return count;
        }

        /// <summary>
        /// 真偽値を数値の列に渡すときは 0 / 1 にします（SQL Server は暗黙に変換しますが、PostgreSQL は変換しません）。
        /// </summary>
        private static object ToParameterValue(DbType dbType, object value)
        {
            // Example: true for an Int32 parameter becomes 1 and false for Int64 becomes 0L; a
            // bool for any other DbType, and any non-bool value, passes through unchanged.
            if (value is bool flag)
            {
                switch (dbType)
                {
                    case DbType.Int16: return (short)(flag ? 1 : 0);
                    case DbType.Int32: return flag ? 1 : 0;
                    case DbType.Int64: return flag ? 1L : 0L;
                    case DbType.Byte: return (byte)(flag ? 1 : 0);
                }
            }
            return value;
        }

        public void ClearPreparedCommand()
        {
            m_BufferedValues.Clear();
            m_PendingValues.Clear();
            if (m_PreparedCommand != null)
            {
                m_PreparedCommand.Dispose();
                m_PreparedCommand = null;
            }
        }

        /// <summary>
        /// 接続先データベースサーバーの版を "majorversion"・"minorversion"・"version" の項目で返します。
        /// </summary>
        /// <summary>処理を実行し、制約違反のデータベース例外をフレームワークの制約例外にして投げ直します。</summary>
        public static int ExecuteHelperCore(Func<int> execute)
        {
            // The exception filter decides before catching, so database exceptions it rejects and
            // all other exceptions propagate unchanged.
            try
            {
                return execute();
            }
            catch (System.Data.Common.DbException ex) when (DatabaseFactory.IsConstraintException(ex))
            {
                throw DatabaseFactory.CreateConstraintException(ex);
            }
        }

        public static IDictionary<string, object> GetVersion()
        {
            var database = new Database();
            string version;
            switch (DatabaseFactory.ServerType)
            {
                case DatabaseServerType.SqlServer:
                    version = Convert.ToString(database.ExecuteScalar("SELECT SERVERPROPERTY('ProductVersion')"));
                    break;
                case DatabaseServerType.SQLite:
                    version = Convert.ToString(database.ExecuteScalar("SELECT sqlite_version()"));
                    break;
                // Any server type other than SQL Server and SQLite is sent the PostgreSQL SHOW
                // statement.
                default:
                    version = Convert.ToString(database.ExecuteScalar("SHOW server_version"));
                    break;
            }
            var dictionary = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // Splits on dots and spaces: 16.0.1000.6 gives major 16 and minor 0, and 3.45.1 gives
            // 3 and 45; a missing or non-numeric part leaves 0, the raw text stays under version,
            // and keys ignore case.
            string[] parts = (version ?? string.Empty).Split('.', ' ');
            int major, minor;
            int.TryParse(parts.Length > 0 ? parts[0] : "0", out major);
            int.TryParse(parts.Length > 1 ? parts[1] : "0", out minor);
            dictionary["majorversion"] = major;
            dictionary["minorversion"] = minor;
            dictionary["version"] = version;
            return dictionary;
        }
    }
}
