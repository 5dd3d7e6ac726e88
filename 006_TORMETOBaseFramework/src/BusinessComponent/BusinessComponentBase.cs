/*
 * Gives business components helpers that open connections to the system, data and two other
 * databases, optionally begin a transaction, and later commit and close. All helpers work on the
 * BPContext returned by CallContextAccessor. Each Open*Session family has shorter overloads that
 * fill in defaults and funnel into one full overload. The full overload either opens
 * unconditionally or opens only when the needed area is not connected, and then begins a
 * transaction only if one was requested and none is active. AdhocSessionScope is a self-contained
 * variant: it opens a master session, switches the database, runs a delegate, commits or rolls
 * back from the delegate's bool result, and always closes.
 */
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.Services;
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ビジネスコンポーネント基底クラス
    /// </summary>
    public class BusinessComponentBase : ContextBoundObject
    {
        /// <summary>
        /// システムDBに対して接続を開きます。
        /// </summary>
        protected void OpenSystemSession()
        {
            // The defaults always open a new system connection and begin no transaction.
            this.OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.None);
        }

        /// <summary>
        /// システムDBに対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        protected void OpenSystemSession(SessionBehavior session)
        {
            // Keeps the caller's open mode but begins no transaction.
            this.OpenSystemSession(session, TransactionBehavior.None);
        }

        /// <summary>
        /// システムDBに対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        /// <param name="tran">トランザクションの開き方</param>
        protected void OpenSystemSession(SessionBehavior session, TransactionBehavior tran)
        {
            // Passes a transaction timeout of 0 to the full overload, which forwards it unchanged
            // to BeginTransaction.
            this.OpenSystemSession(session, tran, 0);
        }

        /// <summary>
        /// システムDBに対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        /// <param name="tran">トランザクションの開き方</param>
        /// <param name="transactionTimeout">トランザクションのタイムアウト時間</param>
        protected void OpenSystemSession(SessionBehavior session, TransactionBehavior tran, int transactionTimeout)
        {
            // The connection and transaction flags tested below are read from this context, so
            // they reflect whatever earlier helpers opened on it.
            BPContext ctx = CallContextAccessor.GetBPContext();

            // AlwaysNewOpen opens a system session even when a connection is already open.
            if (session == SessionBehavior.AlwaysNewOpen)
            {
                ctx.OpenSystemSession();
            }
            else if (session == SessionBehavior.OpenIfNot)
            {
                // OpenIfNot also reopens when a connection exists but is not to the system area,
                // for example after a data session was opened.
                if (!ctx.IsInConnection || !ctx.IsSystemAreaConnected)
                {
                    ctx.OpenSystemSession();
                }
            }

            // An active transaction is reused rather than nested, and in that case
            // transactionTimeout is not used at all.
            if (tran == TransactionBehavior.Begin && !ctx.IsInTransaction)
            {
                // Only the system and data variants pass a timeout; the other two variants call
                // BeginTransaction without one.
                ctx.BeginTransaction(transactionTimeout);
            }
        }

        /// <summary>
        /// PCA商魂に対して接続を開きます。
        /// </summary>
        protected void OpenTormetoOpSession()
        {
            this.OpenTormetoOpSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.None);
        }

        /// <summary>
        /// PCA商魂に対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        protected void OpenTormetoOpSession(SessionBehavior session)
        {
            this.OpenTormetoOpSession(session, TransactionBehavior.None);
        }

        /// <summary>
        /// PCA商魂に対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        /// <param name="tran">トランザクションの開き方</param>
        protected void OpenTormetoOpSession(SessionBehavior session, TransactionBehavior tran)
        {
            // Follows the same open-mode rules as the system variant, but tests
            // IsTormetoOpConnected, and it has no timeout overload.
            BPContext ctx = CallContextAccessor.GetBPContext();

            if (session == SessionBehavior.AlwaysNewOpen)
            {
                ctx.OpenTormetoOpSession();
            }
            else if (session == SessionBehavior.OpenIfNot)
            {
                if (!ctx.IsInConnection || !ctx.IsTormetoOpConnected)
                {
                    ctx.OpenTormetoOpSession();
                }
            }

            if (tran == TransactionBehavior.Begin && !ctx.IsInTransaction)
            {
                // Begins the transaction without a timeout argument.
                ctx.BeginTransaction();
            }
        }

        /// <summary>
        /// PCA販売管理に対して接続を開きます。
        /// </summary>
        protected void OpenTormetoLmSession()
        {
            this.OpenTormetoLmSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.None);
        }

        /// <summary>
        /// PCA販売管理に対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        protected void OpenTormetoLmSession(SessionBehavior session)
        {
            this.OpenTormetoLmSession(session, TransactionBehavior.None);
        }

        /// <summary>
        /// PCA販売管理に対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        /// <param name="tran">トランザクションの開き方</param>
        protected void OpenTormetoLmSession(SessionBehavior session, TransactionBehavior tran)
        {
            // Follows the same open-mode rules, but tests IsTormetoLmConnected.
            BPContext ctx = CallContextAccessor.GetBPContext();

            if (session == SessionBehavior.AlwaysNewOpen)
            {
                ctx.OpenTormetoLmSession();
            }
            else if (session == SessionBehavior.OpenIfNot)
            {
                if (!ctx.IsInConnection || !ctx.IsTormetoLmConnected)
                {
                    ctx.OpenTormetoLmSession();
                }
            }

            if (tran == TransactionBehavior.Begin && !ctx.IsInTransaction)
            {
                // Begins the transaction without a timeout argument.
                ctx.BeginTransaction();
            }
        }

        /// <summary>
        /// データDBに対して接続を開きます。
        /// </summary>
        protected void OpenDataSession()
        {
            this.OpenDataSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.None);
        }

        /// <summary>
        /// データDBに対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        protected void OpenDataSession(SessionBehavior session)
        {
            this.OpenDataSession(session, TransactionBehavior.None);
        }

        /// <summary>
        /// データDBに対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        /// <param name="tran">トランザクションの開き方</param>
        protected void OpenDataSession(SessionBehavior session, TransactionBehavior tran)
        {
            // Passes a transaction timeout of 0, as the system variant does.
            this.OpenDataSession(session, tran, 0);
        }

        /// <summary>
        /// データDBに対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        /// <param name="tran">トランザクションの開き方</param>
        /// <param name="transactionTimeout">トランザクションのタイムアウト時間</param>
        protected void OpenDataSession(SessionBehavior session, TransactionBehavior tran, int transactionTimeout)
        {
            BPContext ctx = CallContextAccessor.GetBPContext();

            if (session == SessionBehavior.AlwaysNewOpen)
            {
                // The data area is opened through OpenSession rather than an area-specific method.
                ctx.OpenSession();
            }
            else if (session == SessionBehavior.OpenIfNot)
            {
                // OpenIfNot reopens when there is no connection or the open one is not to the data
                // area.
                if (!ctx.IsInConnection || !ctx.IsDataAreaConnected)
                {
                    ctx.OpenSession();
                }
            }

            if (tran == TransactionBehavior.Begin && !ctx.IsInTransaction)
            {
                // The timeout is forwarded only when a new transaction is actually begun.
                ctx.BeginTransaction(transactionTimeout);
            }
        }

        /// <summary>
        /// システムDBを経由してデータDBに対して接続を開きます。
        /// </summary>
        /// <param name="session">接続の開き方</param>
        /// <param name="tran">トランザクションの開き方</param>
        /// <param name="dataArea">開くデータDBの識別子</param>
        protected void OpenDataSessionViaSystem(SessionBehavior session, TransactionBehavior tran, String dataArea)
        {
            // The system session is opened without a transaction, so nothing starts on the system
            // database before the switch.
            BPContext ctx = CallContextAccessor.GetBPContext();

            //システムDBへの接続を開きます。
            this.OpenSystemSession(session);

            //データベースを変更します。
            ctx.ChangeDatabase(dataArea);

            // The transaction is begun only after ChangeDatabase, so it runs against dataArea and
            // not the system database.
            if (tran == TransactionBehavior.Begin && !ctx.IsInTransaction)
            {
                ctx.BeginTransaction();
            }
        }

        /// <summary>
        /// ビジネスコンポーネントで開かれているDBとの接続を閉じます。
        /// </summary>
        protected void CloseSession()
        {
            BPContext ctx = CallContextAccessor.GetBPContext();

            // Any open transaction is committed, never rolled back; a caller that wants a rollback
            // must do it before calling this.
            if (ctx.IsInTransaction)
            {
                ctx.CommitTransaction();
            }

            // The session is closed after the commit, whether or not a transaction was open.
            ctx.CloseSession();
        }

        /// <summary>
        /// アドホックに一時的なセッションスコープを定義し、その中で処理を実行します。
        /// </summary>
        /// <param name="tran">トランザクションの開き方</param>
        /// <param name="dataArea">開くデータDBの識別子</param>
        /// <param name="execute">一時的なセッションスコープ中に実行する処理を定義するデリゲート</param>
        internal static void AdhocSessionScope(TransactionBehavior tran, String dataArea, Func<bool> execute)
        {
            // Static and independent of any instance; it always opens a fresh master session
            // instead of reusing one.
            BPContext ctx = CallContextAccessor.GetBPContext();

            ctx.OpenMasterSession();
            // This first try covers setup only. If ChangeDatabase or BeginTransaction throws, the
            // session is closed, the exception is rethrown, and execute never runs.
            try
            {
                ctx.ChangeDatabase(dataArea);

                // 成否に関わらずプーリングは行わない
                ctx.Session.ClearPoolMarked = true;

                // IsInTransaction is not checked here, unlike the instance helpers.
                if (tran == TransactionBehavior.Begin)
                {
                    ctx.BeginTransaction();
                }
            }
            catch
            {
                ctx.CloseSession();
                throw;
            }

            try
            {
                // A true result commits and false rolls back. Both are guarded by IsInTransaction
                // in case execute already ended the transaction.
                bool result = execute();

                if (ctx.IsInTransaction)
                {
                    if (result)
                    {
                        ctx.CommitTransaction();
                    }
                    else
                    {
                        ctx.RollbackTransaction();
                    }
                }
            }
            catch
            {
                // On an exception the transaction is rolled back before rethrowing, so a failed
                // delegate never commits.
                if (ctx.IsInTransaction)
                {
                    ctx.RollbackTransaction();
                }
                throw;
            }
            finally
            {
                // The session is closed on every path, including after a commit or rollback.
                ctx.CloseSession();
            }
        }

        /// <summary>
        /// ビジネスコンポーネント間で実行順などを同期する処理が依存する同期オブジェクトを取得します。
        /// </summary>
        /// <param name="lockName">プロセス間で共有する同期オブジェクトのロック識別名</param>
        /// <remarks>
        /// 解放はオブジェクトのファイナライザで自動的に行われます。
        /// <see cref="IDisposable"/> は実装されていません。
        /// </remarks>
        protected void SyncronizeProcess(string lockName)
        {
            // The created object is not kept, so this method returns nothing the caller could use
            // to release the lock.
            BCCommonFactory.Instance.CreateBCSyncProcess().Lock(lockName);
        }

        #region enum

        /// <summary>
        /// セッションの開き方
        /// </summary>
        protected internal enum SessionBehavior
        {
            /// <summary>
            /// 常に新規に接続を開きます。
            /// </summary>
            AlwaysNewOpen,

            /// <summary>
            /// 開いている接続が存在しない場合のみ接続を開きます。
            /// </summary>
            OpenIfNot
        }

        /// <summary>
        /// トランザクションの開き方
        /// </summary>
        protected internal enum TransactionBehavior
        {
            /// <summary>
            /// トランザクションを開きません。
            /// </summary>
            None,

            /// <summary>
            /// トランザクションを開きます。
            /// </summary>
            Begin,
        }

        #endregion
    }
}
