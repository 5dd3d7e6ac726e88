/*
 * Holds the constraints that BCCommonSystem queues on its method context. Each one implements
 * IBusinessConstraint.Check and casts the context to BCCommonSystemMethodContext when it needs its
 * data. Argument and configuration faults throw TormetoBCException. State problems such as a
 * failed connection test, integrated-security-only authentication or a missing or excluded public
 * key instead call SetConstraintError with a code, so CheckConstraints reports Error and the
 * calling method returns early.
 */
using System;
using System.IO;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムの存在を確認する制約
    /// <para>アプリケーション設定情報について必要な情報が登録されているか検証する。</para>
    /// </summary>
    /// <version>Ver.6.0.0</version>
    internal class SystemExceptionConstraintConfiguration : IBusinessConstraint
    {
        /// <summary>
        /// データベースインスタンスの未指定を許容するか否か。
        /// </summary>
        public bool IgnoreDatabaseInstance { get; set; }

        #region メソッド
        /// <summary>
        /// 引数・制約に違反するかを検査します。
        /// </summary>
        /// <param name="methodContext">MethodContext</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // アプリケーション識別IDが未指定の場合はエラーとする
            var session = CallContextAccessor.GetBPContext();
            // The same environment flag is passed to both readers, so AppId and the database
            // settings come from the same side.
            bool isServe = session.Session.WebServiceEnvironment;
            using (var reader = ApplicationConfigReader.FromServer(isServe))
            {
                // A missing AppId throws on every server type, before the server-type shortcut
                // below.
                if (string.IsNullOrEmpty(reader.AppId))
                {
                    throw new TormetoBCException("アプリケーション設定情報にアプリケーション識別IDが指定されていません。");
                }
            }

            // For Npgsql only AppId is required; the database instance and login checks are
            // skipped.
            if (DatabaseFactory.ServerType == DatabaseServerType.Npgsql)
            {
                return;
            }

            // This reader is opened with the session's AppId, not the AppId just read from
            // configuration.
            using (var reader = ApplicationConfigReader.FromServerWithUserSettings(session.AppId, isServe))
            {
                // IgnoreDatabaseInstance relaxes only the instance check. The built-in login name
                // is still required, as used by CreateCommonBuiltinLogin.
                if (!this.IgnoreDatabaseInstance && string.IsNullOrEmpty(reader.DatabaseInstance))
                {
                    throw new TormetoBCException("アプリケーション設定情報にデータベースインスタンスが指定されていません。");
                }
                if (string.IsNullOrEmpty(reader.BuiltInDatabaseLogin))
                {
                    throw new TormetoBCException("アプリケーション設定情報にデータベースログイン名が指定されていません。");
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// システムデータベースへの接続を確認する制約
    /// <para>システム領域の取得を行うメソッドの実行前にシステムに対する接続確認を行う前提で検証する。</para>
    /// </summary>
    /// <version>Ver.6.0.0</version>
    internal class SystemConstraintDatabaseConnection : IBusinessConstraint
    {
        /// <summary>
        /// The code passed to SetConstraintError for a failed connection test.
        /// </summary>
        private const string ErrorCode = "300";

        /// <summary>
        /// データベースに接続できないときのエラー
        /// </summary>
        private static readonly string ErrorMessage =
            string.Concat(
                "現在の設定でデータベースに接続することができませんでした。",
                Environment.NewLine,
                "データベースユーザーとして登録されていないか、データベースサーバーが切断または停止している可能性があります。");

        /// <summary>
        /// 引数・制約すべての検査に成功した場合にのみ業務処理を実行するオブジェクト。
        /// 制約はあとのほう。
        /// </summary>
        /// <param name="methodContext">MethodContext</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Records an error instead of throwing, so CheckSystemInitialStatus can return a
            // result describing the failure.
            if (!(methodContext as BCCommonSystemMethodContext).TestDatabaseConnectionSettings())
            {
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }

    /// <summary>
    /// システムデータベースの SQL Server 認証を確認する制約
    /// </summary>
    /// <version>Ver.6.0.0</version>
    internal class SystemConstraintDatabaseNativeCert : IBusinessConstraint
    {
        private const string ErrorCode = "301";

        /// <summary>
        /// SQLServerにSQLServer認証できないときのエラー
        /// </summary>
        private static readonly string ErrorMessage =
            string.Concat(
                "接続先のデータベースは、認証モードとして SQL Server 認証が有効になっていません。",
                Environment.NewLine,
                "管理ツールの設定から「混合モード (Windows 認証と SQL Server 認証)」を有効にする必要があります。");

        /// <summary>
        /// 引数・制約すべての検査に成功した場合にのみ業務処理を実行するオブジェクト。
        /// 制約はあとのほう。
        /// </summary>
        /// <param name="methodContext">MethodContext</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Called after the context's connection settings have been initialized; a true answer
            // records error 301.
            if ((methodContext as BCCommonSystemMethodContext).IsIntegratedSecurityOnly()) // ※SQLServer固有の処理
            {
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }

    /// <summary>
    /// ユーザーの公開鍵の存在を確認する制約
    /// </summary>
    /// <version>Ver.6.1.2</version>
   internal class SystemConstraintSystemUserPublicKey : IBusinessConstraint
    {
        /// <summary>
        /// Internal so that other code can refer to this constraint's error code.
        /// </summary>
        internal const string ErrorCode = "302";
        
        #region エラーメッセージ

        private const string ErrorMessage_NotRegistered = "ユーザーID '{0}' のパスワードレス認証設定は登録されていません。";
        private const string ErrorMessage_Excluded = "ログオンできません。ご利用中のコンピュータ、OSアカウントはパスワードレス認証の除外対象に設定されています。";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 制約を生成します。
        /// </summary>
        /// <param name="appCert">認証方式。</param>
        /// <param name="userId">ユーザーID。</param>
        /// <param name="passwordless">パスワードレス認証の場合はtrue。</param>
        public SystemConstraintSystemUserPublicKey(ApplicationCertifyType appCert, string userId, bool passwordless)
        {
            m_AppCert = appCert;
            m_UserId = userId;
            m_Passwordless = passwordless;
        }

        #endregion

        #region フィールド

        private ApplicationCertifyType m_AppCert;
        private string m_UserId;
        private bool m_Passwordless;

        #endregion

        #region メソッド

        /// <summary>
        /// 引数・制約に違反するかを検査します。引数制約なので段階は最初。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // パスワードレス管理
            if (m_AppCert == ApplicationCertifyType.WindowsNT ||!m_Passwordless)
            {
                // Nothing is checked for WindowsNT certification or for password logons.
                return;
            }
            if (string.IsNullOrEmpty(m_UserId))
            {
                // An empty user id is left for the argument constraint, so no public key lookup is
                // made.
                return;
            }

            var context = methodContext as BCCommonSystemMethodContext;

            // A successful lookup also leaves the key on the context, where ExistSystemUserCore
            // reads it again.
            if (!context.RetrieveSystemUserPublicKey(m_UserId))
            {
                var message = string.Format(ErrorMessage_NotRegistered, m_UserId);
                context.SetConstraintError(ErrorCode, message);
                return;
            }

            // 除外システム
            if (context.SystemUserPublicKey.Excluded)
            {
                // An excluded key is refused here, before any signature is verified.
                context.SetConstraintError(ErrorCode, ErrorMessage_Excluded);
                return;
            }
        }

        #endregion
    }

    /// <summary>
    /// 共通基盤機能のシステム情報の初期化を制約します。
    /// </summary>
    internal class SystemExceptionConstraintStatusArgs : IBusinessConstraint
    {
        #region メソッド

        /// <summary>
        /// 引数・制約に違反するかを検査します。引数制約なので段階は最初。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // A null status request is allowed, matching CheckSystemInitialStatus, which tests
            // beStatus for null itself.
            var beStatus = (methodContext as BCCommonSystemMethodContext).StatusInfo;
            // null 参照の検査
            if (beStatus == null)
            {
                return;
            }

            // 残りは値の妥当性の検査
            if (!beStatus.Validate())
            {
                StringBuilder message = new StringBuilder();
                message.AppendLine("システム領域の状態を確認するための条件情報に誤りがあります。");
                message.Append(beStatus.GetInvalidMessage());
                // The entity's own invalid-message text is appended after a fixed first line.
                throw new TormetoBCException(message.ToString());
            }
        }

        #endregion
    }

    /// <summary>
    /// 共通基盤機能の共通データベースログインの作成を制約します。
    /// </summary>
    internal class SystemExceptionConstraintBuiltinLoginArgs : IBusinessConstraint
    {
        #region メソッド

        /// <summary>
        /// 引数・制約に違反するかを検査します。引数制約なので段階は最初。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var beConnect = (methodContext as BCCommonSystemMethodContext).ConnectionInfo;
            // null 参照の検査
            if (beConnect == null)
            {
                // Unlike the status constraint, a null connection argument is an error here.
                throw new TormetoBCException("BCCommonSystem.CerateCommonBuiltinLoginメソッドの引数 beConnection に null を指定することはできません。");
            }

            // 残りは値の妥当性の検査
            if (!beConnect.Validate())
            {
                StringBuilder message = new StringBuilder();
                message.AppendLine("共通データベースログインを作成するためのデータベース接続情報に誤りがあります。");
                message.Append(beConnect.GetInvalidMessage());
                throw new TormetoBCException(message.ToString());
            }
        }

        #endregion
    }

    /// <summary>
    /// 共通基盤機能のシステム領域の作成を制約します。
    /// </summary>
    internal class SystemExceptionConstraintSetupArgs : IBusinessConstraint
    {
        #region メソッド

        /// <summary>
        /// 引数・制約に違反するかを検査します。引数制約なので段階は最初。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var beSetup = (methodContext as BCCommonSystemMethodContext).SetupInfo;
            // null 参照の検査
            if (beSetup == null)
            {
                throw new TormetoBCException("BCCommonSystem.CreateSystemメソッドの引数 beSetup に null を指定することはできません。");
            }

            if (!beSetup.Validate())
            {
                StringBuilder message = new StringBuilder();
                message.AppendLine("システム領域を作成のためのセットアップ情報に誤りがあります。");
                message.Append(beSetup.GetInvalidMessage());
                throw new TormetoBCException(message.ToString());
            }

            // カタログファイルの存在チェックを行う
            string path = Tool.FindScriptDirectory(null);
            // Both catalog files are looked for relative to the script directory found here.
            if (string.IsNullOrEmpty(path))
            {
                throw new TormetoBCException("システム領域を作成するためのスクリプトファイルのパスが見つかりません。");
            }

            string tableCatalogPath = Path.Combine(path, beSetup.TableCatalogFile);
            if (!File.Exists(tableCatalogPath))
            {
                throw new TormetoBCException(string.Format("システム領域に共通テーブルを作成するためのカタログファイル '{0}' が見つかりません。", tableCatalogPath));
            }
            // The table catalog and the initial-data catalog must both exist before creation
            // starts; each missing file throws with its full path.
            string dateCatalogPath = Path.Combine(path, beSetup.InitialDataCatalogFile);
            if (!File.Exists(dateCatalogPath))
            {
                throw new TormetoBCException(string.Format("システム領域に共通テーブルの初期データを作成するためのカタログファイル '{0}' が見つかりません。", dateCatalogPath));
            }
        }
        #endregion
    }
}
