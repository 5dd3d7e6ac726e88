/*
 * Runs SQL built from command objects against an IDatabase and maps the results. A command holds
 * its SQL text in a StringBuilder together with the parameter list it needs. Helper methods append
 * INSERT, UPDATE, DELETE and SELECT fragments whose placeholders are '@' plus the column name,
 * which matches the names the AddParameter methods give. DatabaseGateway validates a command and
 * passes its text and parameters to the database. For reader commands it hands each row to the
 * command's CreateFromReader delegate through a DatabaseGatewayRecordReader, which reads columns
 * by a moving position. Prepared commands run once per record, with GetValues supplying each
 * record's values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TORMETO.BaseFramework.DB
{
    public class DatabaseGateway
    {
        public IDatabase Database { get; private set; }

        /// <summary>
        /// Without an argument, the gateway works on a new Database instance.
        /// </summary>
        public DatabaseGateway()
            : this(new Database())
        {
        }

        public DatabaseGateway(IDatabase database)
        {
            Database = database;
        }

        public int ExecuteCommand(DatabaseGatewayCommand command)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            // An empty query is rejected before any database call. Parameters cannot be null here,
            // because the constructor creates the list and its setter is private.
            if (command.Query.Length == 0)
                throw new InvalidOperationException();

            return Database.ExecuteCommand(command.Query.ToString(), command.Parameters.ToArray());
        }

        public List<T> ExecuteReader<T>(DatabaseGatewayReaderCommand<T> command)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            if (command.Query.Length == 0)
                throw new InvalidOperationException();

            var list = new List<T>();
            // The reader is disposed when the loop ends or throws, so CreateFromReader must not
            // keep the record reader beyond its call. Behavior is CommandBehavior.Default unless
            // set.
            using (var reader = Database.ExecuteReader(command.Query.ToString(), command.Parameters.ToArray(), command.Behavior))
            {
                var gtw = new DatabaseGatewayRecordReader(reader);
                while (reader.Read())
                {
                    // The column position returns to 0 for every row, so CreateFromReader must
                    // read columns in SELECT order. For SELECT A, B FROM T, ReadNextInt reads A at
                    // position 0 and the next read gets B at position 1.
                    gtw.ResetCursor();
                    list.Add(command.CreateFromReader(gtw));
                }
            }

            return list;
        }

		public T ExecuteScalar<T>(DatabaseGatewayScalarCommand<T> command)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            if (command.Query.Length == 0)
                throw new InvalidOperationException();

            Object value = Database.ExecuteScalar(command.Query.ToString(), command.Parameters.ToArray());
            // No result (null) and a SQL NULL (DBNull) both yield DefaultValue, which is
            // default(T) unless it was set.
            if (value == null || value == System.DBNull.Value)
                return command.DefaultValue;

            // This is a cast from object, so for a value type T the boxed result must be exactly
            // T: an Int32 result read through ExecuteScalar<long> throws InvalidCastException.
            return (T)value;
        }

        public int ExecutePreparedCommand<T>(DatabaseGatewayPreparedCommand<T> command)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            if (command.Query.Length == 0)
                throw new InvalidOperationException();
            // At least one record and a GetValues delegate are required before anything is
            // prepared.
            if (command.Records == null || !command.Records.Any())
                throw new InvalidOperationException();
            if (command.GetValues == null)
                throw new InvalidOperationException();

            // The statement is prepared once with the command's parameters. It is then executed
            // for each record with the object array that GetValues returns for that record.
            this.Database.CreatePreparedCommand(command.Query.ToString(), command.Parameters.ToArray());
            var count = 0;
            try
            {
                foreach (var record in command.Records)
                {
                    count += this.Database.ExecutePreparedCommand(command.GetValues(record));
                }
                // The count from ExecuteBufferingPreparedCommand is added after the loop, so the
                // result is the sum of every per-record result plus that final one.
                count += this.Database.ExecuteBufferingPreparedCommand();
            }
            finally
            {
                // Runs even when a record fails, so the prepared statement is cleared before the
                // exception leaves. The count gathered up to that point is not returned.
                this.Database.ClearPreparedCommand();
            }

            return count;
        }
    }

    public class DatabaseGatewayCommand
    {   
        /// <summary>
        /// IDbDataParameter オブジェクトの Size プロパティ値を、
        /// パラメータに代入する値の長さから自動的に決定するための定数。
        /// </summary>
        /// <remarks>
        /// <para>
        /// この定数は DB Gateway コンポーネント パターンで使用されています。
        /// 他の一般的なプログラムでは使用していません。
        /// </para>
        /// </remarks>
        public const Int32 StringLengthMax = -1;

        [ToStringParameter()]
        public StringBuilder Query { get; private set; }

        public List<IDbDataParameter> Parameters { get; private set; }

        public DatabaseGatewayCommand()
        {
            Query = new StringBuilder();
            Parameters = new List<IDbDataParameter>();
        }

        /// <summary>
        /// Text is appended as it is. The spaces between fragments come from the trailing spaces
        /// that the Append*Query helpers add.
        /// </summary>
        public void AppendQuery(string text)
        {
            this.Query.Append(text);
        }

        /// <summary>
        /// The builder's text and its parameters are taken together, so every placeholder in the
        /// appended text has a matching entry in Parameters.
        /// </summary>
        public void AppendQuery(WhereQueryBuilder builder)
        {
            if (builder == null)
                throw new ArgumentNullException("builder");

            this.Query.Append(builder.ToString());
            this.Parameters.AddRange(builder.Parameters);
        }

        public void AppendInsertQuery(string table, params string[] columns)
        {
            if(string.IsNullOrEmpty(table))
                throw new ArgumentException("テーブル名を指定してください。");
            if (columns == null)
                throw new ArgumentNullException("columns");
            if(!columns.Any())
                throw new ArgumentException("カラム名を指定してください。");
            // For table T and columns A, B this writes "INSERT INTO T (A, B) VALUES (@A, @B) ".
            // Each column name becomes its own placeholder, so each column needs a parameter added
            // under that name, e.g. AddParameter("A", ...).
            this.AppendQuery("INSERT INTO " + table + " ");
            this.AppendQuery("(" + string.Join(", ", columns.Select(col => col)) + ") ");
            this.AppendQuery("VALUES (" + string.Join(", ", columns.Select(col => "@" + col)) + ") ");
        }

        public void AppendUpdateQuery(string table, params string[] columns)
        {
            if (string.IsNullOrEmpty(table))
                throw new ArgumentException("テーブル名を指定してください。");
            if (columns == null)
                throw new ArgumentNullException("columns");
            if (!columns.Any())
                throw new ArgumentException("カラム名を指定してください。");
            this.AppendQuery("UPDATE " + table + " ");
            // For T with A, B this writes "UPDATE T SET A = @A, B = @B ". Any WHERE clause and its
            // parameters must be appended afterwards.
            this.AppendQuery("SET " + string.Join(", ", columns.Select(col => col + " = @" + col)) + " ");
        }

        public void AppendDeleteQuery(string table)
        {
            if (string.IsNullOrEmpty(table))
                throw new ArgumentException("テーブル名を指定してください。");
            // Only the DELETE FROM head is written. Without a WHERE appended afterwards, the
            // statement covers every row of the table.
            this.AppendQuery("DELETE FROM " + table + " ");
        }

        public void AppendSelectQuery(string table, params string[] columns)
        {
            if (string.IsNullOrEmpty(table))
                throw new ArgumentException("テーブル名を指定してください。");
            if (columns == null)
                throw new ArgumentNullException("columns");
            if (!columns.Any())
                throw new ArgumentException("カラム名を指定してください。");
            // For T with A, B this writes "SELECT A, B FROM T ".
            this.AppendQuery("SELECT " + string.Join(", ", columns.Select(col => col)) + " FROM " + table + " ");
        }

        public void AppendSelectTopPharaseForSqlServer(
            int count,
            IEnumerable<string> columns,
            string table,
            string tableAlias = null)
        {
            // A count of 0 or less leaves out the TOP fragment. An alias, if given, follows the
            // table as "AS alias ".
            if (count > 0)
                this.Query.Append("SELECT " + DatabaseFactory.GetTopForSqlServer(count) + " " + string.Join(", ", columns) + " FROM " + table + " ");
            else
                this.Query.Append("SELECT " + string.Join(", ", columns) + " FROM " + table + " ");
            if (!string.IsNullOrEmpty(tableAlias))
                this.Query.Append("AS " + tableAlias + " ");
        }

        public void AppendLimitPharaseForPostgreSql(int count)
        {
            // The fragment is added with a leading space, and only for a positive count.
            if (count > 0)
                this.Query.Append(" " + DatabaseFactory.GetTopForPostgeSql(count));
        }

        public void AppendLockHintForSqlServer(bool withLock = true)
        {
            // The hint gets a trailing space so further text can follow directly; with withLock
            // false, nothing is appended.
            if (withLock)
                this.Query.Append(DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate) + " ");
        }

        public void AppendLockHintForPostgreSql(bool withLock = true, params string[] tableNames)
        {
            // The table names go to the provider, and the leading space lets the fragment follow
            // the previous text directly.
            if (withLock)
                this.Query.Append(" " + DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate, tableNames));
        }

        public void AddParameter(string name, long value)
        {
            // Every AddParameter prefixes the name with '@' to match the placeholders the
            // Append*Query helpers write. The DbType is fixed by the overload chosen, so an
            // argument of type int is typed Int32.
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.Int64, value));
        }

        public void AddParameter(string name, int value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.Int32, value));
        }

        public void AddParameter(string name, int size, string value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.String, size, value));
        }

        public void AddParameter(string name, short value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.Int16, value));
        }

        public void AddParameter(string name, DateTime value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.DateTime, value));
        }

        public void AddParameter(string name, int size, byte[] value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.Binary, size, value));
        }

        public void AddDBParameter(string name, int value)
        {
            // The AddDBParameter overloads differ from AddParameter only in passing the value
            // through the matching TableGateway.ToDB* method first.
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.Int32, TableGateway.ToDBInt(value)));
        }

        public void AddDBParameter(string name, int size, string value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.String, size, TableGateway.ToDBString(value)));
        }

        public void AddDBParameter(string name, short value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.Int16, TableGateway.ToDBShort(value)));
        }

        public void AddDBParameter(string name, long value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.Int64, TableGateway.ToDBLong(value)));
        }

        public void AddDBParameter(string name, DateTime value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.DateTime, TableGateway.ToDBDateTime(value)));
        }

        public void AddDBParameter(string name, int size, byte[] value)
        {
            this.Parameters.Add(DatabaseFactory.CreateParameter("@" + name, DbType.Binary, size, TableGateway.ToDBBytes(value)));
        }
    }

    public class DatabaseGatewayReaderCommand<T> : DatabaseGatewayCommand
    {
        public CommandBehavior Behavior { get; set; }

        /// <summary>
        /// Called once per row with the record reader already reset to column 0; its return value
        /// is added to ExecuteReader's list.
        /// </summary>
        public Func<DatabaseGatewayRecordReader, T> CreateFromReader { get; set; }
    }

    /// <summary>
    /// Wraps one IDataReader with a column position. Each ReadNext* method reads the column at that
    /// position and then moves it one column to the right.
    /// </summary>
    public class DatabaseGatewayRecordReader
    {
        private IDataReader Reader { get; set; }
        private int Cursor { get; set; }

        public DatabaseGatewayRecordReader(IDataReader reader)
        {
            this.Reader = reader;
        }

        public void ResetCursor()
        {
            this.Cursor = 0;
        }

        public void ReadNext()
        {
            this.Cursor++;
        }

        public void ReadNext(int count)
        {
            this.Cursor += count;
        }

        /// <summary>
        /// Tests the current column without moving, so it can be followed by a ReadNext* call, or
        /// by ReadNext() to skip the column.
        /// </summary>
        public bool IsDBNull()
        {
            return this.Reader.IsDBNull(this.Cursor);
        }

        public object ReadNextValue()
        {
            return this.Reader.GetValue(this.Cursor++);
        }

        public string ReadNextString()
        {
            return this.Reader.GetString(this.Cursor++);
        }

        public Int32 ReadNextInt()
        {
            return this.Reader.GetInt32(this.Cursor++);
        }

        public Int32 ReadNextShort()
        {
            // The Int16 value is widened to Int32.
            return this.Reader.GetInt16(this.Cursor++);
        }

        public Int64 ReadNextLong()
        {
            return this.Reader.GetInt64(this.Cursor++);
        }

        public DateTime ReadNextDateTime()
        {
            return this.Reader.GetDateTime(this.Cursor++);
        }

        public Byte[] ReadNextBytes()
        {
            // For a NULL column the value is DBNull, and the cast to byte[] throws
            // InvalidCastException; check IsDBNull first or use ReadNextDBBytes.
            return (byte[])this.Reader.GetValue(this.Cursor++);
        }

        public string ReadNextDBString()
        {
            // The DB variants pass the reader and the current position to TableGateway's FromDB*
            // methods, then advance the position in the same way.
            return TableGateway.FromDBString(this.Reader, this.Cursor++);
        }

        public Int32 ReadNextDBInt()
        {
            return TableGateway.FromDBInt(this.Reader, this.Cursor++);
        }

        public Int32 ReadNextDBShort()
        {
            return TableGateway.FromDBShort(this.Reader, this.Cursor++);
        }

        public Int64 ReadNextDBLong()
        {
            return TableGateway.FromDBLong(this.Reader, this.Cursor++);
        }

        public DateTime ReadNextDBDateTime()
        {
            return TableGateway.FromDBDateTime(this.Reader, this.Cursor++);
        }

        public Byte[] ReadNextDBBytes()
        {
            return TableGateway.FromDBBytes(this.Reader, this.Cursor++);
        }
    }

    public class DatabaseGatewayScalarCommand<T> : DatabaseGatewayCommand
    {
        /// <summary>
        /// Returned by ExecuteScalar when the result is null or DBNull.
        /// </summary>
        public T DefaultValue { get; set; }
    }

    public class DatabaseGatewayPreparedCommand<T> : DatabaseGatewayCommand
    {
        public List<T> Records { get; set; }

        /// <summary>
        /// Maps one record to the values for one execution of the prepared statement.
        /// </summary>
        public Func<T, object[]> GetValues { get; set; }

        public void AddPreparedParameterInt(string name)
        {
            // Prepared parameters have a name and type but no value; the values arrive through
            // GetValues on each execution.
            this.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@" + name, DbType.Int32));
        }

        public void AddPreparedParameterShort(string name)
        {
            this.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@" + name, DbType.Int16));
        }

        public void AddPreparedParameterLong(string name)
        {
            this.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@" + name, DbType.Int64));
        }

        public void AddPreparedParameterString(string name, int size)
        {
            // The size is passed to the provider unchanged for string and binary parameters.
            this.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@" + name, DbType.String, size));
        }

        public void AddPreparedParameterDateTime(string name)
        {
            this.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@" + name, DbType.DateTime));
        }

        public void AddPreparedParameterByteArray(string name, int size)
        {
            this.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@" + name, DbType.Binary, size));
        }
    }
}
