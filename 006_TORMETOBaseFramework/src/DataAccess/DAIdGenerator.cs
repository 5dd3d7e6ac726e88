/*
 * Hands out blocks of consecutive integer IDs for each unit and table name, backed by a counter
 * row in Common_Unit_MaxId. The public New and Reset methods can first open a session through
 * BeginNewSession, with a transaction on the default path, and then delegate to NewCore or
 * ResetCore. NewCore chooses a path by server type. The default path increments the counter with
 * SQL and inserts a zero row first when none exists, while the SaaS paths send a JSON get_newid
 * request. Every New path returns the first ID of the block, computed from the counter's new
 * value. The unit ID comes from the constructor when one is given, otherwise from the current
 * BPContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Security.Permissions;
using TORMETO.BaseFramework.DB;
using Newtonsoft.Json;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// データベースのIDカウンターを管理するクラスです。
    /// </summary>
    [DebuggerStepThrough,
     ExceptionContext(Subject, Code + "0009000", ServerLayerType.DataAccess),
     LoggingContext,
     SessionContext(SessionMode.SemiAuto),
     SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    public class DAIdGenerator : ContextBoundObject, IDAIdGenerator
    {
        #region メンバー定義

        /// <summary>
        /// Subject and Code feed the ExceptionContext attribute on the class, which joins Code with
        /// a fixed suffix.
        /// </summary>
        internal const string Subject = "新規ID";
        internal const string Code    = "DAIDG";

        /// <summary>
        /// Counter table with one row per unit ID and table name, holding the highest ID issued so
        /// far.
        /// </summary>
        public const  string MaxIdTable = "Common_Unit_MaxId";  // ID管理テーブル

        internal const int TableNameLength = 64;

        /// <summary>
        /// Unit ID fixed by the second constructor; it is null when the parameterless constructor
        /// is used.
        /// </summary>
        private readonly string m_AdhocUnitId;

        private string GetUnitId(BPContext context)
        {
            // A non-empty constructor value wins over the context's UnitId, so one generator can
            // issue IDs for a different unit than the session's.
            if (!string.IsNullOrEmpty(m_AdhocUnitId))
                return m_AdhocUnitId;

            return context.UnitId;
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DAIdGenerator()
        {
        }

        /// <summary>
        /// 単位ID指定のコンストラクタです。
        /// </summary>
        /// <param name="unitId">単位ID。</param>
        public DAIdGenerator(string unitId)
        {
            m_AdhocUnitId = unitId;
        }

        /// <summary>
        /// 新規IDを取得します。（UnitId は BPContext から設定されます。）
        /// </summary>
        /// <param name="tableName">テーブル名。</param>
        /// <returns>新規ＩＤ。</returns>
        [MethodException(ExceptionVerbType.Update)]
        public int New(string tableName)
        {
            // Opens a session and a transaction before reserving a single ID.
            return this.NewCore(tableName, 1, newSession: true);
        }

        /// <summary>
        /// 指定した個数分の新規IDを取得します。
        /// </summary>
        /// <param name="tableName">テーブル名。</param>
        /// <param name="newIdCount">新規ID個数。</param>
        /// <returns>新規ＩＤ。</returns>
        [MethodException(ExceptionVerbType.Update)]
        public int New(string tableName, int newIdCount)
        {
            return this.NewCore(tableName, newIdCount, newSession: true);
        }

        /// <summary>
        /// 新規IDを取得します。（現在の範囲内でトランザクションなどを開始しません。）
        /// </summary>
        /// <param name="tableName">テーブル名。</param>
        /// <returns>新規ＩＤ。</returns>
        [MethodException(ExceptionVerbType.Update)]
        public int NewInCurrentSession(string tableName)
        {
            // Uses whatever session and transaction the caller already has.
            return this.NewCore(tableName, 1, newSession: false);
        }

        /// <summary>
        /// 指定した個数分の新規IDを取得します。（現在の範囲内でトランザクションなどを開始しません。）
        /// </summary>
        /// <param name="tableName">テーブル名。</param>
        /// <param name="newIdCount">新規ID個数。</param>
        /// <returns>新規ＩＤ。</returns>
        [MethodException(ExceptionVerbType.Update)]
        public int NewInCurrentSession(string tableName, int newIdCount)
        {
            return this.NewCore(tableName, newIdCount, newSession: false);
        }

        /// <summary>
        /// 新規IDを再設定します。
        /// </summary>
        /// <param name="tableName">テーブル名。</param>
        /// <returns>成功した場合は true。</returns>
        /// <remarks>
        /// ローカルのみで実行するようにしてください。
        /// </remarks>
        [MethodException(ExceptionVerbType.Delete)]
        public bool Reset(string tableName)
        {
            return this.ResetCore(tableName, newSession: true);
        }

        /// <summary>
        /// 新規IDを再設定します。（新しいトランザクションを含むスコープを開始しません。）
        /// </summary>
        /// <param name="tableName">テーブル名。</param>
        /// <returns>成功した場合は true。</returns>
        [MethodException(ExceptionVerbType.Delete)]
        public bool ResetInCurrentSession(string tableName)
        {
            return this.ResetCore(tableName, newSession: false);
        }

        private bool ResetCore(string tableName, bool newSession)
        {
            if (newSession)
            {
                // With newSession, Reset opens a session and a transaction, just as New does.
                BeginNewSession();
            }

            String commandText = String.Format("DELETE FROM {0} {1}",
                                               MaxIdTable,
                                               WhereTablePhrase);

            IDbDataParameter[] parameters = this.CreateCommandParameters(tableName);

            Database db = new Database();
            // Deletes the counter row and returns true only when exactly one row was removed. The
            // next New recreates the row at zero, so numbering restarts at 1.
            return db.ExecuteCommand(commandText, parameters) == 1;
        }

        /// <summary>
        /// カレントIDを取得します。（現在の範囲でトランザクションなどを開始しません。）
        /// </summary>
        /// <param name="tableName">テーブル名。</param>
        /// <returns>カレントＩＤ。</returns>
        [MethodException(ExceptionVerbType.Select)]
        public int Peek(string tableName)
        {
            // Reads the counter without changing it and without opening a session.
            String commandText = String.Format("SELECT MaxId FROM {0} {1}",
                                               MaxIdTable,
                                               WhereTablePhrase);

            IDbDataParameter[] parameters = this.CreateCommandParameters(tableName);

            Database db = new Database();
            Object oValue = db.ExecuteScalar(commandText, parameters);
            // A missing row means no ID has been issued yet, reported as 0; the unboxing cast
            // below requires the provider to return an int.
            if (oValue == null || oValue == System.DBNull.Value)
            {
                return 0;
            }
            return (int)oValue;
        }
        #endregion

        #region プライベートメソッド

        private int NewCore(string tableName, int newIdCount, bool newSession)
        {
            // SaaS servers generate IDs remotely through a request that depends on the client
            // type; every other server type uses the SQL counter table directly.
            if (DatabaseFactory.ServerType == DatabaseServerType.SaaS)
            {
                switch (DatabaseFactory.SaasClientType)
                {
                    case SaasClientType.SaasClient:
                        return this.NewCore_SaasClient(tableName, newIdCount, newSession);
                    case SaasClientType.SaasClient2:
                        return this.NewCore_SaasClient2(tableName, newIdCount, newSession);
                    default:
                        // Any SaaS client type without a branch above is rejected.
                        throw new InvalidOperationException(
                            string.Format("{0}.{1} は DatabaseFactory.ServerType が {2} かつ DatabaseFactory.SaasClientType が {3} の場合に使用できません。",
                                          "DAIdGenerator",
                                          "NewCore",
                                          DatabaseFactory.ServerType,
                                          DatabaseFactory.SaasClientType));
                }
            }
            else
                return this.NewCore_Default(tableName, newIdCount, newSession);
        }

        private int NewCore_Default(string tableName, int newIdCount, bool newSession)
        {
            if (newSession)
            {
                // Trying the update first means an existing row is incremented with a single
                // statement; only a missing row costs the insert and a second update.
                BeginNewSession();
            }

            Database db = new Database();
            int maxId;

            // まず最大値管理テーブルを更新してみて…
            if (this.UpdateMaxIdCount(db, tableName, newIdCount, out maxId) <= 0)
            {
                // 更新できなかった場合は、テーブルに最大値管理テーブルにレコードを追加して
                this.InsertMaxId(db, tableName);

                // 再度最大値管理テーブルを更新して、更新後の最大値を取得
                this.UpdateMaxIdCount(db, tableName, newIdCount, out maxId);
            }

            // Example: with MaxId 5 and newIdCount 3, the counter becomes 8 and 6 is returned,
            // reserving 6, 7 and 8. On the first call for a table, the first update matches no
            // row, the row is inserted with 0, the second update gives 3, and 1 is returned.
            return maxId - newIdCount + 1;
        }

        private int NewCore_SaasClient(string tableName, int newIdCount, bool newSession)
        {
            if (newSession)
            {
                // The SaaS paths open a session without a transaction.
                BeginNewSession(transaction: false);
            }

            var db = new Database();
            var context = CallContextAccessor.GetBPContext();

            var argsValues = new Dictionary<string, object>();
            argsValues["database_name"] = context.LogOnDataArea;
            argsValues["unit_id"] = GetUnitId(context);
            argsValues["table_name"] = tableName;
            argsValues["count"] = newIdCount;

            var commandValues = new Dictionary<string, object>();
            commandValues["func"] = "get_newid";
            commandValues["args"] = argsValues;

            // The request text is "APP JSON " followed by an object with func "get_newid" and args
            // database_name, unit_id, table_name and count; the integer that ExecuteCommand
            // returns is used as the new counter value.
            string commandText = string.Format("APP JSON {0}", JsonConvert.SerializeObject(commandValues));

            // 最大値管理テーブルの最大値を加算し、更新後の最大値を取得する関数
            int maxId = db.ExecuteCommand(commandText);
            // 最大値管理テーブルに未登録の場合、デフォルトの０に番号を加算
            return maxId - newIdCount + 1;
        }

        private int NewCore_SaasClient2(string tableName, int newIdCount, bool newSession)
        {
            if (newSession)
            {
                BeginNewSession(transaction: false);
            }

            var db = new Database();
            var context = CallContextAccessor.GetBPContext();

            var argsValues = new Dictionary<string, object>();
            argsValues["database_name"] = context.LogOnDataArea;
            argsValues["unit_id"] = GetUnitId(context);
            argsValues["table_name"] = tableName;
            argsValues["count"] = newIdCount;

            var commandValues = new Dictionary<string, object>();
            commandValues["func"] = "get_newid";
            commandValues["args"] = argsValues;

            string commandText = string.Format("APP JSON {0}", JsonConvert.SerializeObject(commandValues));
            // Sends the same request as the SaasClient path, but reads the new counter value as a
            // scalar unboxed to int instead of taking ExecuteCommand's return value.
            int maxId = (int)db.ExecuteScalar(commandText);

            return maxId - newIdCount + 1;
        }

        /// <summary>
        /// 新規ID用の最大値管理テーブルの内容を更新し、更新後の最大値を取得します。
        /// </summary>
        /// <param name="db">データベース管理クラス。</param>
        /// <param name="tableName">テーブル名。</param>
        /// <param name="newIdCount">新規ID個数。</param>
        /// <param name="addedMaxId">[out]更新後の最大ID。</param>
        /// <returns>更新処理件数。</returns>
        private int UpdateMaxIdCount(Database db, string tableName, int newIdCount, out int addedMaxId)
        {
            var context = CallContextAccessor.GetBPContext();
            // Stays 0 when no row matched, so callers must test the returned count rather than the
            // out value.
            addedMaxId = 0;

            String commandText = String.Format("UPDATE {0} SET MaxId = MaxId + @NewIdCount {1}",
                MaxIdTable,
                WhereTablePhrase);

            // This statement needs three parameters because it also binds @NewIdCount; the
            // follow-up SELECT needs only the two from CreateCommandParameters.
            IDbDataParameter[] parameters = new IDbDataParameter[3];
            parameters[0] = DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10,
                this.GetUnitId(context));
                
            parameters[1] = DatabaseFactory.CreateParameter("@TableName", DbType.String, DAIdGenerator.TableNameLength,
                tableName);
            parameters[2] = DatabaseFactory.CreateParameter("@NewIdCount", DbType.Int32,
                newIdCount);

            int updateCount = db.ExecuteCommand(commandText, parameters);
            if (0 < updateCount)
            {
                // MaxId値を取得
                String selectText = String.Format("SELECT MaxId FROM {0} {1}",
                    MaxIdTable,
                    WhereTablePhrase);

                IDbDataParameter[] parameters2 = this.CreateCommandParameters(tableName);

                // Convert.ToInt32 accepts whatever numeric type the provider returns for MaxId.
                Object oMaxId = db.ExecuteScalar(selectText, parameters2);
                // 変換して返す
                addedMaxId = Convert.ToInt32(oMaxId);
            }

            return updateCount;
        }

        /// <summary>
        /// 最大値管理テーブルにレコードを挿入します。
        /// </summary>
        /// <param name="db">データベース管理クラス。</param>
        /// <param name="tableName">テーブル名。</param>
        private void InsertMaxId(Database db, string tableName)
        {
            // The inserted values rely on the table's columns being in the order unit ID, table
            // name, counter.
            String commandText = String.Format("INSERT INTO {0} VALUES (@UnitId, @TableName, 0)",
                MaxIdTable);

            IDbDataParameter[] parameters = this.CreateCommandParameters(tableName);

            try
            {
                db.ExecuteCommand(commandText, parameters);
            }
            catch (DuplicateKeyConstraintException)
            {
                // 他のユーザが挿入済みの場合はコンストラクトエラーになるので
                // 例外チェックしておく。（更新処理を先に試行しているから大きな問題ではない。）
            }
        }

        private static void BeginNewSession(bool transaction = true)
        {
            var context = CallContextAccessor.GetBPContext();
            // A connection must already be in progress; otherwise this throws instead of opening
            // one.
            if (!context.IsInConnection)
                throw new TormetoDAException("セッションが開始されていない状態でDAIdGeneratorが呼び出されました。");

            context.OpenSessionInCurrentDatabase();

            // The default paths run inside the transaction started here; the SaaS paths pass false
            // and skip it.
            if (transaction)
                context.BeginTransaction();
        }

        #endregion

        private static string WhereTablePhrase
        {
            // Shared filter that identifies one counter row; every statement that uses it must
            // bind @UnitId and @TableName.
            get { return "WHERE (UnitId = @UnitId) AND (TableName = @TableName)"; }
        }

        #region プライベートメソッド

        private IDbDataParameter[] CreateCommandParameters(string tableName)
        {
            var context = CallContextAccessor.GetBPContext();

            // @UnitId is bound as a string of size 10 and @TableName with size TableNameLength,
            // matching UpdateMaxIdCount.
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            parameters[0] = DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10,
                this.GetUnitId(context));

            parameters[1] = DatabaseFactory.CreateParameter("@TableName", DbType.String, DAIdGenerator.TableNameLength,
                tableName);

            return parameters;
        }

        #endregion
    }
}
