/*
 * Provides a database session for unit tests in which the logon user ID, logon data area, system
 * data area and edition can be overridden by values passed at construction. A null override falls
 * back to the base session, or to the fixed test database name. Each time an area-name getter is
 * read, it writes the overrides into the base LogOnUserId and LogOnDataArea, so base logic that
 * reads them afterwards sees the test values. CreateNewSession clones a session through the copy
 * constructor, which depends on CopyTo carrying both the base properties and the four override
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Permissions;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 機能名：　単体テストのデータベースセッション
    /// <para />　　　
    /// <para />履歴：2013/01/15
    /// </summary>
    [DebuggerStepThrough]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class TestDbSession : DatabaseSession
    {
        ///-------------------------------------------------------------------------
        /// <summary>データベース名</summary>
        ///-------------------------------------------------------------------------
        public const string DatabaseName = "PCATEST";

        ///-------------------------------------------------------------------------
        /// <summary>ログオンユーザーＩＤ</summary>
        ///-------------------------------------------------------------------------
        private string m_TestLogOnUserId;

        ///-------------------------------------------------------------------------
        /// <summary>ログインデータエリヤ</summary>
        ///-------------------------------------------------------------------------
        private string m_TestLogOnDataArea;

        ///-------------------------------------------------------------------------
        /// <summary>システムデータエリヤ</summary>
        ///-------------------------------------------------------------------------
        private string m_TestSystemDataArea;

        ///-------------------------------------------------------------------------
        /// <summary>エディション</summary>
        ///-------------------------------------------------------------------------
        private string m_TestEdition;

        ///-------------------------------------------------------------------------
        /// <summary>コンストラクタ</summary>
        ///-------------------------------------------------------------------------
        internal TestDbSession(string logOnUserId, string logOnDataArea, string systemDataArea, string edition)
        {
            // A null argument means "no override": the getters test each field for null before
            // using it.
            m_TestLogOnUserId = logOnUserId;
            m_TestLogOnDataArea = logOnDataArea;
            m_TestSystemDataArea = systemDataArea;
            m_TestEdition = edition;

            // The server is fixed to the local instance ".\PCADB" with Windows authentication,
            // whatever arguments are passed.
            ServerName = ".\\PCADB";
            CertifyType = DatabaseCertifyType.WindowsCertify;
        }

        ///-------------------------------------------------------------------------
        /// <remarks>コンストラクタ</remarks>
        ///-------------------------------------------------------------------------
        internal TestDbSession(TestDbSession prevSession)
        {
            // All state, including ServerName and CertifyType, comes from prevSession through
            // CopyTo. Nothing is defaulted here, so a clone keeps the source's server settings.
            prevSession.CopyTo(this);
        }

        ///-------------------------------------------------------------------------
        /// <summary>
        /// 機能  ：　システムデータベース名を取得する
        /// <para />
        /// <para />引数：　なし
        /// <para />
        /// <para />戻値：　string
        /// <para />
        /// <para />作成日：2013/01/15
        /// </summary>
        ///-------------------------------------------------------------------------
        protected internal override string SystemAreaName
        {
            get
            {
                // Reading this property has a side effect: it writes the test overrides into the
                // base LogOnUserId and LogOnDataArea before returning the name.
                if (m_TestLogOnUserId != null) LogOnUserId = m_TestLogOnUserId;
                if (m_TestLogOnDataArea != null) LogOnDataArea = m_TestLogOnDataArea;
                // For example, with systemDataArea null the result is "PCATEST", and with "SYS01"
                // it is "SYS01".
                if (m_TestSystemDataArea != null) return m_TestSystemDataArea;
                return DatabaseName;
            }
        }

        ///-------------------------------------------------------------------------
        /// <summary>
        /// 機能  ：　現在のアプリケーション処理対象データベースの名称を返す
        /// <para />
        /// <para />引数：　なし
        /// <para />
        /// <para />戻値：　string
        /// <para />
        /// <para />作成日：2013/01/15
        /// </summary>
        ///-------------------------------------------------------------------------
        protected internal override string CurrentAreaName
        {
            get
            {
                if (m_TestLogOnUserId != null) LogOnUserId = m_TestLogOnUserId;
                if (m_TestLogOnDataArea != null) LogOnDataArea = m_TestLogOnDataArea;
                // The lookup goes from the logon data area, if set, to SystemAreaName and then to
                // DatabaseName. For example, with both areas null the result is "PCATEST", and
                // with logOnDataArea "A1" it is "A1".
                if (m_TestLogOnDataArea != null) return m_TestLogOnDataArea;
                return SystemAreaName;
            }
        }

        ///-------------------------------------------------------------------------
        /// <summary>
        /// セッションインスタンスを新規に生成する
        /// </summary>
        ///-------------------------------------------------------------------------
        protected override DatabaseSession CreateNewSession()
        {
            // The copy constructor gives the new session the same overrides and base properties as
            // this one.
            return new TestDbSession(this);
        }

        ///-------------------------------------------------------------------------
        /// <remarks>
        /// セッションインスタンスの全てのプロパティの値を
        /// 他のセッションインスタンスに複写する
        /// </remarks>
        ///-------------------------------------------------------------------------
        protected override void CopyTo(DatabaseSession copySession)
        {
            // The base properties are copied first, then the test fields. The cast throws
            // InvalidCastException if copySession is not a TestDbSession.
            base.CopyTo(copySession);
            TestDbSession c = (TestDbSession)copySession;
            c.m_TestLogOnUserId = this.m_TestLogOnUserId;
            c.m_TestLogOnDataArea = this.m_TestLogOnDataArea;
            c.m_TestSystemDataArea = this.m_TestSystemDataArea;
            c.m_TestEdition = this.m_TestEdition;
        }

        ///-------------------------------------------------------------------------
        /// <summary>エディション</summary>
        ///-------------------------------------------------------------------------
        public override string Edition
        {
            get
            {
                //testdbsessionを使うときは、設定値より優先する場合がある
                //初期化時に設定する
                if (!string.IsNullOrEmpty(m_TestEdition))
                {
                    // IsNullOrEmpty means an empty edition falls back to base.Edition. The area
                    // getters check only for null, so an empty area name would be returned as it
                    // is.
                    return m_TestEdition;
                }
                return base.Edition;
            }
        }
    }
}
