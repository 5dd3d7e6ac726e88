/*
 * Defines two singleton connection tools for the SaaS cloud database, built the same way: one uses
 * the SaasClient2 library and the other uses BaseFramework.SaasClient. Each builds its connection
 * string from the selected service session's URL, the configured database name, and a certificate
 * token and inner address read from AppDomain data slots. Open returns a connection that is
 * already opened. OpenTest must first set up and certify the service helper before it tries a
 * connection, and it tears both down again before it returns a message.
 */
using System;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// データベース接続および切断時に管理を行うこのクラスです。 
    /// </summary>
    public class SaasConnection2Tool : DBConnectionTool
    {
        /// <summary>
        /// Created eagerly when the type is first used. The private constructor keeps this the only
        /// instance.
        /// </summary>
        private static SaasConnection2Tool s_Singleton = new SaasConnection2Tool();

        private SaasConnection2Tool() { }

        /// <summary>
        /// Hides the base Instance with new, so callers get this singleton only when they access it
        /// through SaasConnection2Tool.
        /// </summary>
        public static new SaasConnection2Tool Instance
        {
            get { return s_Singleton; }
        }

        public override string CN
        {
            get
            {
                // The URL is null when no session is selected. An empty Database falls back to
                // public. The AppDomain slots must hold strings or nothing, because they are cast
                // directly.
                return new SaasClient2.Saas2ConnectionStringBuilder()
                {
                    Url = Services.ServiceUserSelector.Instance.SelectedSession?.AppServiceUrl,
                    Database = string.IsNullOrEmpty(this.Database) ? "public" : this.Database,
                    CertToken = (string)AppDomain.CurrentDomain.GetData("CertToken"),
                    CertInnerAddress = (string)AppDomain.CurrentDomain.GetData("CertInnerAddress")
                }.ToString();
            }
        }

        /// <summary>
        /// Returns an opened connection. The caller owns it and must close or dispose it.
        /// </summary>
        public SaasClient2.Saas2Connection Open()
        {
            var cn2 = new SaasClient2.Saas2Connection(this.CN);
            cn2.Open();
            return cn2;
        }

        public override string OpenTest()
        {
            SaasClient2.Saas2Connection cn2 = null;
            try
            {
                // The app id comes from the server-side configuration. The reader is disposed
                // before the helper is initialized.
                using (ApplicationConfigReader constant = ApplicationConfigReader.FromServer(false))
                {
                    Services.ServiceHelper.AppId = constant.AppId;
                    Services.ServiceHelper.AppName = "接続テスト";
                }
                Services.ServiceHelper.Initialize();
                // When certification fails, the message is returned early, but the finally block
                // still uninitializes the helper.
                if (!Services.ServiceHelper.Certify())
                {
                    return "サービスの認証が成功しなかったので接続を確認できません。";
                }

                cn2 = new SaasClient2.Saas2Connection(this.CN);
                cn2.Open();
            }
            catch (SaasClient2.Saas2Exception ex)
            {
                // Only client errors and argument errors become messages. Any other exception
                // propagates after the finally block has run.
                return string.Format("クラウドへの接続に失敗しました。詳細な内容は以下のとおりです。{0}{0}{1}", Environment.NewLine, ex.Message);
            }
            catch (ArgumentException ex)
            {
                return string.Format("クラウドへの接続に失敗しました。接続文字列が正しくありません。{0}{0}{1}", Environment.NewLine, ex.Message);
            }
            finally
            {
                // The null-conditional call covers failures that happen before the connection
                // object exists.
                cn2?.Close();
                Services.ServiceHelper.Uninitialize();
            }
            // An empty string signals success to the caller.
            return string.Empty;
        }
    }

    /// <summary>
    /// データベース接続および切断時に管理を行うこのクラスです。 
    /// </summary>
    public class SaasConnectionTool : DBConnectionTool
    {
        /// <summary>
        /// Eager singleton, the same as in SaasConnection2Tool.
        /// </summary>
        private static SaasConnectionTool s_Singleton = new SaasConnectionTool();

        private SaasConnectionTool() { }

        public static new SaasConnectionTool Instance
        {
            get { return s_Singleton; }
        }

        public override string CN
        {
            get
            {
                // Matches the SaasConnection2Tool builder, except that the service URL is set as
                // Host instead of Url.
                return new BaseFramework.SaasClient.SaasConnectionStringBuilder()
                {
                    Host = Services.ServiceUserSelector.Instance.SelectedSession?.AppServiceUrl,
                    Database = string.IsNullOrEmpty(this.Database) ? "public" : this.Database,
                    CertToken = (string)AppDomain.CurrentDomain.GetData("CertToken"),
                    CertInnerAddress = (string)AppDomain.CurrentDomain.GetData("CertInnerAddress")
                }.ToString();
            }
        }

        public BaseFramework.SaasClient.SaasConnection Open()
        {
            var cn = new BaseFramework.SaasClient.SaasConnection(this.CN);
            cn.Open();
            return cn;
        }

        public override string OpenTest()
        {
            BaseFramework.SaasClient.SaasConnection cn = null;
            try
            {
                using (ApplicationConfigReader constant = ApplicationConfigReader.FromServer(false))
                {
                    Services.ServiceHelper.AppId = constant.AppId;
                    Services.ServiceHelper.AppName = "接続テスト";
                }
                Services.ServiceHelper.Initialize();
                if (!Services.ServiceHelper.Certify())
                {
                    return "サービスの認証が成功しなかったので接続を確認できません。";
                }

                cn = new BaseFramework.SaasClient.SaasConnection(this.CN);
                cn.Open();
            }
            catch (BaseFramework.SaasClient.SaasException ex)
            {
                return string.Format("クラウドへの接続に失敗しました。詳細な内容は以下のとおりです。{0}{0}{1}", Environment.NewLine, ex.Message);
            }
            catch (ArgumentException ex)
            {
                return string.Format("クラウドへの接続に失敗しました。接続文字列が正しくありません。{0}{0}{1}", Environment.NewLine, ex.Message);
            }
            finally
            {
                cn?.Close();
                Services.ServiceHelper.Uninitialize();
            }
            return string.Empty;
        }
    }
}
