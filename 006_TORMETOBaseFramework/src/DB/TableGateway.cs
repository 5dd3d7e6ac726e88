/*
 * Serves as the base for one-table gateways: a subclass supplies the table name, column list and
 * key list, and this class builds parameterized SELECT, INSERT, UPDATE and DELETE text from them,
 * with each column bound to a placeholder named "@" plus the column. Reads run through
 * DatabaseReader and writes through Database. After each successful write, a sync log entry may be
 * recorded in a LocalDatabase, and its key criteria are rebuilt from those same "@column"
 * parameters. Static helpers convert between CLR values and database values; most of them map 0,
 * empty or null to DBNull and back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Diagnostics;
using System.Drawing;

namespace TORMETO.BaseFramework.DB
{
  /// <summary>
  /// TableGatewayクラスの定義を行います。
  /// </summary>
  [DebuggerStepThrough]
  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
  public abstract partial class TableGateway
  {
    /// <summary>
    /// テーブル名を取得します。
    /// </summary>
    /// <value>テーブル名</value>
    protected abstract string Table { get; }

    /// <summary>
    /// 列名のリストを取得します。
    /// </summary>
    /// <value>列名のリスト</value>
    protected abstract string[] Columns { get; }

    /// <summary>
    /// キー名のリストを取得します。
    /// </summary>
    /// <value>キー名のリスト</value>
    protected abstract string[] Keys { get; }

    #region SyncType
    /// <summary>
    /// このテーブルに対するデータベース操作で記録されるメタ情報の型を取得または設定します。
    /// </summary>
    /// <value>メタ情報の型。</value>
    public DataSyncType? SyncType { get; set; }

    #endregion // SyncType

    #region Database

    /// <summary>
    /// データベース操作に使用する IDatabase を取得または設定します。
    /// </summary>
    /// <value>データベース操作に使用する IDatabase。</value>
		public IDatabase Database{
			get {
				// While no database has been set, each read of this property creates a new
				// Database that is not stored, so two reads give two separate instances. Setting
				// null returns to this behavior.
				return this.m_Database?? new TORMETO.BaseFramework.DB.Database();
			}
			set{
				this.m_Database = value;
			}
		}

		/// <summary>
		/// When set, this also takes precedence over any reader assigned to DatabaseReader, so
		/// reads and writes then use the same object.
		/// </summary>
		private IDatabase m_Database = null; // this.Database参照

    #endregion // Database

    #region DatabaseReader

    /// <summary>
    /// データベース操作に使用する IDatabaseReader を取得または設定します。
    /// </summary>
    /// <value>データベース操作に使用する IDatabaseReader。</value>
    /// <remarks>個別のデータベース操作はこのプロパティから</remarks>
    public IDatabaseReader DatabaseReader{
      get{
        // An explicitly set Database wins over a separately assigned reader.
        if( null != this.m_Database ){
          return this.m_Database;
        }

        // Unlike the Database getter, the fallback reader is created once and cached.
        if( null == this.m_DatabaseReader ){
          this.m_DatabaseReader = new Database();
        }

        return this.m_DatabaseReader;
      }
      set{
        // A LocalDatabase is only accepted when it reports this table as synchronized. Otherwise
        // the assignment is silently ignored and the previous reader stays. The check reads
        // TableName, so the subclass's Table must already be usable.
        if( value is LocalDatabase ){
          LocalDatabase localDatabase = (LocalDatabase)value;
          if( !localDatabase.IsSynchronized(this.TableName) ){
            return;
          }
        }

        // If m_Database is set, this stored reader is not returned by the getter.
        this.m_DatabaseReader = value;
      }
    }

    /// <summary>
    /// Only consulted while m_Database is null.
    /// </summary>
    private IDatabaseReader m_DatabaseReader = null;

    #endregion // DatabaseReader

    #region ひな型補助

    /// <summary>
    /// 全件検索用SELECT文を発行し、IDataReaderインスタンスを返します。
    /// </summary>
    /// <returns>IDataReaderインスタンス</returns>
    /// <remarks>全項目、全行取得の単純なテーブルで使用</remarks>
    public virtual IDataReader SelectAll(){
      // Builds a fresh "SELECT cols FROM table" and runs it with no parameters through
      // DatabaseReader.
      return this.ExecuteReader(this.SelectAllQuery);
    }


    /// <summary>
    /// テーブル名を取得します。
    /// </summary>
    /// <value>テーブル名</value>
    public string TableName{
      get{
        // Only names that contain a space get quoted; any other name is returned trimmed and
        // unchanged.
        string tableName = this.Table.Trim();
        if( tableName.Contains(" ") ){
          // On SQL Server, "Order Detail" becomes "[Order Detail]". A name already wrapped in
          // brackets is left as it is.
          if( (DatabaseServerType.SqlServer == DatabaseFactory.ServerType) ){
            if( !tableName.StartsWith("[") || !tableName.EndsWith("]") ){
              tableName = String.Format("[{0}]", tableName);
            }
          }
          // On SQLite and PostgreSQL, any surrounding brackets are stripped first, so "[Order
          // Detail]" and "Order Detail" both become "\"Order Detail\"".
          if( (DatabaseServerType.SQLite == DatabaseFactory.ServerType) ||
              (DatabaseServerType.PostgreSQL == DatabaseFactory.ServerType) ){
            if( tableName.StartsWith("[") && tableName.EndsWith("]") ){
              tableName = tableName.Substring(1, tableName.Length - 2);
            }
            tableName = String.Format("\"{0}\"", tableName);
          }
        }
        // For any other server type, a name with spaces is returned trimmed but unquoted.
        return tableName;
      }
    }


    /// <summary>
    /// 読み込みテーブルのSELECT句の文字列を取得します。
    /// </summary>
    /// <value>読み込みテーブルのSELECT句の文字列</value>
    public string SelectPhrase{
      get{
        // Each read builds a new statement, so it reflects the current server type through
        // TableName.
        return this.SelectAllQuery.ToString();
      }
    }


    /// <summary>
    /// 読み込みテーブルのSELECT句の文字列を取得します。
    /// </summary>
    /// <value>読み込みテーブルのSELECT句の文字列</value>
    public string SelectCountPhrase{
      get{
        return this.SelectCountQuery.ToString();
      }
    }


    /// <summary>
    /// SELECT 句の文字列を作成します。
    /// </summary>
    /// <param name="top">取得する行数</param>
    /// <returns>SELECT 句の文字列</returns>
    public string MakeSelectTopPhrase(int top){
      StringBuilder query = new StringBuilder();
      // Whatever GetTopForSqlServer returns for the row count goes between SELECT and the column
      // list. ColumnListPhrase ends with a space, so "FROM " can follow it directly.
      query.AppendFormat("SELECT {0} ", DatabaseFactory.GetTopForSqlServer(top));
      query.Append(this.ColumnListPhrase);
      query.Append("FROM ");
      query.Append(this.TableForArea);

      return query.ToString();
    }


    /// <summary>
    /// フィールド名リストの文字列を取得します。
    /// </summary>
    /// <value>フィールド名リストの文字列</value>
    public string ColumnListPhrase{
      get{
        StringBuilder query = new StringBuilder();
        // With Columns {"ID", "NAME"}, the loop produces "ID, NAME, ".
        foreach( string column in this.Columns ){
          query.Append(column);
          query.Append(", ");
        }
        // Only the final comma is removed, so the result is "ID, NAME " and the trailing space
        // separates it from a following FROM. An empty Columns array leaves the builder empty, and
        // Remove then throws ArgumentOutOfRangeException.
        query.Remove(query.Length - 2, 1);
        return query.ToString();
      }
    }


    /// <summary>
    /// フィールド名リストを取得します。
    /// </summary>
    /// <value>フィールド名リスト</value>
    public string[] ColumnList{
      get{
        return this.Columns;
      }
    }
    #endregion // ひな型補助


    #region query - StringBuilder

    /// <summary>
    /// SELECT文のひな型を取得します。
    /// </summary>
    /// <value>SELECT文のひな型</value>
    protected StringBuilder SelectAllQuery{
      get{
        // A new builder is made on every read, so callers such as SelectByKeysQuery can append to
        // it without affecting later reads.
        StringBuilder query = new StringBuilder();
        query.Append("SELECT ");
        query.Append(this.ColumnListPhrase);
        query.Append("FROM ");
        query.Append(this.TableForArea);
        
        return query;
      }
     }


    /// <summary>
    /// CountのSELECT文のひな型を取得します。
    /// </summary>
    /// <value>CountのSELECT文のひな型</value>
    protected StringBuilder SelectCountQuery{
      get{
        StringBuilder query = new StringBuilder();
        query.Append("SELECT COUNT(*) FROM ");
        query.Append(this.TableForArea);

        return query;
      }
    }


    /// <summary>
    /// キー検索用SELECT文のひな型を取得します。
    /// </summary>
    /// <value>キー検索用SELECT文のひな型</value>
    protected StringBuilder SelectByKeysQuery{
      get{
        // With Keys {"ID"}, this gives "SELECT ID, NAME FROM T WHERE ID = @ID". With no keys, it
        // stays the plain full-table select.
        StringBuilder query = this.SelectAllQuery;
        this.WhereKeys(ref query);
        return query;
      }
    }


    /// <summary>
    /// INSERT文のひな型を取得します。
    /// </summary>
    /// <value>INSERT文のひな型</value>
    /// <remarks>自動インクリメントキー列を使用しない単純なテーブルで使用</remarks>
    protected StringBuilder InsertCommand{
      get{
        return this.InsertCommandCore(false);
      }
    }


    /// <summary>
    /// INSERT文のひな型を取得します。
    /// </summary>
    /// <value>INSERT文のひな型</value>
    /// <remarks>自動インクリメントキー列を使用するテーブルで使用</remarks>
    protected StringBuilder InsertCommandForAutoIncrementKey{
      get{
        return this.InsertCommandCore(true);
      }
    }


    /// <summary>
    /// INSERT文のひな型を取得します。
    /// </summary>
    /// <param name="autoIncrementKey">キーに自動インクリメント列を含む場合true</param>
    /// <value>INSERT文のひな型</value>
    private StringBuilder InsertCommandCore(bool autoIncrementKey){
      // The auto-increment variant leaves key columns out of both the column list and the VALUES
      // list, so names and placeholders stay aligned.
      StringBuilder command = new StringBuilder();

      command.Append("INSERT INTO ");
      command.Append(TableForArea);
      command.Append(" (");

      // Example: Columns {"ID", "NAME"} with key ID, where autoIncrementKey is true, gives "INSERT
      // INTO T (NAME) VALUES (@NAME)".
      foreach( string column in Columns )	{
        if( autoIncrementKey && this.IsKeyColumn(column) ){
          continue;
        }
        command.Append(column);
        command.Append(", ");
      }
      // Both the comma and the space are removed here, unlike in the SELECT and UPDATE builders,
      // because ")" follows immediately.
      command.Remove(command.Length - 2, 2);

      command.Append(") VALUES (");

      foreach( string column in Columns ){
        if( autoIncrementKey && this.IsKeyColumn(column) ){
          continue;
        }

        command.Append("@");
        command.Append(column);
        command.Append(", ");
      }
      
      command.Remove(command.Length - 2, 2);

      command.Append(")");

      return command;
    }


    /// <summary>
    /// Update文のひな型を取得します。
    /// </summary>
    /// <value>Update文のひな型</value>
    /// <remarks>自動インクリメントキー列を使用しない単純なテーブルで使用</remarks>
    protected StringBuilder UpdateCommand{
      get{
        return this.UpdateCommandCore(false);
      }
    }


    /// <summary>
    /// Update文のひな型を取得します。
    /// </summary>
    /// <value>Update文のひな型</value>
    /// <remarks>自動インクリメントキー列を使用するテーブルで使用</remarks>
    protected StringBuilder UpdateCommandForAutoIncrementKey{
      get{
        return this.UpdateCommandCore(true);
      }
    }


    /// <summary>
    /// Update文のひな型を取得します。
    /// </summary>
    /// <param name="autoIncrementKey">キーに自動インクリメント列を含む場合true</param>
    /// <value>Update文のひな型</value>
    private StringBuilder UpdateCommandCore(bool autoIncrementKey){
      StringBuilder command = new StringBuilder();

      command.Append("UPDATE ");
      command.Append(TableForArea);
      command.Append(" SET ");

      // Example: Columns {"ID", "NAME"} with key ID, non-auto mode, gives "UPDATE T SET ID = @ID,
      // NAME = @NAME WHERE ID = @ID". The key column is then both set and matched.
      foreach( string column in Columns ){
        if( autoIncrementKey && this.IsKeyColumn(column) ){
          continue;
        }

        command.Append(column);
        command.Append(" = ");

        command.Append("@");
        command.Append(column);
        command.Append(", ");
      }

      // Only the comma is removed, so a space is left before the " WHERE " that WhereKeys appends.
      command.Remove(command.Length - 2, 1);

      this.WhereKeys(ref command);

      return command;
    }


    /// <summary>
    /// 指定したフィールドがキーに含まれているかどうかを判定します。
    /// </summary>
    /// <param name="column">フィールド名</param>
    /// <returns>キーに含まれている場合true</returns>
    private bool IsKeyColumn(string column){
      // Matching uses string ==, so it is exact and case-sensitive. "id" does not match key "ID".
      int index = Array.FindIndex<string>(this.Keys, delegate(string key){
          return key == column;
      });
      return 0 <= index;
    }


    /// <summary>
    /// Delete文のひな型を取得します。
    /// </summary>
    /// <value>Delete文のひな型</value>
    protected StringBuilder DeleteCommand
    {
      get{
        StringBuilder command = new StringBuilder();

        command.Append("DELETE FROM ");
        command.Append(TableForArea);

        // If Keys is null or empty, WhereKeys adds nothing and the statement has no WHERE clause.
        this.WhereKeys(ref command);

        return command;
      }
    }


    /// <summary>
    /// キーの第一フィールドによるDelete文のひな型を取得します。
    /// </summary>
    /// <value>キーの第一フィールドによるDelete文のひな型</value>
    protected StringBuilder DeleteByFirstKeyCommand{
      get{
        // Requires at least one key. The first key supplies both the column name and the "@"
        // parameter name, e.g. "DELETE FROM T WHERE ID = @ID".
        return new StringBuilder().AppendFormat("DELETE FROM {0} WHERE {1} = @{1}", this.TableForArea, this.Keys[0]);
      }
    }


    /// <summary>
    /// テーブル内のすべてのデータを削除するコマンド
    /// </summary>
    protected StringBuilder DeleteAllCommand
    {
      get
      {
        // Has no WHERE clause and no parameters. When run through ExecuteCommand with a
        // Transaction sync type, it writes no sync entry because no criteria can be built.
        return new StringBuilder().AppendFormat("DELETE FROM {0}", this.TableForArea);
      }
    }

    #endregion // query (StringBuilder)

    #region Execute公開メソッド

    /// <summary>
    /// SQLを実行し、 IDataReaderインスタンスを返します。
    /// </summary>
    /// <param name="query">SQLクエリ。</param>
    /// <returns>IDataReaderインスタンス</returns>
    public IDataReader ExecuteReader(StringBuilder query){
      #region 引数検査
      // A null query raises ArgumentNullException and an empty one raises ArgumentException,
      // before any database access.
      if( null == query ){
        throw new ArgumentNullException("query", "引数 query に null を指定することはできません。");
      }

      if( query.Length == 0 ){
        throw new ArgumentException("引数 query の長さは 0 より大きい必要があります。");
      }
      #endregion // 引数検査

      // Reads go through DatabaseReader, so they may be served by a synchronized LocalDatabase,
      // while writes always go through Database.
      return this.DatabaseReader.ExecuteReader(query.ToString(), CommandBehavior.Default);
    }


    /// <summary>
    /// SQLを実行し、 IDataReaderインスタンスを返します。
    /// </summary>
    /// <param name="query">SQLクエリ。</param>
    /// <param name="parameters">IDataReaderに変換するパラメータ</param>
    /// <returns>IDataReaderインスタンス</returns>
    public IDataReader ExecuteReader(StringBuilder query, List<IDbDataParameter> parameters){
      #region 引数検査
      if( null == query ){
        throw new ArgumentNullException("query", "引数 query に null を指定することはできません。");
      }

      if( query.Length == 0 ){
        throw new ArgumentException("引数 query の長さは 0 より大きい必要があります。");
      }

      if( null == parameters ){
        throw new TormetoArgumentException();
      }
      #endregion // 引数検査

      // The list is copied to an array, and parameter order is kept.
      return this.DatabaseReader.ExecuteReader(query.ToString(), parameters.ToArray(), CommandBehavior.Default);
    }


    /// <summary>
    /// SQLを実行し、 IDataReaderインスタンスを返します。
    /// </summary>
    /// <param name="query">SQLクエリ。</param>
    /// <param name="parameters">IDataReaderに変換するパラメータ</param>
    /// <returns>IDataReaderインスタンス</returns>
    public IDataReader ExecuteReader(StringBuilder query, ArrayList parameters){
      #region 引数検査
      if( null == query ){
        throw new ArgumentNullException("query", "引数 query に null を指定することはできません。");
      }

      if( query.Length == 0 ){
        throw new ArgumentException("引数 query の長さは 0 より大きい必要があります。");
      }

      if( null == parameters ){
        throw new TormetoArgumentException();
      }
      #endregion // 引数検査

      // ArrayList.ToArray(Type) throws InvalidCastException if any element is not an
      // IDbDataParameter.
      return this.DatabaseReader.ExecuteReader(query.ToString(), (IDbDataParameter[])parameters.ToArray(typeof(IDbDataParameter)), CommandBehavior.Default);
    }


    /// <summary>
    /// SQLを実行し、 1件目のデータを返します。
    /// </summary>
    /// <param name="query">SQLクエリ。</param>
    /// <param name="parameters">IDataReaderに変換するパラメータ</param>
    /// <returns>検索対象の 1 件目のデータ</returns>
    /// <exception cref="TormetoArgumentException">引数が正常ではない場合の例外</exception>
    public object ExecuteScalar(StringBuilder query, List<IDbDataParameter> parameters){
      // Unlike ExecuteReader, a null or empty query here raises TormetoArgumentException.
      if( null == query || 0 == query.Length ){
        throw new TormetoArgumentException();
      }

      if( null == parameters ){
        throw new TormetoArgumentException();
      }

      // Runs on DatabaseReader like the reader overloads, so LocalDatabase rules apply to it as
      // well.
      return this.DatabaseReader.ExecuteScalar(query.ToString(), parameters.ToArray());
    }


    /// <summary>
    /// SQLを実行して、影響を受けた行数を返します。
    /// </summary>
    /// <param name="command">追加、更新、または削除操作を行うためのステートメント。</param>
    /// <returns>影響を受けた行数。</returns>
    public int ExecuteCommand(StringBuilder command){
      if( null == command ){
        throw new TormetoArgumentException();
      }

      // Passing null parameters makes ExecuteCommandCore pick the parameterless Database call.
      // With a Transaction sync type, this also means no sync entry is written.
      return this.ExecuteCommandCore(command.ToString(), null);
    }


    /// <summary>
    /// SQLを実行して、影響を受けた行数を返します。
    /// </summary>
    /// <param name="command">追加、更新、または削除操作を行うためのステートメント。</param>
    /// <param name="parameters">IDataReaderに変換するパラメータ</param>
    /// <returns>影響を受けた行数。</returns>
    public int ExecuteCommand(StringBuilder command, List<IDbDataParameter> parameters){
      if( null == command ){
        throw new TormetoArgumentException();
      }

      if( null == parameters ){
        throw new TormetoArgumentException();
      }

      // An empty list becomes an empty array, not null, so the parameterized Database overload is
      // used.
      return this.ExecuteCommandCore(command.ToString(), parameters.ToArray());
    }


    /// <summary>
    /// SQLを実行して、影響を受けた行数を返します。
    /// </summary>
    /// <param name="command">追加、更新、または削除操作を行うためのステートメント。</param>
    /// <param name="parameters">IDataReaderに変換するパラメータ</param>
    /// <returns>影響を受けた行数。</returns>
    public int ExecuteCommand(StringBuilder command, ArrayList parameters){
      if( null == command ){
        throw new TormetoArgumentException();
      }

      if( null == parameters ){
        throw new TormetoArgumentException();
      }

      return this.ExecuteCommandCore(command.ToString(), (IDbDataParameter[])parameters.ToArray(typeof(IDbDataParameter)));
    }

    #endregion // Execute公開メソッド


    #region Execute非公開メソッド

    /// <summary>
    /// SQLを実行して、影響を受けた行数を返します。
    /// </summary>
    /// <param name="commandString">追加、更新、または削除操作を行うためのステートメント。</param>
    /// <param name="arrayOfParameter">SQLのパラメータ。</param>
    /// <returns>影響を受けた行数。</returns>
    private int ExecuteCommandCore(string commandString, IDbDataParameter[] arrayOfParameter){
      int affectedRecords = 0;

      if( arrayOfParameter == null ){
        // Writes always use the Database property, never DatabaseReader.
        affectedRecords = this.Database.ExecuteCommand(commandString);
      }
      else{
        affectedRecords = this.Database.ExecuteCommand(commandString, arrayOfParameter);
      }

      // The sync log is only written after the command returns. If ExecuteCommand throws, nothing
      // is logged. A null SyncType disables logging entirely.
      if( this.SyncType != null ){
        LocalDatabase localDatabase = new LocalDatabase();

        // Transaction mode logs the kind of change plus the affected row's key values, taken from
        // the parameters.
        if( this.SyncType == DataSyncType.Transaction ){
          SyncCommandType? commandType = null;
          string criteria = null;
          // The command type is detected from the leading keyword, case-insensitively and without
          // trimming. Text that starts with whitespace or any other word matches none, and nothing
          // is logged.
          if( commandString.StartsWith("INSERT", StringComparison.OrdinalIgnoreCase) ){
            commandType = SyncCommandType.Insert;
            // For INSERT and UPDATE, only the key columns' "@key" parameters form the criteria, in
            // Keys order.
            criteria = this.MakeCriteriaByKeys(arrayOfParameter);
          }
          else if( commandString.StartsWith("UPDATE", StringComparison.OrdinalIgnoreCase) ){
            commandType = SyncCommandType.Update;
            criteria = this.MakeCriteriaByKeys(arrayOfParameter);
          }
          else if( commandString.StartsWith("DELETE", StringComparison.OrdinalIgnoreCase) ){
            commandType = SyncCommandType.Delete;
            // For DELETE, every parameter passed is used. For DeleteCommand or
            // DeleteByFirstKeyCommand, these are the key parameters themselves.
            criteria = this.MakeCriteriaByParameters(arrayOfParameter);
          }

          // A command that produces no usable criteria is skipped rather than logged without keys.
          if( commandType != null && !String.IsNullOrEmpty(criteria) ){
            localDatabase.WriteSyncLog(this.TableName, commandType.Value, criteria);
          }
        }
        else{
          // Any other sync type records only that the table changed, with no per-row criteria.
          localDatabase.WriteSyncLog(this.TableName);
        }
      }

      return affectedRecords;
    }


    /// <summary>
    /// SQL実行パラメータ配列から、SyncLogに記録するキー情報を取り出します。
    /// </summary>
    /// <param name="arrayOfParameter">SQL実行パラメータ配列。</param>
    /// <returns>キー文字列。</returns>
    private string MakeCriteriaByKeys(IDbDataParameter[] arrayOfParameter){
      // Without parameters, no row can be identified, so null is returned and the caller skips
      // logging.
      if( null == arrayOfParameter || 0 == arrayOfParameter.Length ){
        return null;
      }

      StringBuilder criteria = new StringBuilder();
      // Example: Keys {"ID", "SEQ"} with parameters @ID = 5 and @SEQ = "A" gives "ID = 5 AND SEQ =
      // 'A'", with the string passed through EscapeString.
      foreach( string key in this.Keys ){
        IDbDataParameter parameter = Array.Find<IDbDataParameter>(arrayOfParameter, delegate(IDbDataParameter p){
          return p.ParameterName == ("@" + key);
        });
        // A key with no matching parameter, or with a null or DBNull value, clears the builder, so
        // the result is the empty string and no entry is written.
        if( !this.AppendCriteriaParameter(criteria, parameter) ){
          break;
        }
      }

      return criteria.ToString();
    }


    /// <summary>
    /// SQL実行パラメータ配列から、SyncLogに記録するキー情報を取り出します。
    /// </summary>
    /// <param name="arrayOfParameter">SQL実行パラメータ配列。</param>
    /// <returns>キー文字列。</returns>
    private string MakeCriteriaByParameters(IDbDataParameter[] arrayOfParameter){
      if( null == arrayOfParameter || 0 == arrayOfParameter.Length ){
        return null;
      }

      StringBuilder criteria = new StringBuilder();
      // Parameters are taken in array order, so the criteria follow the order in which the caller
      // built the list.
      foreach( IDbDataParameter parameter in arrayOfParameter ){
        if( !this.AppendCriteriaParameter(criteria, parameter) ){
          break;
        }
      }

      return criteria.ToString();
    }


    /// <summary>
    /// パラメータの名称と、値を、SyncLogのキー文字列形式で追加します。
    /// </summary>
    /// <param name="criteria">キー文字列出力先。</param>
    /// <param name="parameter">追加したいパラメータ。</param>
    /// <returns>追加できた場合 true。</returns>
    private bool AppendCriteriaParameter(StringBuilder criteria, IDbDataParameter parameter){
      if( null == parameter || null == parameter.Value || parameter.Value == DBNull.Value ){
        // Clearing the builder, and not just skipping this one, makes a partial key list
        // impossible. The criteria are all-or-nothing.
        criteria.Length = 0;
        return false;
      }

      // Drops the first character of the parameter name, the "@" that the builders add, so "@ID"
      // is logged as "ID".
      string name = parameter.ParameterName.Substring(1);

      // " AND " only goes between items, never before the first.
      if( 0 < criteria.Length ){
        criteria.Append(" AND ");
      }

      if( parameter.Value is string ){
        // Strings are quoted and escaped, and date-times are quoted in an invariant format. Other
        // values are written in the invariant culture, so a decimal always has a period.
        criteria.AppendFormat("{0} = '{1}'", name, DatabaseFactory.EscapeString((string)parameter.Value));
      }
      else if( parameter.Value is DateTime ){
        // Written with up to seven fractional-second digits and trailing zeros dropped, using the
        // invariant culture, so the text does not depend on the machine's locale.
        criteria.AppendFormat("{0} = '{1}'", name, ((DateTime)parameter.Value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", System.Globalization.CultureInfo.InvariantCulture));
      }
      else{
        // Example: an int 5 for @ID gives "ID = 5" with no quotes.
        criteria.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0} = {1}", name, parameter.Value);
      }
      return true;
    }

    #endregion // Execute非公開メソッド

    #region 型変換
    
    /// <summary>
    /// <para>Stringからデータベースの値型に変換を行います。</para>
    /// <para>value が空の場合DBNullに変換します。</para>
    /// </summary>
    /// <param name="value">変換のもとになる値。</param>
    /// <returns>変換後の型</returns>
    static public object ToDBString(string value)
    {
      // Both null and "" become DBNull, so an empty string is never stored as such.
      if (value == null || value.Length == 0)
        return DBNull.Value;
      return value;
    }

    /// <summary>
    /// <para>データベースの値型からstringへ変換を行います。</para>
    /// <para>DBNullの場合string.Emptyを返す。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <returns>変換後の型</returns>
    static public string FromDBString(IDataRecord record, int index)
    {
      if (record == null)
        throw new TormetoArgumentException();
      if (record.IsDBNull(index))
        return String.Empty;
      // Trailing whitespace is removed on read, and DBNull reads as "". ToDBString and this method
      // therefore round-trip "" and NULL as the same value.
      return record.GetString(index).TrimEnd();
    }

    /// <summary>
    /// <para>整数型の値からデータベースの値型に変換を行います。</para>
    /// <para>value が 0 の場合、DBNullに変換します。</para>
    /// </summary>
    /// <param name="value">変換のもとになる値。</param>
    /// <returns>変換後の型</returns>
    static public object ToDBInt(int value)
    {
      // Zero is written as DBNull, and FromDBInt reads DBNull back as 0, so a stored zero and NULL
      // cannot be told apart after a round trip. The same holds for short and long.
      if (value == 0)
        return DBNull.Value;
      return value;
    }

    /// <summary>
    /// <para>データベースの値型から整数型へ変換を行います。</para>
    /// <para>DBNullの場合0を返す。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <returns>変換後の型</returns>
    static public int FromDBInt(IDataRecord record, int index)
    {
      if (record == null)
        throw new TormetoArgumentException();
      if (record.IsDBNull(index))
        return 0;
      return record.GetInt32(index);
    }

    /// <summary>
    /// <para>データベースの値型から10進数型へ変換を行います。</para>
    /// <para>DBNullの場合0を返す。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <returns>変換後の型</returns>
    static public decimal FromDBDecimal(IDataRecord record, int index)
    {
      if (record == null)
        throw new TormetoArgumentException();
      if (record.IsDBNull(index))
        return 0;
      // DBNull reads as 0m. Any other value must be readable by the provider's GetDecimal.
      return record.GetDecimal(index);
    }

    /// <summary>
    /// <para>短整数型の値からデータベースの値型に変換を行います。</para>
    /// <para>value が 0 の場合、DBNullに変換します。</para>
    /// </summary>
    /// <param name="value">変換のもとになる値。</param>
    /// <returns>変換後の型</returns>
    static public object ToDBShort(short value)
    {
      if (value == 0)
        return DBNull.Value;
      return value;
    }

    /// <summary>
    /// <para>データベースの値型から短整数型へ変換を行います。</para>
    /// <para>DBNullの場合0を返す。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <returns>変換後の型</returns>
    static public short FromDBShort(IDataRecord record, int index)
    {
      if (record == null)
        throw new TormetoArgumentException();
      if (record.IsDBNull(index))
        return 0;
      return record.GetInt16(index);
    }

    /// <summary>
    /// <para>長整数型の値からデータベースの値型に変換を行います。</para>
    /// <para>valueが0の場合DBNullに変換します。</para>
    /// </summary>
    /// <param name="value">変換のもとになる値。</param>
    /// <returns>変換後の型</returns>
    static public object ToDBLong(long value)
    {
      if (value == 0)
        return DBNull.Value;
      return value;
    }

    /// <summary>
    /// <para>データベースの値型から長整数型へ変換を行います。</para>
    /// <para>DBNullの場合0を返す。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <returns>変換後の型</returns>
    static public long FromDBLong(IDataRecord record, int index)
    {
      if (record == null)
        throw new TormetoArgumentException();
      if (record.IsDBNull(index))
        return 0;
      return record.GetInt64(index);
    }

    /// <summary>
    /// <para>DateTime型の値からデータベースの値型に変換を行います。</para>
    /// <para>value が空であった場合、データベースでの空値に変換します。</para>
    /// </summary>
    /// <param name="value">変換のもとになる値。</param>
    /// <returns>変換後の型</returns>
    static public bool FromDBBool(IDataRecord record, int index)
    {
      // Flags are stored as a number (0 or 1); NULL reads as false.
      if (record == null)
        throw new TormetoArgumentException();
      // GetValue combined with Convert accepts any numeric or bool column type. Any nonzero value
      // reads as true.
      return !record.IsDBNull(index) && Convert.ToInt32(record.GetValue(index)) != 0;
    }

    /// <summary>
    /// Empty dates are written as DateTimeExtension.DbEmpty rather than DBNull. FromDBDateTime maps
    /// that value back to DateTimeExtension.Empty, so the round trip keeps the empty value.
    /// </summary>
    static public object ToDBDateTime(DateTime value)
    {
      if (value.IsEmpty())
        return DateTimeExtension.DbEmpty;
      return value;
    }

    /// <summary>
    /// <para>データベースの値型からDateTime型へ変換を行います。</para>
    /// <para>DBNullの場合DateTimeでの空値を返す。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <returns>変換後の型</returns>
    static public DateTime FromDBDateTime(IDataRecord record, int index)
    {
      if (record == null)
        throw new TormetoArgumentException();
      // Both a NULL column and the stored DbEmpty value read back as DateTimeExtension.Empty.
      if (record.IsDBNull(index))
        return DateTimeExtension.Empty;
      DateTime dt = record.GetDateTime(index);
      if (dt.IsDbEmpty())
        return DateTimeExtension.Empty;
      return dt;
    }

    /// <summary>
    /// <para>データベースの値型からColor型へ変換を行います。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <param name="defaultColor">色が取得できなかった時に返すデフォルト値</param>
    /// <returns>変換後の型</returns>
    static public Color FromDBColor(IDataRecord record, int index, Color defaultColor)
    {
      // A null record throws inside FromDBString. A NULL or blank-only column gives "" there and
      // so returns the default.
      string colorText = FromDBString(record, index);
      if (String.IsNullOrEmpty(colorText))
        return defaultColor;

      try
      {
        // The invariant-culture parse accepts names such as "Red" and forms such as "255, 0, 0".
        // Any parse failure falls back to the default color.
        return (Color)new ColorConverter().ConvertFromInvariantString(colorText);
      }
      catch(Exception)
      {
        // Unknown names or malformed component lists return the default instead of throwing.
        return defaultColor;
      }
    }

    /// <summary>
    /// <para>データベースの値型からColor型へ変換を行います。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <returns>変換後の型</returns>
    static public Color FromDBColor(IDataRecord record, int index)
    {
      // The default color for an absent or unreadable value is SystemColors.WindowText.
      return FromDBColor(record, index, SystemColors.WindowText);
    }

    /// <summary>
    /// <para>データベースの値型から複数バイトのデータ型へ変換を行います。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <returns>変換後の型</returns>
    static public byte[] FromDBBytes(IDataRecord record, int index)
    {
      if (record == null)
        throw new TormetoArgumentException();
      // NULL reads as null rather than an empty array.
      if (record.IsDBNull(index))
        return null;
      // The cast throws InvalidCastException if the column value is not a byte array.
      return (byte[])record.GetValue(index);
    }

    /// <summary>
    /// <para>複数バイトのデータ型からデータベースの値型に変換を行います。</para>
    /// <paramref name="value"/>がnullまたは空のバイト配列であった場合、DBNullに変換します。
    /// </summary>
    /// <param name="value">変換対象のバイト配列。</param>
    /// <returns>変換後の値。</returns>
    static public object ToDBBytes(byte[] value)
    {
      // An empty array is written as DBNull, so it reads back as null through FromDBBytes.
      if (value == null || value.Length == 0)
        return DBNull.Value;
      return value;
    }

    /// <summary>
    /// <para>データベースの値型から日付型へ変換を行います。</para>
    /// <para>DBNullの場合null返す。</para>
    /// </summary>
    /// <param name="record">IDataRecordインターフェイスを実装するオブジェクト</param>
    /// <param name="index">列のインデックス</param>
    /// <returns>変換後の型</returns>
    static public DateTime? GetDateTimeNullable(IDataRecord record, int index)
    {
      if (record == null)
        throw new TormetoArgumentException();

      // This maps only NULL to null. Unlike FromDBDateTime, a stored DbEmpty value is returned
      // as-is.
      if (record.IsDBNull(index))
        return null;

      return record.GetDateTime(index);
    }
    #endregion // 型変換


    #region 内部処理
    /// <summary>
    /// Keysのリストを使用して検索条件句を追加します。
    /// </summary>
    /// <param name="query">検索条件句を追加するコマンド文字列</param>
    /// <remarks>キー列の指定に使用</remarks>
    protected void WhereKeys(ref StringBuilder query){
      // The builder is extended in place. The ref parameter does not replace it.
      if ((null == query))	{
        throw new ArgumentNullException("query", "引数 query に null を指定することはできません。");
      }
      // No keys means no WHERE clause at all, so key-based SELECT, UPDATE and DELETE statements
      // then apply to the whole table.
      if( null == this.Keys || 0 == this.Keys.Length ){
        return;
      }

      query.Append(" WHERE ");

      foreach( string key in this.Keys ){
        // Keys are compared by value with the first key, so every later key whose name differs
        // from it gets "AND " in front.
        if( key != this.Keys[0] ){
          query.Append("AND ");
        }
        query.Append(key);
        query.Append(" = ");

        query.Append("@");
        query.Append(key);
        query.Append(" ");
      }
      
      // With Keys {"ID", "SEQ"}, the loop yields " WHERE ID = @ID AND SEQ = @SEQ " and this
      // removes the final space.
      query.Remove(query.Length - 1, 1);
    }
    
    /// <summary>
    /// モデルレイヤー切替時のRDB名を使用するようにテーブル名を取得します。
    /// </summary>
    /// <value>テーブル名</value>
    protected string TableForArea{
      get{
        // Every generated statement takes its table name from here, so it receives TableName's
        // trimming and quoting.
        return this.TableName;
      }
    }
    #endregion // 内部処理

  }
}
