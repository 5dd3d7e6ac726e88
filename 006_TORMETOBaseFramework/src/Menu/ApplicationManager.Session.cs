/*
 * Makes the server calls for system logon, first-run setup and data areas, and stores their
 * results in the manager. LogOnSystem first runs SetUpSystem, which may create the system area and
 * the first administrator. It then logs on and sets the log-on ID, the user, the caller ID and the
 * available areas before it loads the customer contracts. CreateDataArea and SelectDataArea send
 * that caller ID, so they depend on a successful logon.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.ClientProxy;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// ログオンとデータ領域の選択。フレームワークのセッションのビジネス コンポーネントを呼びます。
    /// </summary>
    public partial class ApplicationManager
    {
        /// <summary>
        /// システム領域にログオンし、ライセンス管理のライセンスとお客様契約を取得します。
        /// </summary>
        internal BusinessResult LogOnSystem(string userId, string password)
        {
            BusinessResult setUp = this.SetUpSystem(userId, password);
            // Only an Error status stops the logon; any other setup status, including one where
            // setup was skipped, lets it continue.
            if (setUp.Status == BusinessStatus.Error)
            {
                return setUp;
            }

            var condition = new BECommonLogOnSystemCondition
            {
                UserId = userId,
                Password = HashPassword(userId, password),
                AppAlias = ApplicationInfo.AppAlias,
                ComputerName = Environment.MachineName,
                ClientType = LogOnClientType.Main,
                AppCertify = ApplicationCertifyType.Application,
                IsInteractive = true,
            };
            // No caller ID is passed because no log-on ID exists yet.
            BICommonLogOnSystemResult result = CPCommonSessionFactory.Create().LogOnSystem(null, condition);
            if (result.Status != BusinessStatus.Success)
            {
                return result;
            }

            m_LogOnId = result.LogOnInfo.LogOnId;
            this.LogOnUser = result.LogOnInfo.SystemUser;
            this.LogOnCertifyType = condition.AppCertify ?? ApplicationCertifyType.Application;
            // The caller ID must be built before LoadCustomerContracts, which sends it to the
            // server.
            this.CallerId = this.MakeCallerId(null);
            m_AvailableDataAreas = result.AvailableDataAreas;
            // The license is acquired per user ID and stored on the ClientManager that Startup
            // created.
            this.Host.ClientManager.SubscriptionLicense = this.SubscriptionFacade.AcquireLicense(userId);

            this.LoadCustomerContracts();
            return result;
        }

        /// <summary>
        /// 初回の起動で、システム領域がなければ作成し、アプリケーションのシステム情報がなければ、
        /// ログオンするユーザーを最初の管理者として初期化します（ユーザー ID がなければログオンの確認に任せます）。
        /// </summary>
        private BusinessResult SetUpSystem(string userId, string password)
        {
            // Before logon there is no log-on ID, so the machine name identifies the caller.
            string callerId = "ComputerName=" + Environment.MachineName;
            CPCommonSystem cpSystem = CPCommonSystemFactory.Create();
            BISystemStatusResult status = cpSystem.CheckSystemInitialStatus(callerId, new BECommonSystemStatus { AppAlias = ApplicationInfo.AppAlias });
            // Setup is skipped on an error, when the application's system information already
            // exists, or when no user ID was entered; in each case the status is returned as it
            // is.
            if (status.Status == BusinessStatus.Error || status.AppSystemInfoFound || string.IsNullOrEmpty(userId))
            {
                return status;
            }
            // The system area is created only when it is missing, and a failure returns before any
            // administrator is set up.
            if (!status.SystemAreaFound)
            {
                BusinessResult created = cpSystem.CreateSystem(callerId, new BECommonSystemSetup
                {
                    CertificationMode = SetupCertificationMode.Original,
                    TableCatalogFile = "SystemArea.catalog",
                    InitialDataCatalogFile = "SystemAreaInitialData.catalog",
                    UnitId = BCCommonSystem.SystemUnitId,
                    ComputerName = Environment.MachineName,
                });
                if (created.Status == BusinessStatus.Error)
                {
                    return created;
                }
            }

            // The logging-on user becomes the first administrator, with application admin level
            // and daily account use, and the password is hashed for storage.
            var admin = new BECommonSystemUser(ApplicationInfo.AppId) { UserId = userId, Name = "管理者", ShortName = "管理", PasswordEnabled = true, PasswordUpdateTime = DateTime.Now };
            BECommonAppSystemUser appUser = admin.AddAppUser();
            appUser.AppUserLevel = SystemUserLevel.AppAdmin;
            appUser.AccountUse = AccountUse.Daily;
            admin.ConvertToPasswordHash(password, false);
            // LogOnSystem checks this result next, so an Error status here stops the logon.
            return cpSystem.InitializeAppSystem(callerId, new BECommonSystemInit
            {
                SystemInfo = new BECommonSystemInfo { AppId = ApplicationInfo.AppId, AppAlias = ApplicationInfo.AppAlias, UnitId = ApplicationInfo.AppId + "Unit", AppCertify = ApplicationCertifyType.Original },
                MenuConfigFile = "TORMETO.Menu.config",
                ProgramLockConfigFile = "TORMETO.ProgramLock.config",
                ProgramPermConfigFile = "TORMETO.ProgramPerm.config",
                OutputDesignCatalogFile = "TORMETO.OutputDesign.catalog",
                AdminDeclared = true,
                FirstAdminUser = admin,
            });
        }

        /// <summary>パスワードを、システム ユーザーが持つ形（利用者 ID のソルトのハッシュ）にします。</summary>
        private static string HashPassword(string userId, string password)
        {
            // A throwaway user carries only the user ID, so the hash is salted by the user ID in
            // the same way as the stored user's hash.
            var user = new BECommonSystemUser { UserId = userId };
            user.ConvertToPasswordHash(password, false);
            return user.Password;
        }

        /// <summary>
        /// データ領域（会社）を作成して作成を完了し、選択できるデータ領域に加えます。
        /// </summary>
        internal BusinessEntityResult<BECommonDataArea> CreateDataArea(string companyName)
        {
            var cpDataArea = CPCommonDataAreaFactory.Create();
            // Creation takes two server calls; the catalog file names are the entity's name
            // formats filled in with the application ID.
            BusinessEntityResult<BECommonDataArea> created = cpDataArea.Create(this.CallerId, new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { CompanyName = companyName },
                TableCatalogFile = string.Format(BECommonDataAreaSetup.TableCatalogFileNameFormat, ApplicationInfo.AppId),
                InitialDataCatalogFile = string.Format(BECommonDataAreaSetup.InitialDataCatalogFileNameFormat, ApplicationInfo.AppId),
                ComputerName = Environment.MachineName,
            });
            // If the first step fails, its result is returned and CompleteCreation is not called.
            if (created.Status != BusinessStatus.Success)
            {
                return created;
            }

            BusinessEntityResult<BECommonDataArea> completed = cpDataArea.CompleteCreation(this.CallerId, created.Target.Name);
            if (completed.Status == BusinessStatus.Success)
            {
                // The area joins the selectable list only after completion succeeds, and it is
                // appended at the end, which the launcher relies on to select it.
                m_AvailableDataAreas.Add(completed.Target);
            }
            return completed;
        }

        /// <summary>お客様契約を読み込みます（ApplicationManager.CustomerContracts.cs）。</summary>
        partial void LoadCustomerContracts();

        /// <summary>
        /// データ領域を選択し、データ領域の変更を通知して、取り消されなければメニューを表示します。
        /// </summary>
        internal bool SelectDataArea(string dataArea, bool dialogRefresh)
        {
            // On failure the error is shown and the previous area state stays unchanged.
            BICommonLogOnDataAreaResult result = CPCommonSessionFactory.Create().LogOnDataArea(this.CallerId, dataArea);
            if (result.Status != BusinessStatus.Success)
            {
                this.Host.ShowBusinessError(result);
                return false;
            }

            // Find returns null when the name is not in the available list.
            this.LogOnDataArea = m_AvailableDataAreas.Find(area => area.Name == dataArea);
            this.LogOnAreaUser = result.AreaUser;
            // The area user and permissions are set before the change hook and the menu
            // evaluation, because both read them.
            m_LaunchPerms = result.AreaUserLaunchPerms;

            var args = new SelectAreaRequestEventArgs(dataArea, dialogRefresh);
            this.OnDataAreaChanged(args);
            // A cancelled change keeps the new area state but does not redraw the menu.
            if (args.Cancel)
            {
                return false;
            }

            this.Host.ShowDataAreaMenu(this.LogOnDataArea);
            return true;
        }
    }
}
