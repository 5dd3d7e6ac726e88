/*
 * Opens and manages a single database connection per session object for the application's business
 * data, with an optional transaction and switching between system and data area databases (schemas
 * on PostgreSQL). SetEnvironment fills server, credentials and application identity from
 * configuration, and Open then builds a connection string from them. Logon details come from the
 * CallerId string: a sessionful caller (LogOnId key) is looked up in Common_App_LogOnInfo, while a
 * sessionless caller is authenticated against Common_Global_SystemUser. Outside a web environment
 * the results go into static caches shared by every instance. Database failures pass through
 * ThrowNotAvailableException, which outside the web raises a process-wide Unavailable flag, after
 * which Close, Commit, Rollback and ChangeDatabase skip the real driver calls.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Diagnostics;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Utility.Extensions;
using TORMETO.Services;
using System.Diagnostics.CodeAnalysis;
using System.Linq;


namespace TORMETO.BaseFramework
{
	/// <summary>
	/// PCAの業務データ（データベースに格納されているデータ）に
	/// アクセスするため、データベースに接続するクラスです。
	/// </summary>
	/// <remarks>
	/// PCAの業務データ（データベースに格納されているデータ）にアクセスするためにはデータベースへの接続
	/// が必要であり、そのために使用するクラスです。
	/// データベース管理者からデータベースのインスタンス名またはアドレスとPCAにアクセスするための必要な情報（ユーザーIDやパスワード）を
	/// 入手し、アクセスしてください。
	/// </remarks>
	[DebuggerStepThrough]
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode),
	SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
	public class DatabaseSession
	{
		#region クラス定数

		// データベース名の書式定数定義。
		private const string SystemDatabaseName = "{0}C{1:D3}SYS";
		/// <summary>
		/// Data area name layout: series, "C" plus a customer number of at least three digits, up
		/// to six unit letters, then a four-digit sequence; series "S", customer 1, letters "SALES"
		/// and sequence 3 give "SC001SALES0003".
		/// </summary>
		private const string DataDatabaseName = "{0}C{1:D3}{2}{3:D4}";
		/// <summary>
		/// Upper bound on how many leading characters of the unit id go into a data area name;
		/// characters after the first digit are dropped as well.
		/// </summary>
		private const int AreaIdentityLength = 6;

		/// <summary>
		/// Process-wide singleton read by CustomerIdentity, Open and SetEnvironment; it supplies
		/// the customer number and, when valid, the app server URL and certificate token used as
		/// credentials.
		/// </summary>
		private static SaaSSessionState s_SaaSState = SaaSSessionState.Instance;
		/// <summary>
		/// Process-wide singleton holding the debug tenant number and every monitoring and logging
		/// flag exposed by the static properties below.
		/// </summary>
		private static DebugSessionState s_DebugState = DebugSessionState.Instance;
		/// <summary>
		/// Sessionful logon snapshots keyed by the logon GUID; every access takes a lock on this
		/// object.
		/// </summary>
		private static LogOnSessionCache<Guid> s_SessionfullCaches = new LogOnSessionCache<Guid>();
		/// <summary>
		/// Sessionless logon snapshots keyed by the whole CallerId string, so two strings that
		/// differ only in key order are cached separately.
		/// </summary>
		private static LogOnSessionCache<string> s_SessionlessCaches = new LogOnSessionCache<string>();
		/// <summary>
		/// Collation per database name; an entry is added only after a successful server query and
		/// is never removed in this class.
		/// </summary>
		private static Dictionary<string, DatabaseCollationType> s_CollationDictionary
			= new Dictionary<string, DatabaseCollationType>();

		#endregion クラス定数


		#region プライベート列挙型ディクショナリ定義

		/// <summary>
		/// Database opened when a caller asks for the master database, chosen per server type by
		/// MasterDatabaseName.
		/// </summary>
		private static class MasterDatabase
		{
			public const string SQLServer = "master";
			public const string PostgreSQL = "template1";
			public const string SaaS = "public";
			public const string Sqlite = "null";
		}

		internal static class ApplicationDatabase
		{
			/// <summary>
			/// The single physical PostgreSQL database that Open and ChangeDatabase connect to for
			/// every area other than template1; areas are then selected as schemas inside it.
			/// </summary>
			public static readonly string PostgreSQL = ApplicationConfigReader.ApplicationDatabaseName("pcadb");
		}

		#endregion プライベート列挙型ディクショナリ定義


		#region アプリケーション構成情報


		/// <summary>
		/// ユーザーに依存しない作業用アプリケーション共有構成情報
		/// </summary>
		internal virtual string AppSeriesSystemName
		{
			// Prefix of system area names built by SystemAreaName and MakeSystemAreaName.
			get { return m_AppState.GetSeriesSystem("P10V01"); }
		}

		/// <summary>
		/// ユーザーと連動する作業用アプリケーション共有構成情報
		/// </summary>
		internal virtual string AppSeriesName
		{
			// Prefix of data area names built by MakeDataAreaName.
			get { return m_AppState.GetSeries("P20V01"); }
		}

		/// <summary>
		/// 会社情報の識別IDや所属情報が作られる前のアプリケーション識別ID
		/// </summary>
		internal virtual string LegacyAppSeriesName
		{
			// Prefix of the names built by MakeLegacyDataAreaName.
			get { return m_AppState.GetSeries("P10V01"); }
		}

		#endregion アプリケーション構成情報


		#region プロパティ

		/// <summary>
		/// データベースにアクセスする際に使用するSQLサーバーの名前を取得または設定します。
		/// </summary>
		public virtual string ServerName
		{
			get { return m_AppState.ServerName; }
			// Null is stored as an empty string, so Open's IsNullOrEmpty check reports a missing
			// server instead of failing later.
			set { m_AppState.ServerName = value ?? string.Empty; }
		}

		/// <summary>
		/// データベースにアクセスする際に認証方法を取得または設定します。
		/// </summary>
		public DatabaseCertifyType CertifyType
		{
			get { return m_AppState.CertifyType; }
			set { m_AppState.CertifyType = value; }
		}

		/// <summary>
		/// PCAのアプリケーションを識別するIDを取得します。
		/// </summary>
		public string AppId
		{
			get { return m_AppState.AppId; }
			// Written by the logon lookups and by SetEnvironment when the configuration supplies
			// an id; the value lives in the shared app state that CopyTo duplicates.
			protected set {	m_AppState.SetAppId(value); }
		}

		/// <summary>
		/// PCAのアプリケーション間で共有している構成情報の区分を識別するIDを取得します。
		/// </summary>
		public string UnitId
		{
			get { return m_AppState.UnitId; }
			// Assigned by LoadCallerUnitId and the sessionful logon lookup; MakeDataAreaName reads
			// it to build the unit letters.
			protected internal set { m_AppState.SetUnitId(value); }
		}
		/// <summary>
		/// Empties the unit id so that the next MakeDataAreaName call triggers LoadCallerUnitId and
		/// queries it again.
		/// </summary>
		internal void UnsafeClearUnitId()
		{
			m_AppState.ClearUnitId();
		}

		/// <summary>
		/// PCAのアプリケーションのエイリアス名を取得します。
		/// </summary>
		public virtual string AppAlias
		{
			get { return m_AppState.AppAlias; }
			protected internal set { m_AppState.SetAppAlias(value); }
		}

		/// <summary>
		/// PCAのアプリケーションのエディション名を取得します。
		/// </summary>
		public virtual string Edition
		{
			get { return m_AppState.Edition; }
		}

		/// <summary>
		/// データベースにアクセスする際のユーザーIDを取得または セットします。
		/// </summary>
		public string UserId
		{
			get { return m_AppState.UserId; }
			set { m_AppState.UserId = value ?? string.Empty; }
		}

		/// <summary>
		/// データベースにアクセスする際のパスワードを取得または セットします。
		/// </summary>
		public string Password
		{
			get { return m_AppState.Password; }
			set { m_AppState.Password = value ?? string.Empty; }
		}

		/// <summary>
		/// データベースやデータベース・サーバへコマンドを
		/// 実行する際のタイムアウト時間（秒単位）を取得または設定します。
		/// </summary>
		protected internal int CommandTimeout
		{
			get { return m_AppState.CommandTimeout; }
			// Applied to every command this class creates and passed into the connection string
			// built by Open.
			set { m_AppState.SetCommandTimeout(value); }
		}

		/// <summary>
		/// データベースやデータベース・サーバへ接続する際のタイムアウト時間（秒単位）
		/// を取得または設定します。
		/// </summary>
		protected internal int ConnectionTimeout
		{
			get { return m_AppState.ConnectionTimeout; }
			// Read only when Open builds the connection string, so a change takes effect on the
			// next Open.
			set { m_AppState.SetConnectionTimeout(value); }
		}

		/// <summary>
		/// このデータベース・セッション・クラスを、Webサービスに対応した環境で使うか取得します。
		/// </summary>
		public bool WebServiceEnvironment
		{
			get { return m_AppState.WebServiceEnvironment; }
			// Set by SetEnvironment from the value DatabaseFactory holds after its own assignment.
			protected set { m_AppState.WebServiceEnvironment = value; }
		}

		/// <summary>
		/// 呼び出し元として方法を取得または設定します。
		/// </summary>
		/// <remarks>
		/// 起動(ログオン)したときの接続対象のデータベース名の情報を含む呼び出し元情報を設定した場合は、
		/// ログオンの内容は無視されます。
		/// 省略したときは、ログオン管理マスタの情報が適用されます。
		/// なお、PCAのサーバーに接続している場合は、呼び出し元情報の設定を行わないと
		/// PCAのサーバーから処理内容に対する結果を参照できません。
		/// </remarks>
		/// <example>
		/// セッションレス接続の場合。
		/// AdhocUserId=PCE0000003,AdhocDataArea=CompanyC001_2010,ComputerName=PCAC01,AppAlias=PCA商魂
		/// セッションフル接続の場合。
		/// LogOnId=84f9d2a3-674e-4bd8-bc51-221f8849e087,ComputerName=PCAC01,AppAlias=PCA商魂
		/// </example>
		public string CallerId
		{
			// Parsed again on every call to CurrentAreaName, IsSessionfull and
			// GetBackupLogOnUserId, so a change is seen immediately; null becomes an empty string.
			get { return m_CallerId; }
			set { m_CallerId = value ?? string.Empty; }
		}

	
		/// <summary>
		/// データベースに接続したコンピュータ名を取得します。
		/// </summary>
		public string ComputerName
		{
			get { return m_ComputerName; }
			// Filled from the logon row, the cache or the CallerId ComputerName key; null is
			// stored as empty.
			protected internal set { m_ComputerName = value ?? string.Empty; }
		}

		/// <summary>
		/// データベースへ現在接続しているログオン・ユーザーのIDを取得します。
		/// </summary>
		/// <remarks>
		/// これはログオン情報から取得されたログオン・ユーザーのIDです。
		/// 呼び出し元情報によるログオンの場合は、アドホック・ログオンのユーザーIDが使われますが
		/// この No2 系列には呼び出し元情報によるログオンの場合は、ログオン情報から取得した
		/// ユーザー情報が使われます。なお、両方と呼び出し元情報を省略した場合はアプリケーション
		/// の環境設定で指定されたログオン情報が使われます。
		/// 外部データベースを使用する場合は、このプロパティを経由して行ないます。
		/// </remarks>
		public string LogOnUserId
		{
			get { return m_LogOnUserId; }
			// Empty until a logon lookup succeeds; Open then uses "Unknown" in the client label.
			protected set { m_LogOnUserId = value ?? string.Empty; }
		}

		/// <summary>
		/// データベースへ現在接続している会社などのデータ領域に付けられた名前を取得します。
		/// </summary>
		/// <remarks>
		/// これはログオン情報から取得されたデータ領域の名前（会社コード）です。
		/// 呼び出し元情報によるログオンの場合は、アドホック・ログオンのデータ領域の名前が使われますが
		/// この No2 系列には呼び出し元情報によるログオンの場合は、ログオン情報から取得した
		/// データ領域の名前が使われます。なお、両方と呼び出し元情報を省略した場合は
		/// アプリケーションの環境設定で指定されたログオン情報が使われます。
		/// 外部データベースを使用する場合は、このプロパティを経由して行ないます。
		/// </remarks>
		public string LogOnDataArea
		{
			get { return m_LogOnDataArea; }
			// Set either to a verified data area or, for sessionless callers without one, to the
			// system area name.
			protected set { m_LogOnDataArea = value ?? string.Empty; }
		}

		/// <summary>
		/// マスター・データベースのデータベース名を取得します。
		/// </summary>
		public static string MasterDatabaseName
		{
			get {
				// Depends only on the process-wide DatabaseFactory.ServerType; an unlisted type
				// falls through to the SQL Server name.
				switch (DatabaseFactory.ServerType)
				{
				case DatabaseServerType.PostgreSQL:
					return MasterDatabase.PostgreSQL;
				case DatabaseServerType.SaaS:
					return MasterDatabase.SaaS;
				case DatabaseServerType.SQLite:
					return MasterDatabase.Sqlite;
				case DatabaseServerType.SQLServer:
				default:
					return MasterDatabase.SQLServer;
				}
			}
		}
		internal static string LegacyMasterDatabaseName
		{
			get
			{
				// SaaS gets a schema-qualified name here, while every other server type returns
				// the same value as MasterDatabaseName.
				if (DatabaseFactory.ServerType == DatabaseServerType.SaaS)
				{
					return "pcadb.public";
				}
				return MasterDatabaseName;
			}
		}

		/// <summary>
		/// データベースに接続しているデータベースのデータベース名を取得します。
		/// </summary>
		protected internal virtual string ConnectionDatabaseName
		{
			get
			{
				// Null whenever no connection is open, which is why Close and the transaction
				// methods read it before the connection is cleared.
				if (null == m_Connection)
				{
					return null;
				}
				// PostgreSQLの場合、データベースを切り替えることの代わり、スキーマを切り替えます
				if (DatabaseFactory.ServerType == DatabaseServerType.PostgreSQL &&
					m_Connection.Database != MasterDatabase.PostgreSQL)
				{
					// On PostgreSQL the physical database stays the application database, so the
					// logical area is the schema that ChangePostgreSchema last set; a template1
					// connection reports its real name below.
					return m_SchemaName;
				}
				// SQLiteの場合は、特殊処理
				if (DatabaseFactory.ServerType == DatabaseServerType.SQLite)
				{
					// SQLite reports the name recorded by Open instead of the connection's
					// Database property.
					return m_DatabaseName;
				}
				// SQL Server and SaaS report the driver's current database, which ChangeDatabase
				// updates.
				return m_Connection.Database;
			}
		}

		/// <summary>
		/// 以前に開いていたデータベースのデータベース名を取得または設定します。
		/// </summary>
		internal string PrevisousDatabase
		{
			get { return m_PrevisousDatabase; }
			// An empty value means ChangeBackDatabase has nothing to return to.
			set { m_PrevisousDatabase = value ?? string.Empty; }
		}

		/// <summary>
		/// データベースに接続している状態にあるか取得します。
		/// </summary>
		protected internal virtual bool IsInConnection
		{
			get { return (null != m_Connection); }
		}

		/// <summary>
		/// データベースのトランザクション中であるか取得します。
		/// </summary>
		protected internal virtual bool IsInTransaction
		{
			get { return (null != m_Transaction); }
		}

		/// <summary>
		/// 顧客識別番号を "Cnnn" 形式の文字列で取得します。
		/// </summary>
		internal string CustomerNumberString
		{
			// CustomerIdentity 7 gives "C007", and 1234 gives "C1234" because D3 sets only a
			// minimum width; Open passes this into the connection string.
			get { return string.Format("C{0:D3}", CustomerIdentity); }
		}

		/// <summary>
		/// システム領域のデータベース名を取得します。
		/// </summary>
		protected internal virtual string SystemAreaName
		{
			// Recomputed on every read, so a new CustomerIdentity or series at once changes the
			// database that the logon lookups open.
			get { return string.Format(SystemDatabaseName, AppSeriesSystemName, CustomerIdentity); }
		}

		/// <summary>
		/// 指定した顧客識別番号のシステム領域のデータベース名を作成します。
		/// </summary>
		/// <param name="customerIdentity">顧客識別番号（0 以下の場合は現在の顧客識別番号）</param>
		/// <returns>システム領域のデータベース名</returns>
		internal string MakeSystemAreaName(int customerIdentity = 0)
		{
			// Zero or a negative value means the current customer: with CustomerIdentity 5,
			// MakeSystemAreaName() formats "{series}C005SYS".
			if (customerIdentity <= 0)
			{
				customerIdentity = CustomerIdentity;
			}
			return string.Format(SystemDatabaseName, AppSeriesSystemName, customerIdentity);
		}

		/// <summary>
		/// 指定した連番のデータ領域のデータベース名を作成します。
		/// </summary>
		/// <param name="sequentialNumber">データ領域の連番</param>
		/// <returns>データ領域のデータベース名</returns>
		internal string MakeDataAreaName(int sequentialNumber)
		{
			var identifier = new StringBuilder();
			// With no unit id yet, LoadCallerUnitId opens a separate session to find one; the base
			// version throws rather than return with it empty.
			if (string.IsNullOrEmpty(UnitId))
			{
				LoadCallerUnitId();
			}
			string unitName = UnitId;
			string unitSuffix = "Unit";
			// Strips a trailing "Unit" without regard to case: "salesUnit" becomes "sales" before
			// the letters are taken.
			if (unitName.EndsWith(unitSuffix, StringComparison.OrdinalIgnoreCase))
			{
				unitName = unitName.Substring(0, unitName.Length - unitSuffix.Length);
			}
			foreach (char letter in unitName.ToUpper())
			{
				// The length check runs before the append, so at most six characters are kept, and
				// a digit ends the scan early: "Ab1Cd" yields "AB", and "AccountingUnit" yields
				// "ACCOUN".
				if (char.IsDigit(letter) || AreaIdentityLength <= identifier.Length)
				{
					break;
				}
				identifier.Append(letter);
			}
			// Sequence 12 is padded to "0012", so unit "salesUnit", customer 1 and series "S" give
			// "SC001SALES0012".
			return string.Format(DataDatabaseName, AppSeriesName, CustomerIdentity, identifier.ToString(), sequentialNumber);
		}

		/// <summary>
		/// 指定した共有構成識別IDから以前の形式のデータ領域のデータベース名を作成します。
		/// </summary>
		/// <param name="unitId">共有構成識別ID</param>
		/// <returns>データ領域のデータベース名</returns>
		internal string MakeLegacyDataAreaName(string unitId)
		{
			var identifier = new StringBuilder();
			string unitSuffix = "Unit";
			// Same letter derivation as MakeDataAreaName but on the given id, which must not be
			// null because EndsWith is called on it.
			if (unitId.EndsWith(unitSuffix, StringComparison.OrdinalIgnoreCase))
			{
				unitId = unitId.Substring(0, unitId.Length - unitSuffix.Length);
			}
			foreach (char letter in unitId.ToUpper())
			{
				if (char.IsDigit(letter) || AreaIdentityLength <= identifier.Length)
				{
					break;
				}
				identifier.Append(letter);
			}
			// The legacy form always ends in "0000" and uses LegacyAppSeriesName as the prefix.
			return string.Format(DataDatabaseName, LegacyAppSeriesName, CustomerIdentity, identifier.ToString(), 0);
		}

		#endregion プロパティ


		#region データベース構成情報 M

		/// <summary>
		/// ログオン認証情報から得られる3桁の文字 Cnnnの"nnn"を int 型に変換して返却します。
		/// </summary>
		internal virtual int CustomerIdentity
		{
			get
			{
				// Defaults to 1 when nothing else is set; an explicit value from CopyTo or
				// SetEnvironment wins first, then a valid SaaS logon, then the debug tenant
				// number.
				int identity = 1;
				if (null != m_CustomerIdentity)
				{
					// Legacy な値が設定されていれば返却する
					identity = m_CustomerIdentity.Value;
				}
				else if (s_SaaSState.Valid)
				{
					// ログオン認証情報
					identity = s_SaaSState.CustomerIdentity;
				}
				else if (s_DebugState.TenantNumberEnabled)
				{
					// ログオン認証情報が無いデバッグ環境の場合
					identity = s_DebugState.TenantNumber;
				}
				// For example, with no explicit value, invalid SaaS state and debug tenant 3
				// enabled, the result is 3.
				return identity;
			}
			private set
			{
				// Only CopyTo and the web branch of SetEnvironment assign it, and from then on it
				// masks the shared SaaS and debug values for this instance.
				m_CustomerIdentity = value;
			}
		}

		/// <summary>
		/// データベース接続を監視するか
		/// </summary>
		static internal bool MonitorEnabled { get { return s_DebugState.MonitorEnabled; } }

		/// <summary>
		/// SimpleログをPCAサーバーの下で出力するか
		/// </summary>
		static internal bool SimpleLogEnabled { get { return s_DebugState.SimpleLogEnabled; } }

		/// <summary>
		/// Simpleログを出力する物理ファイル名
		/// </summary>
		static internal string SimpleLogPath { get { return s_DebugState.SimpleLogPath; } }

		/// <summary>
		/// DetailログをPCAサーバーの下で出力するか
		/// </summary>
		static internal bool DetailLogEnabled { get { return s_DebugState.DetailLogEnabled; } }

		/// <summary>
		/// Detailログを出力する物理ファイル名
		/// </summary>
		static internal string DetailLogPath { get { return s_DebugState.DetailLogPath; } }

		/// <summary>
		/// SQLログをPCAサーバーの下で出力するか
		/// </summary>
		static internal bool SqlLogEnabled { get { return s_DebugState.SqlLogEnabled; } }

		/// <summary>
		/// SQLログを出力する物理ファイル名
		/// </summary>
		static internal string SqlLogPath { get { return s_DebugState.SqlLogPath; } }

		/// <summary>
		/// ExceptionLogOnlyが有効か
		/// </summary>
		static internal bool ExceptionLogOnly { get { return s_DebugState.ExceptionLogOnly; } }

		/// <summary>
		/// Process-wide: once true, Close, Commit, Rollback, ChangeDatabase and ChangeBackDatabase
		/// skip their driver calls while still clearing this session's fields.
		/// </summary>
		static internal bool Unavailable { get; private set; }

		/// <summary>
		/// Does nothing in a web environment; otherwise it raises this flag and also tells
		/// DatabaseFactory and ServiceHelper to go unavailable.
		/// </summary>
		static internal void SetUnavailable()
		{
			if (ServiceEnvironment.IsWeb) { return; }

			Unavailable = true;
			DatabaseFactory.SetUnavailable();
			ServiceHelper.SetUnavailable();
		}

		/// <summary>
		/// Resets only this class's flag; the flags set in DatabaseFactory and ServiceHelper are
		/// not touched here.
		/// </summary>
		static internal void UnsafeSetbackUnavailable()
		{
			Unavailable = false;
		}

		/// <summary>
		/// Always throws; outside the web it first marks everything unavailable, so callers can use
		/// it as the last statement of a catch block.
		/// </summary>
		static internal void ThrowNotAvailableException
			(string errorMessage, Exception ex)
		{
			if (!ServiceEnvironment.IsWeb)
			{
				SetUnavailable();
			}
			throw new TormetoSessionNotAvailableException(errorMessage, ex);
		}


		/// <summary>
		/// プライベート・フィールド定義。
		/// </summary>
		private int? m_CustomerIdentity;
		/// <summary>
		/// At most one live connection per session; Open refuses to run while this is set, and
		/// Close always nulls it.
		/// </summary>
		private IDbConnection m_Connection;
		/// <summary>
		/// Attached by CreateCommand to every new command, so commands join the open transaction
		/// automatically.
		/// </summary>
		private IDbTransaction m_Transaction;
		/// <summary>
		/// Current PostgreSQL schema, kept in step with the SET SEARCH_PATH sent by
		/// ChangePostgreSchema.
		/// </summary>
		private string m_SchemaName;
		/// <summary>
		/// Area name recorded for SQLite connections, which ConnectionDatabaseName returns.
		/// </summary>
		private string m_DatabaseName;

		/// <summary>
		/// Holds server, credentials, app ids and timeouts; CopyTo copies it as a whole into new
		/// sessions.
		/// </summary>
		private AppSessionState m_AppState = new AppSessionState();
		private string m_CallerId = string.Empty;
		private string m_ComputerName = string.Empty;
		private string m_LogOnUserId = string.Empty;
		private string m_LogOnDataArea = string.Empty;

		/// <summary>
		/// Database to return to after one ChangeDatabase call, or empty when there is none.
		/// </summary>
		private string m_PrevisousDatabase = string.Empty;

		/// <summary>
		/// Non-empty only when monitoring was on at Open, and Close sends SessionClosed only for a
		/// non-empty key.
		/// </summary>
		private Guid m_SessionKey = Guid.Empty;
		/// <summary>
		/// Non-empty only when monitoring was on at BeginTransaction; Commit, Rollback and
		/// ResetTransaction report only in that case and then clear it.
		/// </summary>
		private Guid m_TransactionKey = Guid.Empty;

		#endregion データベース構成情報 M 


		#region コンストラクタ


		/// <summary>
		/// DatabaseSession クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <remarks>
		/// アプリケーション構成情報に存在しない仮のインスタンスを作成するために
		/// 使用します。適切なアプリケーション情報を持った DatabaseSession クラスの
		/// インスタンスを作成するには DatabaseFactory.CreateDatabase または
		/// DatabaseUtility.CreateIndependentSession を使ってください。
		/// </remarks>
		protected internal DatabaseSession()
		{
		}


		/// <summary>
		/// DatabaseSession クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="prevSession">基になるデータベースセッション情報</param>
		protected internal DatabaseSession(DatabaseSession prevSession)
		{
			// Copies configuration and logon fields but no connection or transaction, so the new
			// session starts disconnected; prevSession must not be null.
			prevSession.CopyTo(this);
		}


		#endregion コンストラクタ


		#region パブリック メソッド


		#endregion パブリック メソッド


		#region デバッグ用 接続中使用 SessionCollection=false


		/// <summary>
		/// 現在の呼び出し元情報に基づきログオン情報を参照し、ログオンしているデータ領域の名前を取得します。
		/// </summary>
		protected internal virtual string CurrentAreaName
		{
			get
			{
				// The static logon caches are used only outside the web environment.
				bool cache = !ServiceEnvironment.IsWeb;
				var callerIdSettings = CallerIdSettings.Parse(CallerId);
				// Reading this property has side effects: it reloads the logon fields and, on a
				// cache miss, opens and closes this session's connection, so it throws if the
				// session is already connected.
				if (IsSessionfull(callerIdSettings))
				{
					var logOnId = GetLogOnId(callerIdSettings);
					RetrieveLogOnInfo(logOnId, cache);
				}
				else
				{
					SetupInSessionless(callerIdSettings, cache);
				}
				return LogOnDataArea;
			}
		}


		/// <summary>
		/// サーバー上のセッション情報のキャッシュをクリアします。
		/// セッションが利用可能になった状態ではクリアできません。
		/// </summary>
		internal void ClearSessionCache()
		{
			// Takes the sessionful lock before the sessionless one; the lookup methods each hold
			// only one of them at a time.
			lock (s_SessionfullCaches)
			{
				lock (s_SessionlessCaches)
				{
					s_SessionfullCaches.ClearAll();
					s_SessionlessCaches.ClearAll();
				}
			}
		}

		/// <summary>
		/// 呼び出し元情報に基づきセッションフル接続であるか判定します。
		/// 判定にプロパティ<see cref="CallerId" />を使用します。
		/// </summary>
		/// <returns>セッションフル接続の場合は true、それ以外は false</returns>
		internal bool IsSessionfull()
		{
			return IsSessionfull(CallerIdSettings.Parse(CallerId));
		}


		/// <summary>
		/// 指定した呼び出し元情報に基づきセッションフル接続であるか判定します。
		/// </summary>
		/// <param name="callerIdSettings">判定に使用する呼び出し元情報</param>
		/// <returns>セッションフル接続の場合は true、それ以外は false</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:引数を null に対して検証します", Justification = "内部メソッドのため。")]
		internal bool IsSessionfull(CallerIdSettings callerIdSettings)
		{
			// Only the presence of the key matters, so "LogOnId=" with an empty value counts as
			// sessionful and GetLogOnId then throws.
			return callerIdSettings.ContainsKey("LogOnId");
		}


		/// <summary>
		/// 指定した呼び出し元情報からログオン情報のキーカラム（ログオン識別ID）を取得します。
		/// なお指定した呼び出し元情報はセッションフル接続のものを指定する必要があります。
		/// </summary>
		/// <param name="callerIdSettings">ログオン情報のキーカラムを取得元の呼び出し元情報</param>
		/// <returns>ログオン情報のキーカラム（ログオン識別ID）</returns>
		internal Guid GetLogOnId(CallerIdSettings callerIdSettings)
		{
			// An empty value is rejected with a context exception, and text that is not a GUID
			// makes the Guid constructor throw.
			var info = callerIdSettings["LogOnId"];
			if (string.IsNullOrEmpty(info))
			{
				throw new TormetoContextException("呼び出し元情報にログオンIDが含まれていないため接続先のデータ領域を特定することができません。");
			}
			return new Guid(info);
		}


		/// <summary>
		/// 呼び出し元情報に含まれるバックアップ用のログオン情報からユーザーIDを取得します。
		/// </summary>
		/// <returns>バックアップ用のユーザーID。含まれていない場合は null</returns>
		internal string GetBackupLogOnUserId()
		{
			// An adhoc backup user id is returned as given without a query, a backup logon id is
			// resolved in the system area, and null is returned when neither key is present.
			var callerIdSettings = CallerIdSettings.Parse(CallerId);
			if (callerIdSettings.ContainsKey("BackupAdhocUserId"))
			{
				return callerIdSettings["BackupAdhocUserId"];
			}
			if (callerIdSettings.ContainsKey("BackupLogOnId"))
			{
				try
				{
					// Uses this session's own connection, so it must be closed when this method is
					// called; the finally block closes it again.
					Open(SystemAreaName);
					using (var command = CreateCommand())
					{
						var logOnId = new Guid(callerIdSettings["BackupLogOnId"]);
						command.CommandText = "SELECT UserId FROM Common_App_LogOnInfo WHERE Id = @LogOnId;";
						command.CommandTimeout = CommandTimeout;
						// The GUID is sent as a 16-byte binary parameter, matching the Id column
						// lookups elsewhere in this class.
						command.Parameters.Add(DatabaseFactory.CreateParameter("@LogOnId", DbType.Binary, 16, logOnId));
						// A missing row or a DBNull gives null through the as-cast, which leads to
						// the "logon info deleted" exception; that exception is not a DbException,
						// so it passes the catch unchanged.
						var userId = command.ExecuteScalar() as string;
						if (string.IsNullOrEmpty(userId))
						{
							throw new TormetoSessionNotAvailableException("このユーザーのログオン情報が削除されています。");
						}
						return userId;
					}
				}
				catch (DbException ex)
				{
					ThrowNotAvailableException(string.Format("データベース '{0}' へ接続できません。", SystemAreaName), ex);
				}
				finally
				{
					Close();
				}
			}
			return null;
		}


		/// <summary>
		/// 対象のセッションフルの呼び出し元情報からログオン情報の各フォールドを参照します。
		/// アドホック動作の場合は、アドホック用のフィールドのIDとデータ領域を参照します。
		/// </summary>
		/// <param name="logOnId">参照するログオン情報のキー（ログオン識別ID）</param>
        /// <param name="cache">ログオン情報のキャッシュを利用するか</param>
		private void RetrieveLogOnInfo(Guid logOnId, bool cache)
		{
			// SessionCache=false の場合は、キャッシュを利用しない
			if (!cache)
			{
				// With caching off, every call goes to the database.
				RetrieveLogOnInfo(logOnId);
				return;
			}
			// The cache check, the database read on a miss and the store all run under one lock,
			// so cache misses from concurrent sessions are handled one after another.
			lock (s_SessionfullCaches)
			{
				// SessionCache=true の場合は、キャッシュを参照してみる
				LogOnSessionState state;
				// A hit restores all six logon fields without touching the database.
				if (s_SessionfullCaches.TryGet(logOnId, out state))
				{
					AppId = state.AppId;
					UnitId = state.UnitId;
					LogOnUserId = state.LogOnUserId;
					LogOnDataArea = state.LogOnDataArea;
					AppAlias = state.AppAlias;
					ComputerName = state.ComputerName;
					return;
				}
				// キャッシュ中に情報がなければデータベースで情報を参照する
				RetrieveLogOnInfo(logOnId);

				// The snapshot is taken from the instance after the read; if no row matched, the
				// earlier field values are what gets cached.
				state = new LogOnSessionState
				{
					AppId = AppId,
					UnitId = UnitId,
					LogOnUserId = LogOnUserId,
					LogOnDataArea = LogOnDataArea,
					AppAlias = AppAlias,
					ComputerName = ComputerName
				};
				s_SessionfullCaches.Set(logOnId, state);
			}
		}

		/// <summary>
		/// 指定したログオン管理IDからログオン情報を参照します。
		/// 対象のセッションフルの呼び出し元情報からログオン情報の各フォールドを参照します。
		/// アドホック動作の場合は、アドホック用のフィールドのIDとデータ領域を参照します。
		/// </summary>
		/// <param name="logOnId">参照するログオン情報のキー（ログオン識別ID）</param>
		[SuppressMessage("Microsoft.Security", "CA2100:SQL クエリのセキュリティ脆弱性のレビュー", Justification = "管理者専用のため。")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:CyclomaticComplexity", Justification = "審議中")]
		private void RetrieveLogOnInfo(Guid logOnId)
		{
			try
			{
				// The system area of the current customer holds the logon table; the finally block
				// closes the connection even when reading throws.
				Open(SystemAreaName);
				using (var command = CreateCommand())
				{
					command.CommandText = "SELECT AppId, UnitId, UserId, DataArea, Alias, ComputerName " +
						"FROM Common_App_LogOnInfo WHERE Id = @LogOnId;";
					command.CommandTimeout = CommandTimeout;
					command.Parameters.Add(DatabaseFactory.CreateParameter("@LogOnId", DbType.Binary, 16, logOnId));

					using (var reader = command.ExecuteReader())
					{
						// Only the first row is used, and with no row the fields keep their
						// previous values.
						if (reader.Read())
						{
							AppId = TableGateway.FromDBString(reader, 0);
							UnitId = TableGateway.FromDBString(reader, 1);
							LogOnUserId = TableGateway.FromDBString(reader, 2);
							LogOnDataArea = TableGateway.FromDBString(reader, 3);
							AppAlias = TableGateway.FromDBString(reader, 4);
							ComputerName = TableGateway.FromDBString(reader, 5);
						}
					}
				}
			}
			catch (DbException ex)
			{
				// Connection and query failures become an unavailable-session exception naming the
				// system area.
				ThrowNotAvailableException(string.Format("データベース '{0}' へ接続できません。", SystemAreaName), ex);
			}
			finally
			{
				Close();
			}
		}


        /// <summary>
        /// 対象のセッションレスの呼び出し元情報からログオン情報の各フォールドを参照します。
        /// ログオン認証を併せて行います。
        /// </summary>
        /// <param name="callerIdSettings">参照するログオン情報の呼び出し元情報</param>
        /// <param name="cache">ログオン情報のキャッシュを利用するか</param>
        private void SetupInSessionless(CallerIdSettings callerIdSettings, bool cache)
        {
            // SessionCache=false の場合は、キャッシュを利用しない
            if (!cache)
            {
                // With caching off, authentication runs against the database on every call.
                SetupInSessionless(callerIdSettings);
                return;
            }
            lock (s_SessionlessCaches)
            {
                // SessionCache=true の場合は、キャッシュを参照してみる
                LogOnSessionState state;
                // A hit restores only the user, data area, alias and computer name; AppId and
                // UnitId are not part of the sessionless snapshot.
                if (s_SessionlessCaches.TryGet(CallerId, out state))
                {
                    LogOnUserId = state.LogOnUserId;
                    LogOnDataArea = state.LogOnDataArea;
                    AppAlias = state.AppAlias;
                    ComputerName = state.ComputerName;
                    return;
                }
                // キャッシュ中に情報がなければデータベースで情報を参照する
                SetupInSessionless(callerIdSettings);

                // Stored only when SetupInSessionless returns normally, because a failed
                // authentication throws before this point.
                state = new LogOnSessionState
                {
                    LogOnUserId = LogOnUserId,
                    LogOnDataArea = LogOnDataArea,
                    AppAlias = AppAlias,
                    ComputerName = ComputerName
                };
                // Keyed by the raw CallerId, so the cached result applies only to an identical
                // caller string.
                s_SessionlessCaches.Set(CallerId, state);
            }
        }


        /// <summary>
        /// 対象のセッションレスの呼び出し元情報からログオン情報の各フォールドを参照します。
        /// ログオン認証を併せて行います。
        /// </summary>
        /// <param name="callerIdSettings">参照するログオン情報の呼び出し元情報</param>
        [SuppressMessage("Microsoft.Security", "CA2100:SQL クエリのセキュリティ脆弱性のレビュー", Justification = "PCAセキュリティに沿って責任者が判断済み。")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:CyclomaticComplexity", Justification = "審議中")]
        private void SetupInSessionless(CallerIdSettings callerIdSettings)
        {
			// セッションレスで Rijndael 暗号化したパスワードをアプリが復号するための関数
			Func<string, string> Decrypt = (encryptedString) =>
			{
				// Null or empty input is returned unchanged, so an empty stored key still triggers
				// the missing-key error later.
				if (string.IsNullOrEmpty(encryptedString)) { return encryptedString; }
				try
				{
					var buffer = Tool.DecryptByRijndael(StringTool.StringToByteArray(encryptedString));
					return Encoding.UTF8.GetString(buffer);
				}
				catch
				{
					// トリプルDES方式で暗号化されたパスワードで呼び出すアプリもあるので、その互換性維持のための処理
					return Tool.DecodeByTripleDES(encryptedString);
				}
			};

			// 呼び出し元情報から各値を得る（ないなら null）
			string adhocUserId = null;
			// Each value below stays null or false when its key is absent from the caller info.
			string adhocPassword = null;
			bool adhocIntegratedSecurity = false;
			string dataArea = null;
			string computerName = null;
			string appAlias = null;
			string passwordlessChallangeCode = null;
			string passwordlessSignature = null;
			bool passwordlessUse = false;

			if (callerIdSettings.ContainsKey("AdhocUserId"))
			{
				adhocUserId = callerIdSettings["AdhocUserId"];
			}
			if (callerIdSettings.ContainsKey("AdhocPassword"))
			{
				adhocPassword = callerIdSettings["AdhocPassword"];
			}
			if (callerIdSettings.ContainsKey("AdhocIntegratedSecurity"))
			{
				// TryParse leaves the flag false for missing or unparseable text, so only a valid
				// "true" turns on integrated security.
				bool.TryParse(callerIdSettings["AdhocIntegratedSecurity"], out adhocIntegratedSecurity);
			}
			if (callerIdSettings.ContainsKey("AdhocDataArea"))
			{
				dataArea = callerIdSettings["AdhocDataArea"];
			}
			if (callerIdSettings.ContainsKey("ComputerName"))
			{
				computerName = callerIdSettings["ComputerName"];
			}
			if (callerIdSettings.ContainsKey("AppAlias"))
			{
				appAlias = callerIdSettings["AppAlias"];
			}
			if (callerIdSettings.ContainsKey("PasswordlessUse"))
			{
				// Same rule as above: anything but a parseable true keeps passwordless
				// authentication off.
				bool.TryParse(callerIdSettings["PasswordlessUse"], out passwordlessUse);
			}
			if (callerIdSettings.ContainsKey("PasswordlessChallangeCode"))
			{
				passwordlessChallangeCode = callerIdSettings["PasswordlessChallangeCode"];
			}
			if (callerIdSettings.ContainsKey("PasswordlessSignature"))
			{
				passwordlessSignature = callerIdSettings["PasswordlessSignature"];
			}
			// The user id is checked before any database access, so a malformed caller never opens
			// a connection.
			if (string.IsNullOrEmpty(adhocUserId))
			{
				throw new TormetoContextException("呼び出し元情報に含まれる一時利用のためのユーザーIDを null または 空の文字列にすることはできません。");
			}
			// Passwordless mode needs both the challenge and its signature before the database is
			// queried.
			if (passwordlessUse)
			{
				if (string.IsNullOrEmpty(passwordlessChallangeCode))
				{
					throw new TormetoContextException("パスワードレス認証の場合はチャレンジコードを null または 空の文字列にすることはできません。");
				}
				if (string.IsNullOrEmpty(passwordlessSignature))
				{
					throw new TormetoContextException("パスワードレス認証の場合は署名付きチャレンジコードを null または 空の文字列にすることはできません。");
				}
			}

			try
			{
				// Authentication and the area check share one connection to the system area, which
				// the finally block closes.
				Open(SystemAreaName);

				// ユーザー認証を行う。認証に失敗すれば LogOnUserId は空文字
				LogOnUserId = string.Empty;
				// Built-in users are checked by BECommonSystemUser, with no SQL issued here.
				if (BECommonSystemUser.IsBuiltinUserId(adhocUserId))
				{
					if (BECommonSystemUser.ExistBuiltinUser(adhocUserId, adhocPassword))
					{
						LogOnUserId = adhocUserId;
					}
				}
				else
				{
					using (var command = CreateCommand())
					{
						// Integrated users are matched by id and certify type only, with no
						// password compared.
						if(adhocIntegratedSecurity)
						{
							command.CommandText = "SELECT COUNT(*) FROM Common_Global_SystemUser "
								+ "WHERE (UserId = @UserId) AND (AppCertify = @AppCertify)";
							command.CommandTimeout = CommandTimeout;
							command.Parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, adhocUserId));
							command.Parameters.Add(DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, ApplicationCertifyType.Integrated));
						}
						else if (passwordlessUse)
						{
							command.CommandText = "SELECT COUNT(*) FROM Common_Global_SystemUser "
								+ "WHERE (UserId = @UserId) AND (AppCertify = @AppCertify)";
							command.CommandTimeout = CommandTimeout;
							command.Parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, adhocUserId));
							command.Parameters.Add(DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, ApplicationCertifyType.UserId));
						}
						else
						{
							// The default branch compares the password exactly as supplied in the
							// caller info.
							command.CommandText = "SELECT COUNT(*) FROM Common_Global_SystemUser "
								+ "WHERE (UserId = @UserId) AND (Password = @Password) AND (AppCertify = @AppCertify)";
							command.CommandTimeout = CommandTimeout;
							command.Parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, adhocUserId));
							command.Parameters.Add(DatabaseFactory.CreateParameter("@Password", DbType.String, 128, adhocPassword));
							command.Parameters.Add(DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, ApplicationCertifyType.UserId));
						}

						// Exactly one matching row counts as success; zero or several leave
						// LogOnUserId empty and fail below.
						if (Convert.ToInt32(command.ExecuteScalar()) == 1)
						{
							if (passwordlessUse)
							{
								var registeredPublicKey = string.Empty;
								var verificationTargetFlag = false;
								// まずは、このコンピュータに登録されているか。
								command.CommandText = "SELECT PublicKey, Exclusion "
										+ "FROM Common_Global_SystemUserPublicKey "
										+ "WHERE (SystemUserId = @SystemUserId) AND (SID = @SID) "
										+ "AND (ComputerId = @ComputerId)";
								// The command is reused, so the old parameters must be removed
								// before the public-key query adds its own; the timeout set
								// earlier still applies.
								command.Parameters.Clear();
								command.Parameters.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, adhocUserId));
								command.Parameters.Add(DatabaseFactory.CreateParameter("@SID", DbType.String, 256, Tool.GetSid()));
								command.Parameters.Add(DatabaseFactory.CreateParameter("@ComputerId", DbType.String, 64, Tool.GetComputerId()));
								using (var reader = command.ExecuteReader())
								{
									// Only the first key row is read; with no row the key stays
									// empty and the "failed to get setting" error follows.
									if (reader.Read())
									{
										registeredPublicKey = Decrypt(TableGateway.FromDBString(reader, 0));
										// A non-zero Exclusion value marks the user as excluded
										// from passwordless logon, which is rejected next.
										verificationTargetFlag = (reader.GetInt16(1) == 0 ? false : true);
									}
								}
								if (verificationTargetFlag)
								{
									throw new TormetoContextException($"呼び出し元情報に含まれるユーザー '{adhocUserId}' はパスワードレス認証の除外対象に設定されています。");
								}
								if (string.IsNullOrEmpty(registeredPublicKey))
								{
									throw new TormetoContextException($"呼び出し元情報に含まれるユーザー '{adhocUserId}' のパスワードレス認証設定の取得に失敗しました。");
								}
								// The signature over the challenge is checked against the stored
								// public key, and only a non-failure result lets the user id be
								// accepted.
								var verifyResult = TormetoKeyCredentialManager.Verify(passwordlessChallangeCode, passwordlessSignature, registeredPublicKey);
								if ( verifyResult.Status == BusinessStatus.Failure)
								{
									throw new TormetoContextException($"呼び出し元情報に含まれるユーザー '{adhocUserId}' のパスワードレス認証に失敗しました。");
								}
							}
							LogOnUserId = adhocUserId;
						}
					}
				}

				// ログオンユーザーが取得できていない場合はログオン失敗
				if (string.IsNullOrEmpty(LogOnUserId))
				{
					throw new TormetoContextException(string.Format("呼び出し元情報に含まれるユーザー '{0}' はログオンに失敗しました。", adhocUserId));
				}

				// データ領域を指定されていたら対象の存在確認
				if (!string.IsNullOrEmpty(dataArea))
				{
					using (var command = CreateCommand())
					{
						// ビルトインユーザーはロック中のデータ領域も選択できる
						string lockCondition = string.Empty;
						// Built-in users may also select locked areas; the extra condition lands
						// inside the Status parentheses, as "(Area.Status = @Status OR Area.Status
						// = @LockStatus)".
						if (BECommonSystemUser.IsBuiltinUserId(adhocUserId))
						{
							lockCondition = " OR Area.Status = @LockStatus";
							command.Parameters.Add(DatabaseFactory.CreateParameter("@LockStatus", DbType.Int16, DataAreaStatus.Locked));
						}
						command.CommandText = string.Format("SELECT COUNT(*) FROM Common_Unit_DataAreaInfo AS Area "
							+ "INNER JOIN Common_Global_AppUnitMap AS Map ON (Area.UnitId = Map.UnitId) "
							+ "WHERE (Area.Name = @Name) AND (Map.AppId = @AppId) AND (Area.Status = @Status{0})", lockCondition);
						command.CommandTimeout = CommandTimeout;
						command.Parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, dataArea));
						// AppId must already be set, because the area must belong to a unit mapped
						// to this application.
						command.Parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
						command.Parameters.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, DataAreaStatus.OK));
						// Any count other than one rejects the area; that exception is not a
						// DbException, so it leaves the method unchanged after the finally block
						// closes the connection.
						if (Convert.ToInt32(command.ExecuteScalar()) == 1)
						{
							LogOnDataArea = dataArea;
						}
						else
						{
							// 指定されたデータ領域を明示的に選択させる
							throw new TormetoSessionNotAvailableException("データ領域を選択できません。");
						}
                    }
				}
				else
				{
					// データ領域を指定されていなければシステムデータ領域にログオン
					LogOnDataArea = SystemAreaName;
				}

				// その他をインスタンスに適用
				ComputerName = (computerName ?? string.Empty);
				// Computer name and alias are applied only after authentication and the area check
				// succeed, with missing values stored as empty strings.
				AppAlias = (appAlias ?? string.Empty);
			}
			catch (DbException ex)
			{
				// Database errors here are reported against the system area name, not the
				// requested data area.
				ThrowNotAvailableException(string.Format("データベース '{0}' へ接続できません。", SystemAreaName), ex);
			}
			finally
			{
				Close();
			}
		}


		/// <summary>
		/// Hub連携などのデータベースアクセスを行うときに、既にDBに接続されているかどうかをチェックせず、
		/// 無条件にデータベースへの接続を実行します。
		/// </summary>
		/// <param name="areaName">データベース名</param>
		/// <remarks>
		/// 基底クラスの Open(System.String) を継承クラスで上書きしています。
		/// </remarks>
		protected internal virtual void Open(string areaName)
		{
            string server = this.ServerName;
            // A database instance in the call context replaces ServerName for this Open only,
            // without changing the stored property.
            var overriden = CallContextAccessor.DatabaseInstance;
			if (!string.IsNullOrEmpty(overriden))
			{
				server = overriden;
			}

			// Every server type requires the shared SaaS state to be initialized before any
			// connection is made.
			if (s_SaaSState.Initialized == false)
			{
				throw new TormetoContextException("サービス認証の結果を取得できないため、データの接続先を特定することができません。");
			}

			if (string.IsNullOrEmpty(server))
			{
				throw new TormetoContextException("開こうとしているデータベースのインスタンス名またはアドレスが指定されていません。");
			}

			if (string.IsNullOrEmpty(areaName))
			{
				throw new TormetoContextException("開こうとしているデータベース名が指定されていません。");
			}

			// Only one connection per session; Close must run first, which is why helper lookups
			// use a separate session from CreateNewSession.
			if (null != m_Connection)
			{
				throw new TormetoContextException(string.Format("すでに接続状態のため、'{0}' に対する接続を要求できません。", areaName));
			}

			string actualName = areaName;
			var dbType = DatabaseFactory.ServerType;
			// Server types other than SQL Server accept only database-account certification, and
			// the error is raised before any connection object exists.
			if (dbType != DatabaseServerType.SQLServer && CertifyType != DatabaseCertifyType.DatabaseAccount)
			{
				string msg = string.Format("DB認証以外の接続を指定されたため、でデータベース '{0}' への接続は実行されませんでした。", areaName);
				m_Connection = null;
				m_SchemaName = null;
				m_DatabaseName = null;
				throw new TormetoContextException(msg);
			}
			// On PostgreSQL every area except template1 opens the shared application database; for
			// example, Open("SC001SYS") connects there and then sets the search path to SC001SYS.
			if (dbType == DatabaseServerType.PostgreSQL && actualName != MasterDatabase.PostgreSQL)
			{
				actualName = ApplicationDatabase.PostgreSQL;
			}

			// Gives a client label such as "APP1 (Unknown)" before logon, or "APP1 (USER01)" after
			// it.
			string client = string.Format("{0} ({1})",
				AppId, (string.IsNullOrEmpty(LogOnUserId) ? "Unknown" : LogOnUserId));

			Exception exceptionToThrow = null;

			// データベースと接続
			var connString = DatabaseFactory.MakeConnectionString(
				server, UserId, Password, actualName, CertifyType,
				ConnectionTimeout, CommandTimeout, client, CustomerNumberString);
			// Assigned before Open so that the failure path below can dispose it.
			m_Connection = DatabaseFactory.CreateConnection(connString);
			try
			{
				m_Connection.Open();
				if (dbType == DatabaseServerType.PostgreSQL)
				{
					// The schema is set before the session counts as opened, so a failed SET is
					// handled like a failed connection.
					ChangePostgreSchema(areaName);
				}
				else if (dbType == DatabaseServerType.SQLite)
				{
					m_DatabaseName = actualName;
				}

				// データベース監視用のセッション開始を送信する
				m_SessionKey = Guid.Empty;
				// A fresh monitoring key is made per connection only when monitoring is enabled.
				if (MonitorEnabled)
				{
					m_SessionKey = Guid.NewGuid();
					Monitor.ServerCallTransmitter.SessionOpened(m_SessionKey);
				}
			}
			catch (DbException ex)
			{
				exceptionToThrow = ex;
			}
			catch (InvalidOperationException ex)
			{
				exceptionToThrow = ex;
			}

			// On a database or invalid-operation failure the connection is disposed and every
			// connection field cleared before the unavailable exception, so IsInConnection is
			// false afterwards.
			if (null != exceptionToThrow)
			{
				string msg = string.Format("データベース '{0}' へ接続できません。", areaName);
				m_Connection.Dispose();
				m_Connection = null;
				m_SchemaName = null;
				m_DatabaseName = null;

				ThrowNotAvailableException(msg, exceptionToThrow);
			}
		}

		/// <summary>
		/// PostgreSQL のSCHEMEを変換するする。
		/// </summary>
		/// <param name="areaName">変更先SCHEME名</param>
		private void ChangePostgreSchema(string areaName)
		{
			// template1 has no schema, so the schema field is cleared and ConnectionDatabaseName
			// reports the physical name.
			if (areaName == MasterDatabase.PostgreSQL)
			{
				m_SchemaName = null;
				return;
			}
			// 権限を統一するため、こちらでSERVERのSEARCH_PATHを変更する
			using (var command = this.m_Connection.CreateCommand())
			{
				command.CommandType = CommandType.Text;
				// Sets the server-side search path so that unqualified table names resolve in the
				// area's schema.
				command.CommandText = String.Format("SET SEARCH_PATH TO {0};", areaName);
				command.CommandTimeout = this.CommandTimeout;
				command.ExecuteNonQuery();
			}
			// Recorded only after the SET succeeds, so a failure leaves the previous schema name
			// in place.
			m_SchemaName = areaName;
		}

		/// <summary>
		/// 現在のデータベース接続に対して登録されているコネクション プールをクリアします。
		/// </summary>
		/// <remarks>
		/// 通常はコネクションの接続と切断を繰り返すときにクリアする必要はありません。
		/// ただし、処理に時間がかかる場合やメッセージフォームなどを表示しユーザー操作を
		/// 待っているような場合などで、サーバー側に対して使用中のコネクションを解放してほしい
		/// 場合はクリアしてください。なお、データベースへの接続が切断されているような場合に
		/// 対しては何もしません。このメソッドが呼ばれるとコネクションをクリアするまで
		/// 呼び出しが返ってこないためいかなるスレッドもブロックされます。
		/// </remarks>
		public void ClearPool()
		{
			// Does nothing while disconnected.
			if (null != m_Connection)
			{
				DatabaseFactory.ClearPool(m_Connection);
				// The mark lasts until the next Close, whose finally block clears it.
				ClearPoolMarked = true;
			}
		}

		/// <summary>
		/// 現在のデータベース接続がマーキングされているか否かを返す。
		/// </summary>
		/// <remarks>
		/// マーキングされているコネクションは、処理が終わってClose()されたら
		/// コネクションプールをクリアして通信を切断する。
		/// </remarks>
		internal bool ClearPoolMarked { get; set; }

		/// <summary>
		/// データベースに対するアクセスを終了し、データベースの接続を解除します。
		/// </summary>
		/// <remarks>
		/// 基底クラスの Close() を継承クラスで上書きしています。
		/// </remarks>
		protected internal virtual void Close()
		{
			// The name is read before the connection is closed so that the error message can still
			// report it.
			string databaseName = string.Empty;
			try
			{
				if (null != m_Connection)
				{
					// When unavailable, the driver close is skipped, but monitoring is still told
					// and the finally block still clears every field.
					if (!Unavailable)
					{
						databaseName = ConnectionDatabaseName;
						m_Connection.Close();
						m_Transaction = null;
					}

					// データベース監視用のセッション終了を送信する
					if (MonitorEnabled && m_SessionKey != Guid.Empty)
					{
						Monitor.ServerCallTransmitter.SessionClosed(m_SessionKey);
					}
				}
			}
			catch (DbException ex)
			{
				// Any exception thrown here still runs the finally block, so the session ends
				// disconnected in every case.
				ThrowNotAvailableException(string.Format("データベース '{0}' への接続が切断されました。", databaseName), ex);
			}
			finally
			{
				m_Connection = null;
				m_Transaction = null;
				m_SchemaName = null;
				m_DatabaseName = null;

				m_SessionKey = Guid.Empty;

				// コネクションプールをクリアするフラグを外す
				ClearPoolMarked = false;
			}
		}


		/// <summary>
		/// データベースへのトランザクションを開始します。
		/// </summary>
		/// <remarks>
		/// 基底クラスの BeginTransaction() を継承クラスで上書きしています。
		/// </remarks>
		protected internal virtual void BeginTransaction()
		{
			// A timeout of 0 seconds is what the SaaS connection receives; other connections
			// ignore the value.
			BeginTransaction(0);
		}

		protected internal virtual void BeginTransaction(int transactionTimeout)
		{
			if (null == m_Connection)
			{
				throw new TormetoContextException("データベースに接続されていないためトランザクションを開始できません。");
			}
			// An open transaction is kept as it is; calls do not nest and no new transaction
			// starts.
			if (null != m_Transaction)
			{
				return;
			}

			string msg = string.Empty;
			Exception exceptionToThrow = null;
			try
			{
				msg = ConnectionDatabaseName;
				var conn = m_Connection as SaasClient2.Saas2Connection;
				if (conn != null)
				{
					// SaaS connections receive the timeout in seconds; both branches use snapshot
					// isolation.
					m_Transaction = conn.BeginTransaction(TimeSpan.FromSeconds(transactionTimeout), IsolationLevel.Snapshot);
				}
				else
				{
					m_Transaction = m_Connection.BeginTransaction(IsolationLevel.Snapshot);
				}

				m_TransactionKey = Guid.Empty;
				if (MonitorEnabled)
				{
					m_TransactionKey = Guid.NewGuid();
					Monitor.ServerCallTransmitter.TransactionBegan(m_TransactionKey);
				}
			}
			catch (DbException ex)
			{
				exceptionToThrow = ex;
			}
			catch (InvalidOperationException ex)
			{
				exceptionToThrow = ex;
			}

			if (null != exceptionToThrow)
			{
				// A failed begin leaves m_Transaction null and marks the session unavailable
				// outside the web.
				ThrowNotAvailableException(string.Format("データベース '{0}' へのトランザクションが失敗しました。", msg), exceptionToThrow);
			}
		}


		/// <summary>
		/// データベースへのトランザクションを確定（トランザクションタイムアウトにより失敗）し、トランザクションを終了します。
		/// </summary>
		/// <remarks>
		/// 基底クラスの Commit() を継承クラスで上書きしています。
		/// </remarks>
		protected internal virtual void Commit()
		{
			string msg = string.Empty;
			Exception exceptionToThrow = null;
			try
			{
				if (null != m_Transaction)
				{
					// When unavailable, the driver commit is skipped, but monitoring is still told
					// and the transaction is still dropped.
					if (!Unavailable)
					{
						msg = ConnectionDatabaseName;
						m_Transaction.Commit();
					}

					// データベース監視用のトランザクション確定を送信する
					if (MonitorEnabled && m_TransactionKey != Guid.Empty)
					{
						Monitor.ServerCallTransmitter.TransactionCommitted(m_TransactionKey);
					}
				}
			}
			catch (Exception ex) when (ex.IsThrownByTransactionTimeout())
			{
				throw;
			}
			catch (DbException ex)
			{
				exceptionToThrow = ex;
			}
			catch (InvalidOperationException ex)
			{
				exceptionToThrow = ex;
			}
			finally
			{
				// The transaction is cleared on every path, so a failed commit cannot be retried
				// on the same object.
				m_Transaction = null;
				m_TransactionKey = Guid.Empty;
			}

			if (null != exceptionToThrow)
			{
				ThrowNotAvailableException(string.Format("データベース '{0}' へのトランザクションが失敗しました。", msg), exceptionToThrow);
			}
		}


		/// <summary>
		/// データベースへのトランザクションを破棄し、トランザクションを終了します。
		/// </summary>
		/// <remarks>
		/// 基底クラスの Rollback() を継承クラスで上書きしています。
		/// </remarks>
		protected internal virtual void Rollback()
		{
			string msg = string.Empty;
			Exception exceptionToThrow = null;
			try
			{
				if (null != m_Transaction)
				{
					// Same rules as Commit: the driver call is skipped when unavailable, and
					// monitoring and clearing always happen.
					if (!Unavailable)
					{
						msg = ConnectionDatabaseName;
						m_Transaction.Rollback();
					}

					// データベース監視用のトランザクション破棄を送信する
					if (MonitorEnabled && m_TransactionKey != Guid.Empty)
					{
						Monitor.ServerCallTransmitter.TransactionRollbacked(m_TransactionKey);
					}
				}
			}
			catch (Exception ex) when (ex.IsThrownByTransactionTimeout())
			{
				// Timeout errors pass through unchanged, while other database errors become an
				// unavailable-session exception below.
				throw;
			}
			catch (DbException ex)
			{
				exceptionToThrow = ex;
			}
			catch (InvalidOperationException ex)
			{
				exceptionToThrow = ex;
			}
			finally
			{
				m_Transaction = null;
				m_TransactionKey = Guid.Empty;
			}

			if (null != exceptionToThrow)
			{
				ThrowNotAvailableException(string.Format("データベース '{0}' へのトランザクションが失敗しました。", msg), exceptionToThrow);
			}
		}




		/// <summary>
		/// データベースへのトランザクションを例外捕捉なしで強制的に破棄して、トランザクションを終了し終了処理を行います。
		/// 基本的にセッションを再作成する際に既存のセッションでのトランザクションを安全に終了する目的で使用します。
		/// </summary>
		internal void ResetTransaction()
		{
			// Sends no rollback to the driver; it only reports the rollback to monitoring and
			// drops the references, so the driver raises nothing here.
			try
			{
				if (m_Transaction != null)
				{
					// データベース監視用のトランザクション破棄を送信する
					if (MonitorEnabled && m_TransactionKey != Guid.Empty) { Monitor.ServerCallTransmitter.TransactionRollbacked(m_TransactionKey); }
				}
			}
			finally
			{
				m_Transaction = null;
				m_TransactionKey = Guid.Empty;
			}
		}


		/// <summary>
		/// 接続状態のデータベースから別のデータベースへ接続を変更します。
		/// </summary>
		/// <param name="databaseName">接続対象とするデータベースの名前</param>
		/// <remarks>
		/// 基底クラスの ChangeDatabase() を継承クラスで上書きしています。
		/// </remarks>
		protected internal void ChangeDatabase(string databaseName)
		{
			// The non-returning form always throws on failure, because continueIfError is false.
			ChangeDatabase(databaseName, false);
		}
		protected internal virtual bool ChangeDatabase(string databaseName, bool continueIfError)
		{
			if (null == m_Connection)
			{
				throw new TormetoContextException("データベースに接続されていないため接続先を変更できません。");
			}
			// Returns false while unavailable, before any driver call.
			if (Unavailable)
			{
				return false;
			}
			// Switching to the current database clears the saved previous name, so a later
			// ChangeBackDatabase does nothing.
			if (ConnectionDatabaseName == databaseName)
			{
				m_PrevisousDatabase = string.Empty;
				return true;
			}

			// The current name, saved for the error text and, after success, as the database
			// ChangeBackDatabase returns to.
			string printerr = ConnectionDatabaseName;
			Exception exceptionToThrow = null;

			try
			{
				if (DatabaseServerType.PostgreSQL == DatabaseFactory.ServerType)
				{
					// PostgreSQL は「template1」接続時以外は、切り替えを拒否する
					if (databaseName == MasterDatabase.PostgreSQL)
					{
						// PostgreSQL switches the physical database only into template1 or out of
						// it; for example, from schema "A" to "B" no switch occurs and only SET
						// SEARCH_PATH TO B is sent.
						m_Connection.ChangeDatabase(databaseName);
					}
					else if (printerr == MasterDatabase.PostgreSQL)
					{
						// Leaving template1 for an area first moves to the shared application
						// database, where the schema is then set.
						m_Connection.ChangeDatabase(ApplicationDatabase.PostgreSQL);
					}
					ChangePostgreSchema(databaseName);
				}
				else if (continueIfError && DatabaseServerType.SaaS == DatabaseFactory.ServerType &&
					SaasClientType.SaaSClientSessionLess == DatabaseFactory.SaasClientType)
				{
					// セッションレス接続の場合は、DB操作エラーを無視して、データ領域だけを変更するため
					(m_Connection as SaasClient2.Saas2Connection).ChangeDatabaseDirect(databaseName);
				}
				else
				{
					m_Connection.ChangeDatabase(databaseName);
				}
				// Saved only after the change succeeds, so a failed switch keeps the earlier
				// return target.
				m_PrevisousDatabase = printerr;
			}
			catch (DbException ex)
			{
				exceptionToThrow = ex;
			}
			catch (InvalidOperationException ex)
			{
				exceptionToThrow = ex;
			}

			if (null != exceptionToThrow)
			{
				if (!continueIfError)
				{
					ThrowNotAvailableException(
						string.Format("データベースの接続を '{0}' から '{1}' へ変更できませんでした。", printerr, databaseName),
						exceptionToThrow);
				}
				// With continueIfError the failure is reported only through the false result, and
				// the session stays usable.
				return false;
			}
			return true;
		}


		/// <summary>
		/// 別のデータベースへ切り替えた接続を以前のデータベース接続へ戻します。
		/// </summary>
		/// <remarks>
		/// 基底クラスの ChangeBackDatabase() を継承クラスで上書きしています。
		/// </remarks>
		protected internal virtual void ChangeBackDatabase()
		{
			if (null == m_Connection)
			{
				throw new TormetoContextException("データベースに接続されていないため以前の接続先へ戻せません。");
			}
			if (Unavailable)
			{
				return;
			}
			// Nothing is done when no earlier ChangeDatabase left a return target.
			if (string.IsNullOrEmpty(m_PrevisousDatabase))
			{
				return;
			}

			string printerr = ConnectionDatabaseName;
			Exception exceptionToThrow = null;
			try
			{
				if (DatabaseServerType.PostgreSQL == DatabaseFactory.ServerType)
				{
					// PostgreSQL は「template1」接続時以外は、切り替えを拒否する
					if (m_PrevisousDatabase == MasterDatabase.PostgreSQL)
					{
						// The same PostgreSQL rules as ChangeDatabase apply, with the saved name
						// as the target.
						m_Connection.ChangeDatabase(m_PrevisousDatabase);
					}
					else if (printerr == MasterDatabase.PostgreSQL)
					{
						m_Connection.ChangeDatabase(ApplicationDatabase.PostgreSQL);
					}
					ChangePostgreSchema(m_PrevisousDatabase);
				}
				else
				{
					m_Connection.ChangeDatabase(m_PrevisousDatabase);
				}
				// Returning is one level only: the saved name is cleared after a successful
				// return.
				m_PrevisousDatabase = string.Empty;
			}
			catch (DbException ex)
			{
				exceptionToThrow = ex;
			}
			catch (InvalidOperationException ex)
			{
				exceptionToThrow = ex;
			}

			if (null != exceptionToThrow)
			{
				// On failure the saved name is kept and the session is marked unavailable outside
				// the web.
				ThrowNotAvailableException(
					string.Format("データベースの接続を '{0}' から '{1}' へ変更できませんでした。", printerr, m_PrevisousDatabase),
					exceptionToThrow);
			}
		}

		#endregion デバッグ用 接続中使用 SessionCollection=false


		#region 通常時使用 SessionCollection=true


		/// <summary>
		/// 現在の呼び出し元情報に基づきログオンしているユーザーのアプリケーション構成情報の
		/// 共有構成識別IDを取得または設定します。
		/// </summary>
		/// <remarks>
		/// 基底クラスの GetCallerUnitId() を継承クラスで上書きします。
		/// </remarks>
		protected internal virtual void LoadCallerUnitId()
		{
			// An existing unit id is kept, and no query is made.
			if (!string.IsNullOrEmpty(UnitId))
			{
				return;
			}

			// 判定に使われる呼び出し元情報はログオン管理マスタから取得するために内容が足りているか確認
			var callerIdSettings = CallerIdSettings.Parse(CallerId);
			// Both branches query through a separate session from CreateNewSession, so this
			// session's own connection state does not block the lookup.
			DatabaseSession newSession;
			if (IsSessionfull(callerIdSettings))
			{
				// 呼び出し元情報からログオンIDを取得するための擬似セッション
				newSession = CreateNewSession();

				// ログオン情報から逆算して取得したログオンIDから構成識別IDを取得
				var logOnId = GetLogOnId(callerIdSettings);
				try
				{
					// ログオン情報からアプリケーション構成情報を取得するのでシステム領域を使わなければならないため、
					// 擬似セッションを使ってログオンIDや呼び出し元情報を送ってUnitIdを取得する
					newSession.Open(newSession.SystemAreaName);
					using (var command = newSession.CreateCommand())
					{
						// Sessionful callers read the unit recorded on their logon row.
						command.CommandText = "SELECT UnitId FROM Common_App_LogOnInfo WHERE Id = @LogOnId";
						command.CommandTimeout = newSession.CommandTimeout;
						command.Parameters.Add(DatabaseFactory.CreateParameter("@LogOnId", DbType.Binary, 16, logOnId));
						var value = command.ExecuteScalar();
						// Null or DBNull leaves UnitId empty, which the final check turns into an
						// exception.
						if (value != null && value != DBNull.Value)
						{
							UnitId = (string)value;
						}
					}
				}
				catch (DbException ex)
				{
					// Database errors become a context exception here rather than an
					// unavailability, so the process-wide flag is not raised.
					throw new TormetoContextException(string.Format("ユーザー '{0}' がログオンしているアプリケーション構成情報（UnitId）の取得に失敗しました。", logOnId), ex);
				}
				finally
				{
					newSession.Close();
				}
			}
			else
			{
				// アプリケーションの共有構成情報から得られる共有構成識別IDを使用する
				newSession = CreateNewSession();
				try
				{
					newSession.Open(newSession.SystemAreaName);
					using (var command = newSession.CreateCommand())
					{
						// Sessionless callers take the unit mapped to this AppId; ExecuteScalar
						// returns the first row's value.
						command.CommandText = "SELECT UnitId FROM Common_Global_AppUnitMap WHERE AppId = @AppId";
						command.CommandTimeout = newSession.CommandTimeout;
						command.Parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
						var value = command.ExecuteScalar();
						if (value != null && value != DBNull.Value)
						{
							UnitId = (string)value;
						}
					}
				}
				catch (DbException ex)
				{
					throw new TormetoContextException(string.Format("アプリケーション識別ID '{0}' に対応するアプリケーション共有構成識別IDの取得に失敗しました。", AppId), ex);
				}
				finally
				{
					newSession.Close();
				}
			}

			// Reached with an empty unit id only when no row gave a value, and the method then
			// throws.
			if (string.IsNullOrEmpty(UnitId))
			{
				throw new TormetoContextException("アプリケーション共有構成情報を取得することができませんでした。");
			}
		}


		/// <summary>
		/// 指定された事業年度のデータ領域名から一つ前の事業年度のデータ領域名を
		/// 得る。なお事業年度は会社情報の設定に依存します。
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// 基底クラスの GetPreviousTermDataArea() を継承クラスで上書きして前年度の処理できるようにします。
		/// </remarks>
		internal virtual string GetPreviousTermDataArea(string targetDataArea)
		{
			string previousDataArea = null;
			try
			{
				// Uses this session's own connection, so the session must be disconnected before
				// the call; the finally block closes it.
				this.Open(SystemAreaName);
				using (var command = this.CreateCommand())
				{
					// 会社チェーンID、事業年度、UnitIDを指定して該当のデータ領域名を取得するＳＱＬの組み立て。
					string sql = "SELECT Prev.Name FROM Common_Unit_DataAreaInfo AS Prev " +
								 "INNER JOIN Common_Unit_DataAreaInfo AS Cur " +
									"ON ((Prev.UnitId = Cur.UnitId) AND (Prev.CompanyChainId = Cur.CompanyChainId)) " +
								 "WHERE (Cur.Name = @Name) AND (Cur.UnitId = @UnitId) AND (Prev.CompanyTerm = Cur.CompanyTerm - 1)";
					command.CommandText = sql;
					command.CommandTimeout = this.CommandTimeout;
					command.Parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, targetDataArea));
					command.Parameters.Add(DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, this.UnitId));

					// Null when no previous-term row exists.
					previousDataArea = (string)command.ExecuteScalar();
				}
			}
			finally
			{
				this.Close();
			}
			return previousDataArea;
		}

		#endregion 通常時使用 SessionCollection=true


		#region その他パブリック メソッド

		/// <summary>
		/// データベースとの接続に使うコマンドを作ります。
		/// </summary>
		/// <returns>コマンド</returns>
		protected internal virtual IDbCommand CreateCommand()
		{
			// Requires an open connection; with a transaction open, the command joins it.
			IDbCommand command = this.m_Connection.CreateCommand();
			if (null != m_Transaction)
			{
				command.Transaction = m_Transaction;
			}
			return command;
		}


		/// <summary>
		/// 大量のデータをデータベースに書き込むための IDbBulkCopy オブジェクトを作成します。
		/// </summary>
		/// <returns>IDbBulkCopy オブジェクト</returns>
		public virtual IDbBulkCopy CreateBulkCopy()
		{
			// Unlike CreateCommand, this checks the connection and throws a context exception when
			// there is none.
			if (null == this.m_Connection)
			{
				throw new TormetoContextException
					("データベースに接続されていないため IDbBulkCopy オブジェクトを作成できません。");
			}
			return DatabaseFactory.CreateBulkCopy(this.m_Connection);
		}


        /// <summary>
        /// データベースを操作するための環境を設定します。
        /// </summary>
        /// <param name="webServiceEnvironment">Web サービス環境であるかどうか</param>
        protected internal virtual void SetEnvironment(bool webServiceEnvironment)
        {
            // アプリケーション構成情報からすでに WebServiceEnvironment プロパティはセットされているため
            DatabaseFactory.WebServiceEnvironment = webServiceEnvironment;
            // The value is read back from DatabaseFactory after the assignment, so the session
            // keeps whatever the factory holds.
            this.WebServiceEnvironment = DatabaseFactory.WebServiceEnvironment;

            // The first configuration read supplies AppId when it is unset, starts or refreshes
            // the SaaS state, and sets up debug state once per process.
            using (var databaseSetting = ApplicationConfigReader.FromServer(WebServiceEnvironment))
            {
                if (string.IsNullOrEmpty(AppId))
                {
                    AppId = databaseSetting.AppId;
                }

                // Outside the web, SaaS state is initialized when invalid and otherwise has its
                // certificate token refreshed.
                if (databaseSetting.DatabaseServerType == DatabaseServerType.SaaS && !ServiceEnvironment.IsWeb)
                {
                    if (!s_SaaSState.Valid)
                    {
                    // let's do initialization urgently if status is invalid.
                        s_SaaSState.Initialize(AppId);
                    }
                    else
                    {
                    // gets the latest SaaSToken of connected appserver.
                        s_SaaSState.UpdateCertToken();
                    }
                }


                // Debug settings are loaded only by the first session in the process that reaches
                // this point.
                if(!s_DebugState.Initialized)
                {
                    s_DebugState.Initialize(databaseSetting);
                }
            }

            // User settings set the server and credentials, which SaaS then overrides below.
            using (var userSetting = ApplicationConfigReader.FromServerWithUserSettings(AppId, WebServiceEnvironment))
            {
                ServerName = userSetting.DatabaseInstance;
                CertifyType = userSetting.DatabaseCertification;
                UserId = userSetting.DatabaseLogin;
                Password = userSetting.DatabasePassword;

                if (userSetting.DatabaseServerType == DatabaseServerType.SaaS)
                {
                    // A valid SaaS state replaces the configured credentials with its app server
                    // URL, token and inner address, and forces database-account certification.
                    if (s_SaaSState.Valid)
                    {
                        ServerName = s_SaaSState.AppServerUrl;
                        CertifyType = DatabaseCertifyType.DatabaseAccount;
                        UserId = s_SaaSState.CertToken;
                        Password = s_SaaSState.CertInnerAddress;
                    }

                // for WebService
                    if (ServiceEnvironment.IsWeb)
                    {
                        string appServerUrl = null; int serviceUserSequence = 0; string saaSToken = null; string innerAddress = null;
                        if (ServiceEnvironment.SessionSlot != null)
                        {
                            appServerUrl = ServiceEnvironment.SessionSlot.AppServerUrl;
                            serviceUserSequence = ServiceEnvironment.SessionSlot.ServiceUserSequence;
                            saaSToken = ServiceEnvironment.SessionSlot.ServiceCertToken;
                            innerAddress = ServiceEnvironment.SessionSlot.ServiceCertInnerAddress;
                        }
                        // In the web environment all four values must come from the session slot;
                        // with any of them missing the connection target cannot be built.
                        if (string.IsNullOrEmpty(appServerUrl) || serviceUserSequence <= 0 || string.IsNullOrEmpty(saaSToken) || string.IsNullOrEmpty(innerAddress))
                        {
                            throw new TormetoContextException("Web環境において、アプリケーションサーバーURL や 顧客識別番号、または認証トークンが指定されていないため、接続先を特定することができません。");
                        }
                        ServerName = appServerUrl;
                        // Pins the customer number for this instance, overriding the shared SaaS
                        // and debug values in CustomerIdentity.
                        CustomerIdentity = serviceUserSequence;
                        UserId = saaSToken;
                        Password = innerAddress;
                        CertifyType = DatabaseCertifyType.DatabaseAccount;
                    }
                }
            }

            // AppId must be known by now from either the caller or the configuration.
            if (string.IsNullOrEmpty(AppId))
            {
                throw new TormetoContextException("アプリケーション環境設定で識別IDが指定されていないためアプリケーションを特定することができません。");
            }
        }


        /// <summary>
        /// ログオン・ユーザーのIDおよびログオンしているユーザーのデータ領域の名前を変更します。
        /// </summary>
        /// <param name="logOnUserId">ログオン・ユーザーのID</param>
        /// <param name="logOnDataArea">ログオンしているユーザーのデータ領域の名前</param>
        internal virtual void SetLogOnInfo(string logOnUserId, string logOnDataArea)
        {
            // Clears both shared caches for every session, so earlier logon snapshots are read
            // again on the next lookup.
            ClearSessionCache();

            // Null or empty arguments leave the matching field unchanged.
            if (!string.IsNullOrEmpty(logOnUserId)) { LogOnUserId = logOnUserId; }

            if (!string.IsNullOrEmpty(logOnDataArea))
            {
                var settings = CallerIdSettings.Parse(CallerId);

                // 呼び出し元情報がセッションレスならアドホック・ログオンのキー
                if (!IsSessionfull(settings))
                {
                    // For sessionless callers the CallerId itself is rewritten, so later
                    // CurrentAreaName reads resolve to the new area; a sessionful CallerId is left
                    // as it is.
                    settings["AdhocDataArea"] = logOnDataArea;
                    CallerId = settings.ToString();
                }

                // アドホックでもセッションフルでもインスタンスは書き換える
                LogOnDataArea = logOnDataArea;
            }
        }


		/// <summary>
		/// 現在接続しているデータベース・サーバー上のマスター・データベースの
		/// カタログ照合順序から TORMETO の照合順序に変換して得ます。
		/// </summary>
		/// <returns>PCAの照合順序</returns>
		internal virtual DatabaseCollationType GetCurrentCollation()
		{
			// Server types other than SQL Server always report binary ordinal without any query.
			if (DatabaseFactory.ServerType != DatabaseServerType.SQLServer)
			{
				return DatabaseCollationType.BinaryOrdinary;
			}

			// Conv to default
			DatabaseCollationType result = DatabaseCollationType.Undefined;
			string databaseName = ConnectionDatabaseName;
			// Without an open connection, the master database's collation is looked up.
			if (string.IsNullOrEmpty(databaseName)) { databaseName = MasterDatabaseName; }

			lock (s_CollationDictionary)
			{
				// キャッシュを参照してデータベース毎の静的な照合順序を取得する
				DatabaseCollationType collType;
				// A cache hit avoids opening a second connection.
				if (s_CollationDictionary.TryGetValue(databaseName, out collType))
				{
					result = collType;
				}
				else
				{
					// The query runs on a separate session opened on master, so this session's
					// connection is left untouched.
					DatabaseSession newSession = this.CreateNewSession();
					try
					{
						newSession.Open(MasterDatabaseName);
						using (var command = newSession.CreateCommand())
						{
							command.CommandText = "SELECT DATABASEPROPERTYEX(@DatabaseName, 'Collation')";
							command.CommandTimeout = newSession.CommandTimeout;
							command.Parameters.Add(DatabaseFactory.CreateParameter("@DatabaseName", DbType.String, 128, databaseName));
							// Any collation name containing "_BIN", such as Latin1_General_BIN2,
							// maps to BinaryOrdinary; every other name leaves Undefined.
							string collation = (string)command.ExecuteScalar();
							// Specify binary
							if (0 <= collation.IndexOf("_BIN", StringComparison.OrdinalIgnoreCase))
							{
								result = DatabaseCollationType.BinaryOrdinary;
							}
						}
					}
					catch (DbException ex)
					{
						throw new TormetoContextException(string.Format("データベース '{0}' に対応する照合順序の取得に失敗しました。", databaseName), ex);
					}
					finally
					{
						newSession.Close();
					}

					// サーバー確認に成功したら結果をキャッシュして返却
					s_CollationDictionary.Add(databaseName, result);
				}
			}
			return result;
		}


		#endregion その他パブリック メソッド


		#region フレームワーク用 未リリース メソッド


		#region その他プロテクト メソッド


		/// <summary>
		/// このデータベース・セッション・オブジェクトと
		/// 同じ状態の新たなスレッド・データベース・セッションを
		/// 作成して返します。
		/// </summary>
		/// <returns>スレッド・データベース・セッション</returns>
		protected virtual DatabaseSession CreateNewSession()
		{
			// Derived classes override this so that helper sessions are created as their own type.
			return new DatabaseSession(this);
		}


		/// <summary>
		/// このデータベース・セッション・オブジェクトの状態に近い
		/// 状態となるように引数で指定されたデータベース・セッションの
		/// プロパティへ値をコピーします。
		/// コピーされるプロパティは、ServerName、CertifyType、AppId,
		/// UnitId, AppAlias, UserId, Password, CustomerIdentity, CallerId,
		/// ComputerName, DatabaseServerType, LogOnUserId, LogOnDataArea,
		/// CommandTimeout, ConnectionTimeout, Edition
		/// です。
		/// </summary>
		/// <param name="copySession">
		/// プロパティに値がコピーされるスレッド・データベース・セッション
		/// </param>
		protected virtual void CopyTo(DatabaseSession copySession)
		{
			// Copies the whole app state, which holds server, credentials, ids and timeouts.
			this.m_AppState.CopyTo(copySession.m_AppState);
			// The resolved value is copied into the explicit field, so the copy keeps this number
			// even if the shared SaaS or debug state changes later.
			copySession.CustomerIdentity = this.CustomerIdentity;

			// Logon fields are copied as they are; the connection, transaction, schema and
			// previous database are not.
			copySession.CallerId = this.CallerId;
			copySession.ComputerName = this.ComputerName;
			copySession.LogOnUserId = this.LogOnUserId;
			copySession.LogOnDataArea = this.LogOnDataArea;
		}

		#endregion その他プロテクト メソッド


		#endregion フレームワーク用 未リリース メソッド
	}
}
