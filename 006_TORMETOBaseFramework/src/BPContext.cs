/*
 * Manages a stack of database sessions for one business-process execution and reports the
 * connection state of the session on top. Each Open method gets a session from GetPreparedSession,
 * opens a database on it and pushes it with PushOpenedSession. CloseSession closes the top session
 * and pops it, but the root created in the constructor stays. The class also keeps a list of
 * operation-log summaries whose last entry is current, a lazily created cache dictionary, and a
 * cached previous-term data area.
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security.Permissions;
using TORMETO.BaseFramework.DB;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// BPの実行状態と利用者状態を管理するクラスです (.NET のみ)。
    /// <para>BPの実行状態に関する情報には、BPのどこからでも共通のアクセスが可能です</para>
    /// <para>
    /// このクラスのパブリックメソッドを直接呼び出すことは通常ありません。
    /// Business.BPController でメソッドの実行を管理しているため、
    /// Business や DataAccess の中では、表題にある以下のプロパティから間接的に利用してください。
    /// <list type="bullet">
    ///     <item>Business.BPController の CurrentSession.Context プロパティ</item>
    ///     <item>DataAccess.DataAccessorControllerBase の Context プロパティ</item>
    /// </list>
    /// </para>
    /// </summary>
    [DebuggerStepThrough()]
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    [SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.Infrastructure)]
    public class BPContext
    {
        /// <summary>
        /// 業務オペレーションログ用のデータベース名です。
        /// </summary>
        internal string SystemOpLogDataArea
        {
            get;
            set;
        }

        /// <summary>
        /// When true, OpenMasterSession opens LegacyMasterDatabaseName instead of
        /// MasterDatabaseName.
        /// </summary>
        public bool LegacySessionMode
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until the first read of Cache creates it.
        /// </summary>
        private Dictionary<string, object> m_CacheDictionary = null;

        /// <summary>
        /// The bottom entry is the root session from the constructor and the top is the current
        /// session. This class pops only when more than one entry is present.
        /// </summary>
        private Stack m_Sessions = new Stack();

        /// <summary>
        /// The last entry is the current summary. The constructor and ClearOpLogSummarySet always
        /// leave at least one entry, so CurrentOpLog can index it.
        /// </summary>
        private List<OpLogEntry> m_OpLogEntries = new List<OpLogEntry>();

        /// <summary>
        /// Only a non-empty value counts as cached, and no member of this class resets it.
        /// </summary>
        private string m_PreviousTermDataAreaCache = null;

        private const string TormetoOpDatabaseName = "TormetoOp";
        private const string TormetoLmDatabaseName = "TormetoLm";
        /// <summary>
        /// Assigned as the unit of sessions opened by OpenTormetoLmSession.
        /// </summary>
        private const string TormetoLmUnitId = "LMUnit";

        #region BPContext constructor

        /// <summary>
        /// BPContextオブジェクトを作成します。
        /// </summary>
        public BPContext()
        {
            // Creates the first summary entry before any session exists, so CurrentOpLog is valid
            // from construction on.
            this.NextOpLogSummary();

            // Pushes the unconnected root session, which GetPreparedSession reuses for the first
            // open.
            this.m_Sessions.Push(this.CreateDatabaseSession(null));
        }

        /// <summary>
        /// 新しいセッションを作成します。
        /// </summary>
        /// <param name="previousSession">直前のセッション</param>
        protected virtual DatabaseSession CreateDatabaseSession(DatabaseSession previousSession)
        {
            // A null previous session yields a root session; otherwise the new session is built
            // from the previous one. The method is virtual, so derived classes can change how
            // sessions are built.
            DatabaseSession session = null;
            if (previousSession == null)
            {
                session = new DatabaseSession();
            }
            else
            {
                session = new DatabaseSession(previousSession);
            }
            return session;
        }

        #endregion

        /// <summary>
        /// 派生クラスに Stack オブジェクトの利用を許可します。
        /// </summary>
        protected Stack ProtectedSessions
        {
            get
            {
                return this.m_Sessions;
            }
        }

        /// <summary>
        /// 現在処理が行われているデータベースセッションです。
        /// </summary>
        /// <value>アクティブなセッション、またはセッションが存在しなければ null 参照</value>
        public DatabaseSession Session
        {
            get
            {
                if (this.m_Sessions == null || this.m_Sessions.Count == 0)
                {
                    return null;
                }
                return (DatabaseSession)this.m_Sessions.Peek();
            }
        }

        /// <summary>
        /// セッションの配列を取得します。
        /// </summary>
        /// <returns>DatabaseSession オブジェクトの配列</returns>
        public DatabaseSession[] GetSessionArray()
        {
            // Stack.ToArray returns items in pop order, so index 0 is the current session and the
            // last element is the root.
            return Array.ConvertAll<object, DatabaseSession>(
                this.m_Sessions.ToArray(),
                delegate(object obj) { return obj as DatabaseSession; }
            );
        }

        /// <summary>
        /// アクティブなデータベースセッション数を返します。
        /// </summary>
        /// <value>
        /// 0 以上の数
        /// </value>
        public int SessionCount
        {
            get
            {
                if (this.m_Sessions == null)
                {
                    return 0;
                }

                // With nested sessions, every stack entry is counted. A root plus two pushed
                // sessions gives 3.
                if (1 < this.m_Sessions.Count)
                {
                    return this.m_Sessions.Count;
                }

                // Only the root remains, so it counts as 1 when connected and 0 when closed.
                if (!this.Session.IsInConnection)
                {
                    return 0;
                }
                return 1;
            }
        }

        /// <summary>
        /// 現在のセッションがデータベースへ接続中か否かを取得します。
        /// </summary>
        /// <value>現在のセッションが接続中の場合 true</value>
        public bool IsInConnection
        {
            get
            {
                DatabaseSession session = this.Session;
                if (session == null)
                {
                    return false;
                }
                return session.IsInConnection;
            }
        }

        /// <summary>
        /// 現在のセッションがトランザクション制御下にあるか取得します。
        /// </summary>
        /// <value>現在のセッションがトランザクション下の場合 true</value>
        public bool IsInTransaction
        {
            get
            {
                DatabaseSession session = this.Session;
                if (session == null)
                {
                    return false;
                }
                return session.IsInTransaction;
            }
        }

        /// <summary>
        /// 現在のセッションがデータエリアへ接続中か否かを取得します。
        /// </summary>
        /// <value>データエリアへ接続中の場合 true</value>
        public bool IsDataAreaConnected
        {
            get
            {
                DatabaseSession session = this.Session;
                if (session == null || !session.IsInConnection)
                {
                    return false;
                }

                // Reading SystemAreaName below builds a derived session on each call.
                string databaseName = session.ConnectionDatabaseName;

                // Any connected database other than the system area, TormetoOp or TormetoLm
                // counts as a data area.
                if (databaseName != this.SystemAreaName
                    && databaseName != TormetoOpDatabaseName
                    && databaseName != TormetoLmDatabaseName)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 現在のセッションがシステムデータエリアへ接続中か否かを取得します。
        /// </summary>
        /// <value>システムデータエリアへ接続中の場合 true</value>
        public bool IsSystemAreaConnected
        {
            get
            {
                DatabaseSession session = this.Session;
                if (session == null || !session.IsInConnection)
                {
                    return false;
                }
                if (session.ConnectionDatabaseName == this.SystemAreaName)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 現在のセッションが財務OpDBへ接続中か否かを取得します。
        /// </summary>
        /// <value>財務OpDBへ接続中の場合 true</value>
        public bool IsTormetoOpConnected
        {
            get
            {
                DatabaseSession session = this.Session;
                if (session == null || !session.IsInConnection)
                {
                    return false;
                }
                if (session.ConnectionDatabaseName == TormetoOpDatabaseName)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 現在のセッションが財務マスタDBへ接続中か否かを取得します。
        /// </summary>
        /// <value>財務マスタDBへ接続中の場合 true</value>
        public bool IsTormetoLmConnected
        {
            get
            {
                DatabaseSession session = this.Session;
                if (session == null || !session.IsInConnection)
                {
                    return false;
                }
                if (session.ConnectionDatabaseName == TormetoLmDatabaseName)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 現在のセッションのログオン利用者識別子です。
        /// </summary>
        /// <value>現在のセッションのログオン利用者識別子、またはセッションがなければ空文字列</value>
        public string LogOnUserId
        {
            get
            {
                DatabaseSession session = this.Session;
                if (session == null)
                {
                    return string.Empty;
                }
                return session.LogOnUserId;
            }
        }

        /// <summary>
        /// 代行ログオン利用者識別子です。
        /// </summary>
        /// <value>代行ログオン利用者識別子 (CallerId の BackupLogOnId/BackupAdhocUserId を参照)、または代行ログオンではなければ null 参照</value>
        public string BackupLogOnUserId
        {
            get
            {
                // The caller settings only decide whether a backup logon applies. The id itself is
                // fetched through a new session derived from the current one.
                if (!string.IsNullOrEmpty(this.Session.CallerId))
                {
                    CallerIdSettings callerSettings = CallerIdSettings.Parse(this.Session.CallerId);
                    if (callerSettings.ContainsKey("BackupLogOnId")
                        || callerSettings.ContainsKey("BackupAdhocUserId"))
                    {
                        return this.CreateDatabaseSession(this.Session).GetBackupLogOnUserId();
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// ログオン時のデータエリアです。
        /// </summary>
        /// <value>ログオン時のデータエリア、またはセッションがなければ空文字列</value>
        public string LogOnDataArea
        {
            get
            {
                DatabaseSession session = this.Session;
                if (session == null)
                {
                    return string.Empty;
                }
                return session.LogOnDataArea;
            }
        }

        /// <summary>
        /// 過年度のデータエリア名です。
        /// </summary>
        public string PreviousTermDataArea
        {
            get
            {
                // A null or empty cached value falls through and is computed again.
                if (!string.IsNullOrEmpty(this.m_PreviousTermDataAreaCache))
                {
                    return this.m_PreviousTermDataAreaCache;
                }

                string dataArea = this.LogOnDataArea;

                string switchArea = null;
                // A SwitchDataArea in the caller settings takes precedence over the logon area, so
                // logon "A" with switch "B" looks up the previous term for "B".
                if (TryGetSwitchDataArea(this.Session, out switchArea))
                {
                    dataArea = switchArea;
                }

                if (string.IsNullOrEmpty(dataArea))
                {
                    // With no area to start from, null is returned and nothing is cached.
                    return null;
                }

                DatabaseSession newSession = this.CreateDatabaseSession(this.Session);
                this.m_PreviousTermDataAreaCache = newSession.GetPreviousTermDataArea(dataArea);
                return this.m_PreviousTermDataAreaCache;
            }
        }

        /// <summary>
        /// 現在処理中のデータベース名です。
        /// </summary>
        /// <value>現在処理中のデータベース名、またはセッションがなければ空文字列</value>
        public string DatabaseName
        {
            get
            {
                DatabaseSession session = this.Session;
                if (session == null)
                {
                    return string.Empty;
                }
                return session.ConnectionDatabaseName;
            }
        }

        /// <summary>
        /// システムデータエリアのデータベース名を取得します。
        /// </summary>
        public string SystemAreaName
        {
            get
            {
                // Builds a new session derived from the current one on every read to obtain the
                // name.
                return this.CreateDatabaseSession(this.Session).SystemAreaName;
            }
        }

        /// <summary>
        /// 起動アプリケーション識別子です。
        /// </summary>
        /// <value>起動アプリケーション識別子</value>
        public string AppId
        {
            get
            {
                return this.Session.AppId;
            }
        }

        /// <summary>
        /// 起動アプリケーション識別子がパラメタと前方一致するか否かを取得します。
        /// </summary>
        /// <param name="appPrefix">等号の代わりに前方一致で AppId と比較する値</param>
        /// <returns><paramref name="appPrefix"/> に前方一致すると true</returns>
        public bool MatchApp(string appPrefix)
        {
            // String.StartsWith throws ArgumentNullException for a null prefix, and an empty
            // prefix matches any id.
            return this.AppId.StartsWith(appPrefix);
        }

        /// <summary>
        /// 利用者部門識別子です。
        /// </summary>
        /// <value>利用者部門識別子</value>
        public string UnitId
        {
            get
            {
                // Asks the current session to load the caller's unit when it has none, then reads
                // the unit from that same session.
                if (string.IsNullOrEmpty(this.Session.UnitId))
                {
                    this.Session.LoadCallerUnitId();
                }

                return this.Session.UnitId;
            }
        }

        /// <summary>
        /// セッションを開始します。
        /// </summary>
        /// <exception cref="TormetoSessionNotAvailableException">接続先のデータエリアが取得できない場合に発生</exception>
        public virtual void OpenSession()
        {
            DatabaseSession session = this.GetPreparedSession();
            if (session == null)
            {
                return;
            }

            // The area name is taken from the prepared session, which is the root or a session
            // derived from the top.
            string areaName = session.CurrentAreaName;

            if (string.IsNullOrEmpty(areaName))
            {
                // Nothing has been opened or pushed yet when this is thrown, so the stack is
                // unchanged.
                throw new TormetoSessionNotAvailableException("このユーザーのログオン情報が削除されています。");
            }

            session.Open(areaName);

            // Pushed before the database switch, so the switch applies to the session already on
            // top of the stack.
            this.PushOpenedSession(session);

            string switchArea = null;
            if (TryGetSwitchDataArea(session, out switchArea))
            {
                session.ChangeDatabase(switchArea);
            }
        }

        /// <summary>
        /// 行き先がSwitchDataArea指定か調べる
        /// </summary>
        /// <param name="targetSession"></param>
        /// <param name="switchAreaName"></param>
        /// <returns>行き先がSwitchDataAreaか</returns>
        private static bool TryGetSwitchDataArea(DatabaseSession targetSession, out string switchAreaName)
        {
            // Returns true only when the caller settings contain SwitchDataArea with a non-empty
            // value. A missing key or an empty value gives false with a null name.
            switchAreaName = null;
            if (!string.IsNullOrEmpty(targetSession.CallerId))
            {
                CallerIdSettings callerSettings = CallerIdSettings.Parse(targetSession.CallerId);
                if (callerSettings.ContainsKey("SwitchDataArea"))
                {
                    string callerArea = callerSettings["SwitchDataArea"];
                    if (!string.IsNullOrEmpty(callerArea))
                    {
                        switchAreaName = callerArea;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// システムデータエリアのセッションを開始します。
        /// </summary>
        public virtual void OpenSystemSession()
        {
            DatabaseSession session = this.GetPreparedSession();
            if (session == null)
            {
                return;
            }
            // Runs before Open; if it throws, nothing is opened or pushed.
            BPContext.LoadLogOnUser(session);

            session.Open(session.SystemAreaName);

            this.PushOpenedSession(session);
        }

        /// <summary>
        /// 財務OpDBのセッションを開始します。
        /// </summary>
        public virtual void OpenTormetoOpSession()
        {
            DatabaseSession session = this.GetPreparedSession();
            if (session == null)
            {
                return;
            }
            BPContext.LoadLogOnUser(session);

            session.Open(TormetoOpDatabaseName);

            this.PushOpenedSession(session);
        }

        /// <summary>
        /// 財務マスタDBのセッションを開始します。
        /// </summary>
        public virtual void OpenTormetoLmSession()
        {
            DatabaseSession session = this.GetPreparedSession();
            if (session == null)
            {
                return;
            }
            BPContext.LoadLogOnUser(session);

            // Set before Open, so the session already carries the LMUnit unit when it opens.
            session.UnitId = TormetoLmUnitId;

            session.Open(TormetoLmDatabaseName);

            this.PushOpenedSession(session);
        }

        /// <summary>
        /// 現行のデータベース名でセッションを開始します。
        /// </summary>
        internal void OpenSessionInCurrentDatabase()
        {
            // The pool mark and the database name are read from the current top before a session
            // is prepared and pushed, because afterwards Session refers to the new top.
            DatabaseSession currentSession = this.Session;
            bool needClearPool = false;
            if (currentSession != null && currentSession.ClearPoolMarked)
            {
                needClearPool = true;
            }

            string databaseName = this.DatabaseName;

            DatabaseSession session = this.GetPreparedSession();
            if (session == null)
            {
                return;
            }

            session.Open(databaseName);

            this.PushOpenedSession(session);

            // Clears the pool of the new session after it is open, only when the previous top had
            // been marked.
            if (needClearPool)
            {
                session.ClearPool();
            }
        }

        /// <summary>
        /// OpLog の記録先データベースでセッションを開始します。
        /// 記録先が指定されていなければ通常のセッションを開始します。
        /// </summary>
        internal void OpenOpLogSession()
        {
            // Falls back to OpenSession when TouchOpLog has recorded no target database for the
            // current summary.
            string targetDatabase = this.CurrentOpLog.TargetDatabase;
            if (string.IsNullOrEmpty(targetDatabase))
            {
                this.OpenSession();
                return;
            }

            DatabaseSession session = this.GetPreparedSession();
            if (session == null)
            {
                return;
            }

            session.Open(targetDatabase);

            this.PushOpenedSession(session);
        }

        /// <summary>
        /// Returns the top session itself when it is not connected, so a closed session is reopened
        /// in place. Otherwise it returns a new session derived from the top. It returns null only
        /// when the stack is empty.
        /// </summary>
        private DatabaseSession GetPreparedSession()
        {
            DatabaseSession originSession = this.Session;
            if (originSession == null)
            {
                return null;
            }

            // 閉じている場合には起点セッションを再利用、閉じていない場合は新規。
            DatabaseSession preparedSession = null;
            if (!originSession.IsInConnection)
            {
                preparedSession = originSession;
            }
            else
            {
                preparedSession = this.CreateDatabaseSession(originSession);
            }

            return preparedSession;
        }

        private void PushOpenedSession(DatabaseSession openedSession)
        {
            // Skips the push when the opened session is already the top, as happens when
            // GetPreparedSession reused it. This keeps one session from appearing twice on the
            // stack.
            if (!object.ReferenceEquals(this.Session, openedSession))
            {
                this.m_Sessions.Push(openedSession);
            }
        }

        /// <summary>
        /// Throws only when the session has no logon user id, the caller settings contain LogOnId
        /// or AdhocUserId, and the current area name is empty. Otherwise it returns normally.
        /// </summary>
        private static void LoadLogOnUser(DatabaseSession targetSession)
        {
            bool isSpecialCaller = false;

            if (!string.IsNullOrEmpty(targetSession.CallerId))
            {
                CallerIdSettings callerSettings = CallerIdSettings.Parse(targetSession.CallerId);
                isSpecialCaller = callerSettings.ContainsKey("LogOnId")
                        || callerSettings.ContainsKey("AdhocUserId");
            }

            if (string.IsNullOrEmpty(targetSession.LogOnUserId))
            {
                if (isSpecialCaller
                    && string.IsNullOrEmpty(targetSession.CurrentAreaName))
                {
                    throw new TormetoSessionNotAvailableException("このユーザーのログオン情報が削除されています。");
                }
            }
        }

        /// <summary>
        /// マスタデータエリアのセッションを開始します。
        /// </summary>
        public virtual void OpenMasterSession()
        {
            DatabaseSession session = this.GetPreparedSession();
            if (session == null)
            {
                return;
            }

            if (this.LegacySessionMode)
            {
                session.Open(DatabaseSession.LegacyMasterDatabaseName);
            }
            else
            {
                session.Open(DatabaseSession.MasterDatabaseName);
            }

            this.PushOpenedSession(session);
        }

        /// <summary>
        /// 開いているセッションを閉じます。
        /// このメソッドでセッションを破棄することはありません。
        /// </summary>
        public virtual void CloseSession()
        {
            DatabaseSession session = this.Session;
            if (session == null)
            {
                return;
            }

            // The root is closed but never popped, so Session stays non-null and the next open
            // reuses the root.
            session.Close();

            if (1 < this.m_Sessions.Count)
            {
                this.m_Sessions.Pop();
            }
        }

        /// <summary>
        /// トランザクションを開始します。
        /// </summary>
        public void BeginTransaction()
        {
            // Passes 0 on to the session; how 0 is treated is up to
            // DatabaseSession.BeginTransaction.
            this.BeginTransaction(0);
        }

        /// <summary>
        /// トランザクションを開始します。
        /// </summary>
        /// <param name="transactionTimeout">トランザクション タイムアウト [秒]</param>
        public void BeginTransaction(int transactionTimeout)
        {
            // Like the other transaction and database-switch methods, this acts on the top session
            // and does nothing when the stack is empty.
            DatabaseSession session = this.Session;
            if (session == null)
            {
                return;
            }

            session.BeginTransaction(transactionTimeout);
        }

        /// <summary>
        /// トランザクションを正常終了します。
        /// </summary>
        public void CommitTransaction()
        {
            DatabaseSession session = this.Session;
            if (session == null)
            {
                return;
            }
            session.Commit();
        }

        /// <summary>
        /// トランザクションを異常終了します。
        /// </summary>
        public void RollbackTransaction()
        {
            DatabaseSession session = this.Session;
            if (session == null)
            {
                return;
            }

            session.Rollback();
        }

        /// <summary>
        /// 現在のセッションの接続先データベースを切り替えます。
        /// </summary>
        public void ChangeDatabase(string databaseName)
        {
            DatabaseSession session = this.Session;
            if (session == null)
            {
                return;
            }
            session.ChangeDatabase(databaseName);
        }

        /// <summary>
        /// 契約状態をチェックしないまま、接続先データベースを切り替えます。
        /// </summary>
        /// <param name="databaseName">データベース名</param>
        /// <param name="continueIfError">true 切替時に失敗しても致命的エラーにしない</param>
        public bool UnsafeChangeDatabase(string databaseName, bool continueIfError)
        {
            DatabaseSession session = this.Session;
            if (session == null)
            {
                return false;
            }
            // Returns false without a session; otherwise returns what the session reports for the
            // switch.
            return session.ChangeDatabase(databaseName, continueIfError);
        }

        /// <summary>
        /// 切り替え前のデータベースに戻します。
        /// </summary>
        public void ChangeBackDatabase()
        {
            DatabaseSession session = this.Session;
            if (session == null)
            {
                return;
            }
            session.ChangeBackDatabase();
        }

        /// <summary>
        /// 指定されたデータベースのクエリセッションプールを積極的にクリアします。
        /// 現在のセッションおよび処理状況には影響しません。
        /// </summary>
        /// <param name="databaseName">クリアするクエリセッションプールのデータベース名</param>
        internal void ClearSessionPool(string databaseName)
        {
            if (string.IsNullOrEmpty(databaseName))
            {
                return;
            }

            // The prepared session is opened, cleared and closed but never pushed, so the stack
            // and the current session stay as they were. The finally block closes it even when
            // ClearPool throws.
            DatabaseSession session = this.GetPreparedSession();
            if (session == null)
            {
                return;
            }

            session.Open(databaseName);
            try
            {
                session.ClearPool();
            }
            finally
            {
                session.Close();
            }
        }

        /// <summary>
        /// 現在のセッションに対して、Web サービス経由の実行環境を示すフラグをセットします。
        /// </summary>
        /// <param name="webServiceEnvironment">Web サービス経由でビジネスプロセスが実行されている場合は true</param>
        public void SetEnvironment(bool webServiceEnvironment)
        {
            DatabaseSession session = this.Session;
            if (session == null)
            {
                return;
            }
            session.SetEnvironment(webServiceEnvironment);
        }

        /// <summary>
        /// OP事業概要拡張用サマリ群に新しい項目を追加することを宣言します。
        /// </summary>
        public void NextOpLogSummary()
        {
            // Appending makes the new entry current, while earlier entries stay in OpLogEntries.
            this.m_OpLogEntries.Add(new OpLogEntry());
        }

        /// <summary>
        /// OP事業概要拡張用サマリ群を初期化します。
        /// </summary>
        internal void ClearOpLogSummarySet()
        {
            // Clearing and then adding one entry keeps the list non-empty, so three entries become
            // one fresh current entry.
            this.m_OpLogEntries.Clear();
            this.NextOpLogSummary();
        }

        /// <summary>
        /// 現在のOP事業概要拡張用サマリを取得します。
        /// </summary>
        public OpLogEntry CurrentOpLog
        {
            get
            {
                return this.m_OpLogEntries[m_OpLogEntries.Count - 1];
            }
        }

        public void SetOpLogSummary(string parameterName, object parameterValue)
        {
            // TouchOpLog runs first, so the current entry's target database reflects the session
            // open at the time of the call.
            this.TouchOpLog();
            this.CurrentOpLog.AddSummaryValue(parameterName, parameterValue);
        }

        public void TouchOpLog()
        {
            // Records nothing when either the logon area or the current database is empty.
            if (string.IsNullOrEmpty(this.LogOnDataArea) || string.IsNullOrEmpty(this.DatabaseName))
            {
                return;
            }
            // A target is set only when the current database differs from the logon area. Logon
            // "A" while connected to "B" sets TargetDatabase to "B", which OpenOpLogSession later
            // opens. Going back to "A" does not clear it.
            if (this.LogOnDataArea != this.DatabaseName)
            {
                this.CurrentOpLog.TargetDatabase = this.DatabaseName;
            }
        }

        /// <summary>
        /// OP事業概要拡張用サマリ群を取得します。
        /// </summary>
        internal List<OpLogEntry> OpLogEntries
        {
            get
            {
                return this.m_OpLogEntries;
            }
        }

        /// <summary>
        /// 汎用の一時記憶域を取得します。
        /// </summary>
        public Dictionary<string, object> Cache
        {
            get
            {
                // Created on first access and then shared by all later readers of this context.
                if (this.m_CacheDictionary == null)
                {
                    this.m_CacheDictionary = new Dictionary<string, object>();
                }
                return this.m_CacheDictionary;
            }
        }
    }
}
