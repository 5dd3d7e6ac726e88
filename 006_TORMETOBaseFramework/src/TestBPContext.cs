/*
 * BPContext variant for tests whose database sessions are TestDbSession objects. The first session
 * is built from public static fields, so a test sets those fields before the context creates a
 * session; later sessions are built from the previous one.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// テスト専用BPコンテキストです。
    /// </summary>
    [DebuggerStepThrough]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
    public class TestBPContext : BPContext
    {
        /// <summary>
        /// テスト時のログオンユーザID
        /// </summary>
        public static String TestLogOnUserId = null;

        /// <summary>
        /// テスト時のログオンデータID
        /// </summary>
        public static String TestLogOnDataArea = null;

        /// <summary>
        /// テスト時のシステム管理データID
        /// </summary>
        public static String TestSystemDataArea = null;

        /// <summary>
        /// テスト時の共有データID
        /// </summary>
        public static String TestSharedDataArea = null;

        /// <summary>
        /// テスト時の製品エディション
        /// </summary>
        public static String TestEdition = null;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public TestBPContext()
        {
        }

        #region 公開メソッド

        /// <summary>
        /// テストDBセッションを生成します。
        /// </summary>
        /// <param name="prevSession">前回のセッションオブジェクト</param>
        /// <returns>DBセッションオブジェクト</returns>
        protected override DatabaseSession CreateDatabaseSession(DatabaseSession prevSession)
        {
            DatabaseSession session = null;
            // Only the first session of a context reads the static test fields; the static values
            // are taken as they stand at this call.
            if (prevSession == null)
            {
                session = new TestDbSession(TestLogOnUserId, TestLogOnDataArea, TestSystemDataArea, TestEdition);
            }
            else
            {
                // The previous session must be a TestDbSession; any other DatabaseSession makes
                // this cast throw InvalidCastException.
                session = new TestDbSession((TestDbSession)prevSession);
            }
            return session;
        }

        #endregion

    }
}
