// STAND-IN: the ADO.NET client libraries of the TORMETO SaaS database service (SaasClient and
// SaasClient2) and its service-user selector. The SaaS service cannot be reached from this
// machine. These classes let the framework's SaaS code paths compile; every attempt to open a
// connection or run a command refuses with an exception, and no service session is ever selected. Parameters,
// connection strings and data adapters only hold their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace TORMETO.Services.StandIn
{
    /// <summary>SaaS サービスに届かないことを表すメッセージ。</summary>
    internal static class SaasUnavailable
    {
        public const string Message = "SaaS データベースサービスはこの環境では利用できません。";
    }

    /// <summary>SaaS の接続の stand-in。開こうとすると拒否します。</summary>
    public abstract class StandInConnection : DbConnection
    {
        protected StandInConnection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        protected abstract Exception CreateRefusal();

        public override string ConnectionString { get; set; }
        public override string Database { get { return string.Empty; } }
        public override string DataSource { get { return string.Empty; } }
        public override string ServerVersion { get { return string.Empty; } }
        public override ConnectionState State { get { return ConnectionState.Closed; } }
        public override void ChangeDatabase(string databaseName) { throw CreateRefusal(); }
        public override void Close() { }
        public override void Open() { throw CreateRefusal(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw CreateRefusal(); }
        protected override DbCommand CreateDbCommand() { throw CreateRefusal(); }
    }

    /// <summary>SaaS のコマンドの stand-in。実行しようとすると拒否します。</summary>
    public abstract class StandInCommand : DbCommand
    {
        private readonly StandInParameterCollection m_Parameters = new StandInParameterCollection();

        protected abstract Exception CreateRefusal();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return m_Parameters; } }
        protected override DbTransaction DbTransaction { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override void Cancel() { }
        protected override DbParameter CreateDbParameter() { throw CreateRefusal(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { throw CreateRefusal(); }
        public override int ExecuteNonQuery() { throw CreateRefusal(); }
        public override object ExecuteScalar() { throw CreateRefusal(); }
        public override void Prepare() { }
    }

    /// <summary>SaaS のパラメーターの stand-in。値を持つだけです。</summary>
    public abstract class StandInParameter : DbParameter
    {
        protected StandInParameter(string parameterName, DbType dbType, object value)
        {
            this.ParameterName = parameterName;
            this.DbType = dbType;
            this.Value = value;
            this.Direction = ParameterDirection.Input;
        }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { this.DbType = DbType.String; }
    }

    /// <summary>SaaS のパラメーターの並び。</summary>
    public sealed class StandInParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> m_Items = new List<DbParameter>();
        private readonly object m_SyncRoot = new object();

        public override int Count { get { return m_Items.Count; } }
        public override object SyncRoot { get { return m_SyncRoot; } }
        public override int Add(object value) { m_Items.Add((DbParameter)value); return m_Items.Count - 1; }
        public override void AddRange(Array values) { foreach (object value in values) Add(value); }
        public override void Clear() { m_Items.Clear(); }
        public override bool Contains(object value) { return m_Items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)m_Items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return m_Items.GetEnumerator(); }
        public override int IndexOf(object value) { return m_Items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return m_Items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { m_Items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { m_Items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { m_Items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return m_Items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return m_Items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { m_Items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { m_Items[IndexOf(parameterName)] = value; }
    }
}

namespace TORMETO.BaseFramework.SaasClient
{
    using TORMETO.Services.StandIn;

    public class SaasException : DbException
    {
        public SaasException(string message) : base(message) { }

        /// <summary>サーバーのエラーコード。</summary>
        public string Code { get; set; }

        /// <summary>セッションが使えなくなったとき true。</summary>
        public bool IsSessionNotAvailable { get; set; }

        /// <summary>接続先のアプリケーションが既に終わっていたとき true。</summary>
        public bool IsApplicationExited { get; set; }
    }

    public class SaasConnection : StandInConnection
    {
        public SaasConnection(string connectionString) : base(connectionString) { }

        protected override Exception CreateRefusal()
        {
            return new SaasException(SaasUnavailable.Message) { IsSessionNotAvailable = true };
        }

        public static void ClearAllPools() { }

        public void ClearPool() { }

        public static void SetUnavailable() { }
    }

    public class SaasCommand : StandInCommand
    {
        protected override Exception CreateRefusal()
        {
            return new SaasException(SaasUnavailable.Message) { IsSessionNotAvailable = true };
        }

        /// <summary>まとめて送る更新を実行します（stand-in では拒否）。</summary>
        public int ExecuteBufferingNonQuery()
        {
            throw CreateRefusal();
        }
    }

    public class SaasParameter : StandInParameter
    {
        public SaasParameter(string parameterName, object value) : base(parameterName, DbType.Object, value) { }
        public SaasParameter(string parameterName, DbType dbType) : base(parameterName, dbType, null) { }
        public SaasParameter(string parameterName, DbType dbType, int size) : base(parameterName, dbType, null) { this.Size = size; }
        public SaasParameter(string parameterName, DbType dbType, object value) : base(parameterName, dbType, value) { }
        public SaasParameter(string parameterName, DbType dbType, int size, object value) : base(parameterName, dbType, value) { this.Size = size; }
        public SaasParameter(string parameterName, DbType dbType, int size, string sourceColumn, ParameterDirection direction,
            bool isNullable, byte precision, byte scale, DataRowVersion sourceVersion, object value)
            : base(parameterName, dbType, value)
        {
            this.Size = size; this.SourceColumn = sourceColumn; this.Direction = direction;
            // StandInParameter does not override Precision or Scale, so these two assignments
            // reach DbParameter's own properties, which always read 0 and ignore what is set. The
            // precision and scale passed to this constructor are therefore dropped in this stub,
            // whereas a parameter class that overrides those properties would keep them.
            this.IsNullable = isNullable; this.Precision = precision; this.Scale = scale; this.SourceVersion = sourceVersion;
        }
    }

    public class SaasDataAdapter : DbDataAdapter
    {
        public SaasDataAdapter(SaasCommand command) { this.SelectCommand = command; }

        public SaasDataAdapter(string commandText, string connectionString)
        {
            this.SelectCommand = new SaasCommand { CommandText = commandText, Connection = new SaasConnection(connectionString) };
        }
    }

    public class SaasConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Url { get { return Get("Url"); } set { this["Url"] = value; } }
        public string Host { get { return Get("Host"); } set { this["Host"] = value; } }
        public string CustomerIdentity { get { return Get("CustomerIdentity"); } set { this["CustomerIdentity"] = value; } }
        public string Database { get { return Get("Database"); } set { this["Database"] = value; } }
        public string CertToken { get { return Get("CertToken"); } set { this["CertToken"] = value; } }
        public string CertInnerAddress { get { return Get("CertInnerAddress"); } set { this["CertInnerAddress"] = value; } }
        public int CommandTimeout { get { int v; int.TryParse(Get("CommandTimeout"), out v); return v; } set { this["CommandTimeout"] = value; } }

        private string Get(string key)
        {
            object value;
            return TryGetValue(key, out value) ? Convert.ToString(value) : null;
        }
    }
}

namespace TORMETO.SaasClient2
{
    using TORMETO.BaseFramework.DB;
    using TORMETO.Services.StandIn;

    public class Saas2Exception : DbException
    {
        public Saas2Exception(string message, string errorCode) : base(message) { this.ErrorCode = errorCode; }

        /// <summary>サーバーのエラーコード（通信エラーは "1"）。</summary>
        public new string ErrorCode { get; private set; }

        /// <summary>サーバーの応答ヘッダー。stand-in では null。</summary>
        public IDictionary<string, string> ResponseHeaders { get; set; }
    }

    public class Saas2Connection : StandInConnection
    {
        public Saas2Connection(string connectionString) : base(connectionString) { }

        protected override Exception CreateRefusal()
        {
            return new Saas2Exception(SaasUnavailable.Message, "1");
        }

        /// <summary>旧形式のデータベースに接続しているとき true。</summary>
        public bool IsLegacyDatabase { get { return false; } }

        public DbTransaction BeginTransaction(TimeSpan timeout, IsolationLevel isolationLevel)
        {
            throw CreateRefusal();
        }

        /// <summary>サーバーに問い合わせずに接続先のデータ領域だけを変えます（stand-in では拒否）。</summary>
        public void ChangeDatabaseDirect(string databaseName)
        {
            throw CreateRefusal();
        }
    }

    public class Saas2Command : StandInCommand
    {
        protected override Exception CreateRefusal()
        {
            return new Saas2Exception(SaasUnavailable.Message, "1");
        }
    }

    public class Saas2Parameter : StandInParameter
    {
        public Saas2Parameter(string parameterName, object value) : base(parameterName, DbType.Object, value) { }
        public Saas2Parameter(string parameterName, DbType dbType) : base(parameterName, dbType, null) { }
        public Saas2Parameter(string parameterName, DbType dbType, object value) : base(parameterName, dbType, value) { }
        public Saas2Parameter(string parameterName, DbType dbType, ParameterDirection direction, bool isNullable, byte precision, byte scale,
            string sourceColumn, DataRowVersion sourceVersion, object value)
            : base(parameterName, dbType, value)
        {
            // Precision and Scale are not overridden here either, so the values set on
            // DbParameter's own properties are ignored and read back as 0. The precision and scale
            // given to this constructor are not kept in this stub, whereas a parameter class that
            // overrides those properties would keep them.
            this.Direction = direction; this.IsNullable = isNullable; this.Precision = precision; this.Scale = scale;
            this.SourceColumn = sourceColumn; this.SourceVersion = sourceVersion;
        }

        /// <summary>DbType に対応する PostgreSQL の型名。</summary>
        public static string DbTypeToPostgreSqlType(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.Int16: return "smallint";
                case DbType.Int32: return "integer";
                case DbType.Int64: return "bigint";
                case DbType.Boolean: return "boolean";
                case DbType.Decimal: case DbType.Currency: case DbType.VarNumeric: return "numeric";
                case DbType.Double: return "double precision";
                case DbType.Single: return "real";
                case DbType.Date: return "date";
                case DbType.DateTime: case DbType.DateTime2: return "timestamp";
                case DbType.Time: return "time";
                case DbType.Binary: return "bytea";
                case DbType.Guid: return "uuid";
                case DbType.StringFixedLength: case DbType.AnsiStringFixedLength: return "char";
                default: return "varchar";
            }
        }
    }

    public class Saas2DataAdapter : DbDataAdapter
    {
        public Saas2DataAdapter(Saas2Command command) { this.SelectCommand = command; }

        public Saas2DataAdapter(string commandText, string connectionString)
        {
            this.SelectCommand = new Saas2Command { CommandText = commandText, Connection = new Saas2Connection(connectionString) };
        }
    }

    public class Saas2ConnectionStringBuilder : TORMETO.BaseFramework.SaasClient.SaasConnectionStringBuilder
    {
    }

    /// <summary>SaaS2 の一括書き込みの stand-in。何もできません。</summary>
    public sealed class Saas2BulkCopy : IDbBulkCopy
    {
        public Saas2BulkCopy(Saas2Connection connection) { }
        public bool CanBulkSelect { get { return false; } }
        public bool CanBulkInsert { get { return false; } }

        public System.Threading.Tasks.Task<IDataReader> BulkSelectAsync(string tableName, string[] columns, System.Threading.CancellationToken cancellationToken)
        {
            throw new Saas2Exception(SaasUnavailable.Message, "1");
        }

        public System.Threading.Tasks.Task<int> BulkInsertAsync(string tableName, IDataReader reader, System.Threading.CancellationToken cancellationToken)
        {
            throw new Saas2Exception(SaasUnavailable.Message, "1");
        }

        public void Dispose() { }
    }

    /// <summary>SaaS2 の接続維持。保持している接続はありません。</summary>
    public sealed class Saas2ConnectionKeepAlive
    {
        public static readonly Saas2ConnectionKeepAlive Instance = new Saas2ConnectionKeepAlive();

        public void ClearAllConnections() { }
    }
}

namespace TORMETO.Services
{
    /// <summary>SaaS のサービス利用者の選択の stand-in。選ばれたセッションはなく、求めると拒否します。</summary>
    public sealed class ServiceUserSelector
    {
        public static readonly ServiceUserSelector Instance = new ServiceUserSelector();

        /// <summary>選ばれたサービス利用者のセッション。この環境では選べないので常に null。</summary>
        public ServiceUserSession SelectedSession
        {
            get { return null; }
        }
    }

    /// <summary>SaaS のサービス利用者のセッション。</summary>
    public sealed partial class ServiceUserSession
    {
        public string AppServiceUrl { get; set; }
        public int Sequence { get; set; }
        public string ServiceUserId { get; set; }
    }
}
