/*
 * Loads, creates, changes and deletes system users for the current application. Each user is split
 * into a global record and an application link, mirrored into the user records of every opened
 * data area. The base context holds Target (the desired values), Source (the stored record) and
 * Condition. The usual order is to retrieve Source first, then set Target and call Create or
 * Modify, whose global update keeps Source's salt and creation time. Helpers cover logon-user
 * caching, password expiry, support-only changes, locking and operation-log details.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 共通基盤機能のシステムユーザー情報の処理方法を定義して、エンティティの取得や交換を行います。
    /// </summary>
    /// <version>Ver.6.0.0</version>
    internal partial class BCCommonSystemUserMethodContext : BCMasterMethodContext, ILogOnUserFinder, ISystemUserModifiable
    {
        /// <summary>
        /// The call context is captured once when the instance is created and is used for AppId,
        /// the area name and caches.
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();
        private DACommonSystemUser m_DataAccess = DACommonFactory.Instance.CreateDACommonSystemUser();
        /// <summary>
        /// Caches the collation lazily for the life of this instance.
        /// </summary>
        private DatabaseCollationType? m_Collation;

        /// <summary>
        /// ログオンユーザー
        /// </summary>
        public BECommonSystemUser LogOnUser { get; private set; }

        #region プロパティ

        /// <summary>
        /// エンティティ表示名を取得します。
        /// </summary>
        /// <returns>エンティティ表示名。</returns>
        public override string EntityName
        {
            get
            {
                return "システムユーザー";
            }
        }

        /// <summary>
        /// 排他名称を取得します。
        /// </summary>
        /// <returns>排他名称。</returns>
        public override string LockName
        {
            get
            {
                return "SystemUser";
            }
        }

        /// <summary>
        /// 対象とするユーザーIDを取得または設定します。
        /// ユーザーIDが文字列で保持されているパラメータ用です。
        /// </summary>
        public string TargetUserId
        {
            get
            {
                return base.TargetStringId;
            }

            set
            {
                base.TargetStringId = value;
            }
        }

        /// <summary>
        /// 対象とするシステムユーザーを取得または設定します。
        /// </summary>
        public new BECommonSystemUser Target
        {
            get
            {
                return (BECommonSystemUser)base.Target;
            }

            set
            {
                base.Target = value;
            }
        }

        /// <summary>
        /// システムユーザーの検索結果を取得または設定します。
        /// </summary>
        public new BECommonSystemUser Source
        {
            get
            {
                return (BECommonSystemUser)base.Source;
            }

            set
            {
                base.Source = value;
            }
        }

        /// <summary>
        /// システムユーザーの検索条件を取得または設定します。
        /// </summary>
        public new BECommonSystemUserCondition Condition
        {
            get
            {
                return (BECommonSystemUserCondition)base.Condition;
            }

            set
            {
                base.Condition = value;
            }
        }

        /// <summary>
        /// システム領域の照合順序を取得します。
        /// </summary>
        public DatabaseCollationType SystemAreaCollation
        {
            get
            {
                // Asked once per instance. A lookup that does not return Succeeded leaves the
                // cache empty, and the getter throws.
                if (!this.m_Collation.HasValue)
                {
                    var beReulst = new BCDatabaseManager().GetDatabaseCollation(m_Context.SystemAreaName);
                    if (beReulst.Status == BusinessStatus.Succeeded)
                    {
                        this.m_Collation = beReulst.BusinessValue;
                    }
                    if (!this.m_Collation.HasValue)
                    {
                        throw new TormetoBCException("システム領域に対する照合順序の取得に失敗しました。");
                    }
                }
                return this.m_Collation.Value;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// メソッドコンテキストを生成します。
        /// </summary>
        public BCCommonSystemUserMethodContext()
            : base()
        {
        }

        /// <summary>
        /// メソッドコンテキストを生成します。
        /// </summary>
        /// <param name="result">業務処理結果情報。</param>
        public BCCommonSystemUserMethodContext(BusinessResult result)
            : base(result)
        {
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ユーザーIDでシステムユーザー情報を取得します。
        /// </summary>
        /// <param name="id">システムユーザー情報を識別するユーザーID。</param>
        /// <param name="forUpdate">更新のために取得します。</param>
        /// <returns>取得成功ならtrue</returns>
        public override bool Retrieve(string id, bool forUpdate)
        {
            // Restricted to users linked to the current AppId.
            var condition = new BECommonSystemUserCondition();
            condition.AppUserRequired = true;
            condition.AppId = m_Context.AppId;
            condition.UserId = id;

            var beSystemUsers = this.m_DataAccess.Select(condition, forUpdate);
            // Source is set only when exactly one row matches. Zero or several rows leave any
            // earlier Source in place, and the return value then reflects that earlier value.
            if (beSystemUsers.Count == 1)
            {
                this.Source = beSystemUsers[0];
            }

            return this.Source != null;
        }

        /// <summary>
        /// システムユーザー情報をシステム領域から取得します。
        /// </summary>
        /// <param name="forUpdate">更新のために取得します。</param>
        /// <returns>取得成功ならtrue</returns>
        public bool RetrieveGlobal(bool forUpdate)
        {
            // The id comes from TargetUserId, or else from Target.UserId. With neither, the lookup
            // is skipped and false is returned.
            string userId = this.TargetUserId;
            if (string.IsNullOrEmpty(userId) && this.Target != null)
            {
                userId = this.Target.UserId;
            }
            if (string.IsNullOrEmpty(userId))
            {
                return false;
            }

            // No AppId filter here, so users that are not yet linked to this application are found
            // too.
            var condition = new BECommonSystemUserCondition
            {
                UserId = userId,
            };

            var beSystemUsers = this.m_DataAccess.Select(condition, forUpdate);
            if (beSystemUsers.Count == 1)
            {
                this.Source = beSystemUsers[0];
            }

            return this.Source != null;
        }

        /// <summary>
        /// ログオンユーザーを取得してキャッシュします。
        /// </summary>
        /// <returns></returns>
        public bool RetrieveLogOnUser()
        {
            // A cached logon user is reused; only a null cache triggers a query.
            if (this.LogOnUser != null)
            {
                return true;
            }

            this.LogOnUser = this.GetLogOnUser();
            return this.LogOnUser != null;
        }

        /// <summary>
        /// システムユーザー情報を作成して現在のアプリケーション識別IDのシステムユーザー情報を作成します。
        /// </summary>
        /// <returns>作成したシステムユーザー情報</returns>
        public BECommonSystemUser Create()
        {
            // The global record is inserted first and the application link second. Target must
            // already contain a link for the current AppId.
            this.m_DataAccess.InsertGlobalSystemUser(this.Target);
            var beAppSystemUser = this.Target.FindAppUser(m_Context.AppId);
            this.m_DataAccess.InsertAppSystemUser(beAppSystemUser);

            return this.Target;
        }

        /// <summary>
        /// MetaMaintenanceなど一部ツールが利用する組込みユーザーを作成します。
        /// </summary>
        /// <returns></returns>
        public BECommonSystemUser CreateBuiltin()
        {
            // A null from LoadBuiltin means no built-in definition for this id, and nothing is
            // written.
            this.Target = BECommonSystemUser.LoadBuiltin(m_Context.AppId, TargetUserId);
            if (this.Target == null) 
            {
                return null;
            }

            string tempPassword = this.Target.Password; // ConvertToPasswordHash() で Password が上書きされる前に退避する。
            // A new user gets a hash made with true and then global, application and area records.
            // An existing user keeps the stored salt, gets a hash made with false and is updated
            // in place.
            if (!this.RetrieveGlobal(forUpdate:true)) 
            {
                this.Target.ConvertToPasswordHash(tempPassword ,true);
                Create();
                this.CreateAreaUsers();
            } 
            else 
            {
                this.Target.Salt = this.Source.Salt;
                this.Target.ConvertToPasswordHash(tempPassword ,false);
                Modify();
                ModifyAreaUsers();
            }

            // The operation log summary is set only when the user did not exist or had no link to
            // this application.
            if (this.Source == null || !this.Source.ExistsAppUser(this.m_Context.AppId))
            {
                this.m_Context.SetOpLogSummary("@UserId", this.Target.UserId);
                this.m_Context.SetOpLogSummary("@Name", this.Target.Name);
            }
            return this.Target;
        }

        /// <summary>
        /// システム管理者権限情報を取得します。
        /// </summary>
        /// <returns>システム管理者権限情報</returns>
        public SystemAdminAuthority GetSystemAdminAuthority()
        {
            // Goes through the public GetSystemInfo, so the logon and system-info constraints
            // apply, and only a Failed status is treated as an error.
            var beResult = new BCCommonSystem().GetSystemInfo();
            if (beResult.Status == BusinessStatus.Failed)
            {
                throw new TormetoBCException("システム情報の取得に失敗しました。");
            }
            return beResult.Target.SystemAdminAuthority;
        }

        /// <summary>
        /// アプリケーション管理ユーザ情報に対応するユーザー領域毎のユーザー情報を作成します。（データベースログインは作成しません。）
        /// </summary>
        public bool CreateAreaUsers()
        {
            // ユーザー領域のリストを取得し、順次ユーザー情報を作成していきます。
            var beDataAreas = new BCCommonDataArea().GetAll_Internal(DataAreaStatus.Opened);
            var bcAreaUser = new BCCommonAreaUser();
            // Area users are created one area at a time in every opened data area.
            try
            {
                foreach (BECommonDataArea beDataArea in beDataAreas)
                {
                    bcAreaUser.Create_Internal(
                        beDataArea.Name,
                        BECommonAreaUser.FromSystemUser(this.Target)
                        );
                }
            }
            catch (Exception)
            {
                // On failure the user is disabled in every opened area, including ones not yet
                // reached. The loop stops once the database session is unavailable, and the
                // original exception is rethrown.
                foreach (BECommonDataArea beDataArea in beDataAreas)
                {
                    if (DatabaseSession.Unavailable)
                    {
                        break;
                    }
                    bcAreaUser.Disable_Internal(
                        beDataArea.Name,
                        BECommonAreaUser.FromSystemUser(this.Target)
                        );
                }
                throw;
            }

            return true;
        }

        /// <summary>
        /// アプリケーション管理ユーザ情報に対応するユーザー領域毎のユーザー情報を有効化します。
        /// </summary>
        public bool EnableAreaUsers()
        {
            // ユーザー領域のリストを取得し、順次ユーザー情報を有効化していきます。
            var beDataAreas = new BCCommonDataArea().GetAll_Internal(DataAreaStatus.Opened);
            var bcAreaUser = new BCCommonAreaUser();
            try
            {
                foreach (BECommonDataArea beDataArea in beDataAreas)
                {
                    // Same scheme as CreateAreaUsers: enable in every opened area, and disable
                    // them all again on failure.
                    bcAreaUser.Enable_Internal(
                        beDataArea.Name,
                        BECommonAreaUser.FromSystemUser(this.Target)
                        );
                }
            }
            catch (Exception)
            {
                foreach (BECommonDataArea beDataArea in beDataAreas)
                {
                    if (DatabaseSession.Unavailable)
                    {
                        break;
                    }
                    bcAreaUser.Disable_Internal(
                        beDataArea.Name,
                        BECommonAreaUser.FromSystemUser(this.Target)
                        );
                }
                throw;
            }

            return true;
        }

        /// <summary>
        /// 対象とするシステムユーザーに対応するデータベースログインを作成します。
        /// </summary>
        /// <param name="sysAdmin">システム管理者として作成する場合はtrue、さもなければfalse。</param>
        /// <returns>作成した場合はtrue。</returns>
        public bool CreateDatabaseLogin(bool sysAdmin)
        {
            string serverComputer = new BCWindows().GetServerComputer_Internal(m_Context.Session.WebServiceEnvironment);
            var beLogin = new BEServerLogin();
            beLogin.WindowsCertification = true;
            beLogin.Name = this.Target.UserId.Replace("*", serverComputer);
            // Administrator logins get the system area as their default database; other logins are
            // created with minimum authority.
            if (sysAdmin)
            {
                beLogin.DefaultDatabase = m_Context.SystemAreaName;
            }
            else
            {
                beLogin.MinimumAuthority = true;
            }
            new BCDatabaseManager().CreateServerLogin(beLogin);
            return true;
        }

        /// <summary>
        /// 対象とするシステムユーザーにシステム管理者権限を付与します。
        /// </summary>
        public void GrantAdmin()
        {
            // Target is raised to a valid system administrator with passwords enabled. The token
            // user id and OTP secret are copied from Source so the promotion does not lose them.
            this.Target.AppUserLevel = SystemUserLevel.SystemAdmin;
            this.Target.AccountUse = AccountUse.Valid;
            this.Target.PasswordEnabled = true;
            this.Target.RSATokenUserId = this.Source.RSATokenUserId;
            this.Target.OTPSecretKey = this.Source.OTPSecretKey;
            this.ModifyGlobal();

            var beAppSystemUser = this.Target.FindAppUser(m_Context.AppId);
            beAppSystemUser.AppUserLevel = SystemUserLevel.SystemAdmin;
            beAppSystemUser.AccountUse = AccountUse.Valid;
            // The application link is inserted or updated depending on whether Source already had
            // one for this AppId.
            if (!this.Source.ExistsAppUser(m_Context.AppId))
            {
                this.m_DataAccess.InsertAppSystemUser(beAppSystemUser);
            }
            else
            {
                this.m_DataAccess.UpdateAppSystemUser(beAppSystemUser);
            }
        }

        /// <summary>
        /// システムユーザー情報、アプリケーションユーザー情報を更新します。
        /// </summary>
        public BECommonSystemUser Modify()
        {
            // Source must be loaded first: ModifyGlobal copies its salt and timestamps, and the
            // link check reads it.
            this.ModifyGlobal();

            var beAppSystemUser = this.Target.FindAppUser(m_Context.AppId);
            if(!this.Source.ExistsAppUser(m_Context.AppId))
            {
                this.m_DataAccess.InsertAppSystemUser(beAppSystemUser);
            }
            else 
            {
                this.m_DataAccess.UpdateAppSystemUser(beAppSystemUser);
            }
            return this.Target;
        }

        /// <summary>
        /// アプリケーション管理ユーザー情報を変更します。
        /// </summary>
        private void ModifyGlobal()
        {
            // The salt and creation time always come from the stored record.
            this.Target.Salt = Source.Salt;

            // ※作成日はシステムユーザー毎に変更不可
            this.Target.CreateTime = Source.CreateTime;

            // For users not using password certification, the password is cleared and its time
            // kept. For password users, a blank input keeps the stored password. A different value
            // sets the update time to now, and the same value keeps the old time.
            if (this.Source.AppCertify != ApplicationCertifyType.Password)
            {
                // パスワード認証以外の場合、パスワードをnullでクリアする。
                this.Target.Password = null;
                this.Target.PasswordUpdateTime = Source.PasswordUpdateTime;
            }
            else
            {
                // パスワード認証の場合、入力値が空でなければ入力値を判定してパスワード更新日を更新する
                if (!string.IsNullOrEmpty(this.Target.Password))
                {
                    if (this.Target.Password != Source.Password)
                    {
                        this.Target.PasswordUpdateTime = DateTime.Now;
                    }
                    else
                    {
                        this.Target.PasswordUpdateTime = Source.PasswordUpdateTime;
                    }
                }
                else
                {
                    this.Target.Password = Source.Password;
                    this.Target.PasswordUpdateTime = Source.PasswordUpdateTime;
                }
            }

            m_DataAccess.UpdateGlobalSystemUser(this.Target);
        }
        
        /// <summary>
        /// アプリケーション管理ユーザに対応するフィールド情報のキャッシュ情報として
        /// ユーザー領域にも存在している情報を変更した否かを判定して、変更されている
        /// 場合は対応するシステムユーザーの情報に従ってユーザー領域のユーザー情報を
        /// 修正します。
        /// </summary>
        public bool ModifyAreaUsers()
        {
            // cache フィールドの変更有無をチェック
            if(this.Target.IsModifiedAreaUserCacheFields(Source))
            {
                // ユーザー領域のリストを取得し、順次ユーザー情報を変更していきます。
                var beDataAreas = new BCCommonDataArea().GetAll_Internal(DataAreaStatus.Opened);
                var bcAreaUser = new BCCommonAreaUser();
                // Area records are rewritten only when fields cached in the areas changed;
                // otherwise no area is touched.
                foreach(BECommonDataArea beDataArea in beDataAreas)
                {
                    bcAreaUser.Modify_Internal(
                        beDataArea.Name,
                        BECommonAreaUser.FromSystemUser(this.Target)
                        );
                }
            }

            return true;
        }

        /// <summary>
        /// パスワードが変更されているか否かを判定します。
        /// </summary>
        /// <returns>パスワードが変更されている場合はtrue、さもなければfalse。</returns>
        public bool IsPasswordModified()
        {
            // Returns false when either side is missing. Otherwise the only test is whether
            // PasswordUpdateTime differs, which ModifyGlobal changes only for a new password.
            if (this.Target == null || this.Source == null)
            {
                return false;
            }

            // パスワード更新日時が異なっている場合はパスワードが変更されていると判定する
            return this.Target.PasswordUpdateTime != this.Source.PasswordUpdateTime;
        }

        /// <summary>
        /// 検索条件と合致するシステムユーザー情報を削除します。
        /// </summary>
        public void Erase()
        {
            // 削除に先立ち、アプリケーションユーザーを取得する。
            var beUser = this.Target.FindAppUser(m_Context.AppId);

            // ログオンCookieを削除。
            new BCCommonSession().ClearLogOnCookie_Internal(beUser.UserId);

            // システムユーザー関連外部テーブル情報の削除
            foreach (var appRef in DACommonSystemUser.CreateBCAppSystemUserReference())
            {
                // Null entries among the reference handlers are skipped.
                if (appRef != null)
                {
                    appRef.OnCleanupSystemUserReference(Target);
                }
            }

            // 指定アプリケーション管理ユーザーとした場合に、他に使っているアプリケーションがあるかをチェック。
            var condition = new BECommonSystemUserCondition();
            condition.AppUserRequired = true;
            condition.UserId = beUser.UserId;

            // Counted before the link is deleted, so the count includes this application. A count
            // of 1 removes the global user; a count of 3 keeps it and only touches its timestamp.
            int otherAppLinkCount = this.m_DataAccess.SelectCount(condition);

            // アプリケーションユーザーを削除
            this.m_DataAccess.DeleteAppSystemUser(beUser);

            // 最終アプリケーション
            if(otherAppLinkCount <= 1)
            {
                // システムユーザー情報を削除
                this.m_DataAccess.DeleteGlobalSystemUser(this.Target);
            }
            // 他アプリ存在
            else
            {
                this.Touch();
            }
        }

        /// <summary>
        /// ユーザー情報の更新日時のみ更新します。
        /// </summary>
        public void Touch()
        {
            // Writes Source back unchanged, so only what the update itself sets, such as the
            // update time, changes.
            this.m_DataAccess.UpdateGlobalSystemUser(Source);
        }

        /// <summary>
        /// アプリケーション管理ユーザー情報に対応するユーザー領域毎のユーザー情報を
        /// 無効化できるかを判定します。
        /// </summary>
        /// <param name="targetDataArea">無効化できないユーザー領域の名前。</param>
        /// <returns>すべてのユーザー領域で無効化できる場合はtrue、さもなければfalse。</returns>
        public bool VerifyAreaUsersDisable(out string targetDataArea)
        {
            targetDataArea = null;
            var beDataAreas = new BCCommonDataArea().GetAll_Internal(DataAreaStatus.Opened);
            var bcAreaUser = new BCCommonAreaUser();

            string userId = this.Target.UserId;
            ApplicationCertifyType appCertify = this.Target.AppCertify;

            foreach (var beEach in beDataAreas)
            {
                // Stops at the first area that refuses and returns its name through the out
                // parameter.
                if (!bcAreaUser.QueryDisable_Internal(beEach.Name, userId, appCertify))
                {
                    targetDataArea = beEach.Name;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// アプリケーション管理ユーザー情報に対応するユーザー領域毎のユーザー情報を
        /// 無効化します。（データベースログインは変更しません。）
        /// </summary>
        public bool DisableAreaUsers()
        {
            // ユーザー領域のリストを取得し、順次ユーザー情報を無効化していきます。
            var beDataAreas = new BCCommonDataArea().GetAll_Internal(DataAreaStatus.Opened);
            var cquery = new BCCommonAreaUser();
            // Unlike CreateAreaUsers, there is no compensation here; an exception leaves earlier
            // areas disabled.
            foreach (var beEach in beDataAreas)
            {
                cquery.Disable_Internal(
                    beEach.Name,
                    BECommonAreaUser.FromSystemUser(this.Target)
                    );
            }
            return true;
        }

        /// <summary>
        /// 有効なパスワード認証ユーザーのユーザーID情報を取得します。
        /// </summary>
        /// <param name="systemAdminOnly">システム管理者のみを対象とする場合はtrue、さもなければfalse。</param>
        /// <returns>ユーザーID情報のリスト。</returns>
        public List<BECommonSystemUserId> FindValidOriginalUserIds(bool systemAdminOnly)
        {
            var beResult = new BCCommonSystem().GetPublicSystemInfo(null);
            if (beResult.Status == BusinessStatus.Failed)
            {
                // When public info can't be read, an empty list is returned instead of an error.
                return new List<BECommonSystemUserId>();
            }
            BECommonPublicSystemInfo pi = beResult.Target;

            this.Condition = new BECommonSystemUserCondition();
            this.Condition.AppUserRequired = true;
            this.Condition.AppId = m_Context.AppId;
            this.Condition.AppCertify = ApplicationCertifyType.Password;
            this.Condition.IgnoreBuiltinUsers = true;
            this.Condition.CompatibleVersion = "1.0";
            if (systemAdminOnly)
            {
                this.Condition.AppUserLevel = SystemUserLevel.SystemAdmin;
            }

            var beSystemUsers = this.m_DataAccess.Select(this.Condition, false);
            // Password lifetime in days from the public info. For example 90 means a password
            // expires 90 days after its last change.
            short availableDays = pi.PasswordAvailableDays;
            return beSystemUsers.Select(beSystemUser =>
            {
                bool newPasswordRequired;
                // ValidPasswordSpan is reported only for users who need a new password; everyone
                // else gets zero.
                TimeSpan validSpan = CalculateValidPasswordSpan(beSystemUser, availableDays, out newPasswordRequired);
                return new BECommonSystemUserId
                {
                    UserId = beSystemUser.UserId,
                    Salt = beSystemUser.Salt,
                    NewPasswordRequired = newPasswordRequired,
                    ValidPasswordSpan = newPasswordRequired ? validSpan : TimeSpan.Zero,
                };
            }).ToList();
        }

        /// <summary>
        /// Dream21 のシステムユーザーを取得します。
        /// </summary>
        /// <returns>システムユーザーのリスト。</returns>
        public List<BECommonSystemUser> FindDream21Users()
        {
            var beUsers = new List<BECommonSystemUser>();
            // The database is read only if it exists on the server; otherwise the list is empty.
            string databaseName = "TORMETO21SYS";
            var bcDatabase = new BCDatabaseManager();
            if (bcDatabase.ExistDatabase_Internal(databaseName))
            {
                // The session is switched to that database and is always switched back in the
                // finally block.
                m_Context.ChangeDatabase(databaseName);
                try
                {
                    beUsers = this.m_DataAccess.SelectInDream21();
                }
                finally
                {
                    m_Context.ChangeBackDatabase();
                }
            }
            return beUsers;
        }

        /// <summary>
        /// サポート用の認証を行います。
        /// </summary>
        /// <param name="date">日付。</param>
        /// <param name="hashedPassword">ハッシュ化されたパスワード。</param>
        /// <returns>認証に成功した場合はtrue、さもなければfalse。</returns>
        public bool CertifyForSupport(IntDate date, string hashedPassword)
        {
            // Delegates to the three-argument overload with a fixed code.
            return this.CertifyForSupport(date, hashedPassword, "310");
        }

        /// <summary>
        /// サポート用のシステム管理者ユーザー情報を取得します。
        /// </summary>
        /// <returns>サポート用のシステム管理者ユーザー情報のリスト。</returns>
        public List<BECommonSystemUserSupport> FindForSupport()
        {
            var beResult = new BCCommonSystem().GetPublicSystemInfo(null);
            if (beResult.Status == BusinessStatus.Failed)
            {
                return new List<BECommonSystemUserSupport>();
            }
            BECommonPublicSystemInfo pi = beResult.Target;

            this.Condition = new BECommonSystemUserCondition();
            this.Condition.AppUserRequired = true;
            this.Condition.AppId = m_Context.AppId;
            // The certification filter follows the system's configured AppCertify, so only
            // administrators of that kind are listed.
            this.Condition.AppCertify = pi.AppCertify;
            this.Condition.AppUserLevel = SystemUserLevel.SystemAdmin;
            this.Condition.IgnoreBuiltinUsers = true;
            this.Condition.CompatibleVersion = "1.0";

            return this.m_DataAccess.Select(this.Condition, false)
                .Select(x => new BECommonSystemUserSupport { UserId = x.UserId, UserName = x.Name })
                .ToList();
        }

        /// <summary>
        /// サポート用にシステム管理者ユーザー情報を変更します。
        /// </summary>
        /// <param name="beSystemUserSupport">サポート用のシステム管理者ユーザー情報。</param>
        /// <returns>変更できた場合はtrue、さもなければfalse。</returns>
        public bool ModifyForSupport(BECommonSystemUserSupport beSystemUserSupport)
        {
            if (beSystemUserSupport == null || string.IsNullOrEmpty(beSystemUserSupport.UserId))
            {
                throw new TormetoBCException("サポート用のシステム管理者ユーザー情報が正しくありません。");
            }
            if (new BCCommonSystem().GetPublicSystemInfo(null).Status == BusinessStatus.Failed)
            {
                throw new TormetoBCException("公開システム情報の取得に失敗しました。");
            }

            this.TargetUserId = beSystemUserSupport.UserId;
            // Locks and loads the user for update; a missing user sets code MethodCode plus 510.
            if (!this.RetrieveHelper(true/*forUpdate*/))
            {
                this.BusinessResult.ErrorCode = MethodCode + "510";
                this.BusinessResult.ErrorMessage = "サポート用のシステム管理者ユーザーが存在しません。";
                return false;
            }
            // Only valid system administrators that are not deleted can be changed; otherwise code
            // MethodCode plus 511 is set.
            if (this.Source.AppUserLevel != SystemUserLevel.SystemAdmin || this.Source.AccountUse == AccountUse.Deleted)
            {
                this.BusinessResult.ErrorCode = MethodCode + "511";
                this.BusinessResult.ErrorMessage = "サポート用のシステム管理者ユーザーの更新対象が正しくありません。";
                return false;
            }

            // A clone of Source is changed, so Source keeps the stored values.
            this.Target = (BECommonSystemUser)this.Source.Clone();
            bool modified = false;
            if (beSystemUserSupport.ChangeValid)
            {
                this.Target.AccountUse = AccountUse.Valid;
                modified = true;
            }
            if (beSystemUserSupport.ClearPassword)
            {
                // Clearing stores the hash of an empty string with the user's own salt and
                // disables the password.
                this.Target.Password = StringTool.ConvertToPasswordHash(string.Empty, this.Source.Salt);
                this.Target.PasswordUpdateTime = DateTime.Now;
                this.Target.PasswordEnabled = false;
                modified = true;
            }
            if (beSystemUserSupport.CancelOTPUse)
            {
                this.Target.OTPUse = OnetimePasswordUse.None;
                modified = true;
            }
            if (beSystemUserSupport.CancelAuthenticatorOTPUse)
            {
                this.Target.AuthenticatorOTPUse = OnetimePasswordUse.None;
                modified = true;
            }

            // Writes only when at least one flag was applied, but returns true either way.
            if (modified)
            {
                this.m_DataAccess.UpdateGlobalSystemUser(this.Target);
                this.m_DataAccess.UpdateAppSystemUser(this.Target.CurrentAppUser);
            }
            return true;
        }

        /// <summary>
        /// パスワードの有効期間を算出します。
        /// </summary>
        /// <param name="beSystemUser">システムユーザー情報。</param>
        /// <param name="availableDays">パスワードの有効日数。</param>
        /// <param name="newPasswordRequired">新しいパスワードが必要な場合はtrue。</param>
        /// <returns>パスワードの有効期間。</returns>
        internal static TimeSpan CalculateValidPasswordSpan(BECommonSystemUser beSystemUser, short availableDays, out bool newPasswordRequired)
        {
            bool passwordEnabled = beSystemUser.PasswordEnabled;
            TimeSpan validSpan = TimeSpan.Zero;
            newPasswordRequired = false;

            // Disabled passwords always need a new password and get a zero span. An availableDays
            // of 0 or less makes the span MaxValue, and no renewal is ever requested.
            if (passwordEnabled)
            {
                if (0 < availableDays)
                {
                    // Expiry is truncated to midnight. With availableDays 30 and a change at 15:30
                    // on day D, it expires at 00:00 on day D+30, and the span runs from now until
                    // then.
                    DateTime expireTime = beSystemUser.PasswordUpdateTime.AddDays(availableDays);
                    if (expireTime.TimeOfDay != TimeSpan.Zero)
                    {
                        expireTime = new DateTime(expireTime.Year, expireTime.Month, expireTime.Day);
                    }
                    validSpan = expireTime - DateTime.Now;
                    // A span at or below PasswordChangingSpan requests renewal, and an expired
                    // span is clamped to zero.
                    if (validSpan <= BECommonPublicSystemInfo.PasswordChangingSpan)
                    {
                        newPasswordRequired = true;
                        if (validSpan.Ticks < 0L)
                        {
                            validSpan = TimeSpan.Zero;
                        }
                    }
                }
                else
                {
                    validSpan = TimeSpan.MaxValue;
                }
            }
            else
            {
                newPasswordRequired = true;
            }
            return validSpan;
        }

        /// <summary>
        /// 検索条件と合致するシステムユーザー情報を取得します。
        /// </summary>
        /// <returns>システムユーザー情報のリスト。</returns>
        public List<BECommonSystemUser> Find()
        {
            // A null Condition is passed on to the data access as it is.
            return this.m_DataAccess.Select(this.Condition, false);
        }

        /// <summary>
        /// 検索条件と合致するシステムユーザー情報の件数を取得します。
        /// </summary>
        /// <param name="ignoreBuiltinUsers">組込みユーザーを無視する場合は true、さもなければ false。</param>
        /// <returns>件数。</returns>
        public int GetCount(bool ignoreBuiltinUsers)
        {
            // The Condition is cloned so this count does not alter it. With no Condition and
            // false, a null condition is passed to the count.
            BECommonSystemUserCondition condition = null;
            if (this.Condition != null)
            {
                condition = this.Condition.Clone() as BECommonSystemUserCondition;
                condition.IgnoreBuiltinUsers = ignoreBuiltinUsers;
            }
            else if (ignoreBuiltinUsers)
            {
                condition = new BECommonSystemUserCondition();
                condition.IgnoreBuiltinUsers = true;
            }
            return this.m_DataAccess.SelectCount(condition);
        }

        /// <summary>
        /// システム管理者が少なくとも 1 名以上存在しているかどうかを検査し、
        /// 存在する場合には true、存在しない場合には false を返却する
        /// </summary>
        /// <param name="ignoreIntegrationUsers">統合アカウントユーザーを無視する場合は true、さもなければ false。</param>
        /// <returns>システム管理者が存在する場合はtrue、さもなければfalse。</returns>
        public bool ExistsAdmin(bool ignoreIntegrationUsers)
        {
            var condition = new BECommonSystemUserCondition();
            condition.AppUserRequired = true;
            condition.AppId = m_Context.AppId;
            // Source must be loaded, because its certification type selects which administrators
            // are counted.
            condition.AppCertify = this.Source.AppCertify;
            condition.AppUserLevel = SystemUserLevel.SystemAdmin;
            condition.AccountUse = AccountUse.Valid;
            condition.IgnoreIntegrationUsers = ignoreIntegrationUsers;
            condition.IgnoreBuiltinUsers = true;

            int count = this.m_DataAccess.SelectCount(condition);

            return 0 < count;
        }

        /// <summary>
        /// システムユーザーに対するロックを行います。
        /// </summary>
        /// <param name="userId">対象とするユーザーID。</param>
        /// <returns>ロックの結果。</returns>
        public BIExclusiveRecordResult Lock(string userId)
        {
            // The lock key is the user id under the lock name "SystemUser".
            BEExclusiveRecord beEntity = new BEExclusiveRecord();
            beEntity.Name = this.LockName;
            beEntity.TargetMultipleKey = new MultipleKey(userId);
            beEntity.ProgramDetails = userId;

            return new BCExclusiveRecord().Lock(beEntity);
        }

        /// <summary>
        /// システムユーザーに対するロック解除を行います。
        /// </summary>
        /// <param name="id">排他記録の ID。</param>
        /// <returns>ロック解除の結果。</returns>
        public BusinessResult Unlock(int id)
        {
            // Unlocks by record id under the same lock name used by Lock.
            BEExclusiveRecord beEntity = new BEExclusiveRecord();
            beEntity.Id = id;
            beEntity.Name = this.LockName;

            return new BCExclusiveRecord().Unlock(beEntity);
        }

        /// <summary>
        /// ログオンユーザーを取得します。
        /// </summary>
        /// <returns></returns>
        public BECommonSystemUser GetLogOnUser()
        {
            var beResult = new BCCommonSystem().GetPublicSystemInfo(null);
            if (beResult.Status == BusinessStatus.Failed)
            {
                throw new TormetoBCException("公開システム情報の取得に失敗しました。");
            }
            BECommonPublicSystemInfo pi = beResult.Target;

            // The compatible version comes from public info, so the lookup matches the data
            // version in use.
            var condition = new BECommonSystemUserCondition
            {
                AppUserRequired = true,
                AppId = m_Context.AppId,
                UserId = m_Context.LogOnUserId,
                CompatibleVersion = pi.CommonDataVersion
            };

            var users = this.m_DataAccess.Select(condition, false);
            // Anything other than exactly one match gives null; a found user is returned with the
            // password cleared.
            if (users.Count != 1)
            {
                return null;
            }
            else
            {
                var user = users[0];
                user.ClearPassword();
                return user;
            }
        }

        /// <summary>
        /// パスワードを変更します。
        /// </summary>
        /// <param name="newPassword">新しいパスワード。</param>
        /// <param name="passwrodEnabled">パスワードを有効にする場合はtrue、さもなければfalse。</param>
        /// <returns>変更できた場合はtrue、さもなければfalse。</returns>
        public bool ChangePassword(string newPassword, bool passwrodEnabled)
        {
            // Changes Source directly. Success means exactly one updated global row.
            this.Source.Password = newPassword;
            this.Source.PasswordUpdateTime = DateTime.Now;
            this.Source.PasswordEnabled = passwrodEnabled;

            return this.m_DataAccess.UpdateGlobalSystemUser(this.Source) == 1;
        }

        /// <summary>
        /// 対象とするシステムユーザーを無効にします。
        /// </summary>
        /// <returns>無効にできる場合はtrue、さもなければfalse。</returns>
        public bool Disable()
        {
            // Locks and loads the user. A missing or already invalid user returns false.
            if (!this.RetrieveHelper(true/*forUpdate*/)) // ※ロック取得
            {
                return false;
            }

            if (this.Source.AccountUse == AccountUse.Invalid)
            {
                return false;
            }

            this.Source.AccountUse = AccountUse.Invalid;

            return this.m_DataAccess.UpdateAppSystemUser(this.Source.CurrentAppUser) == 1;
        }

        /// <summary>
        /// 対象とするシステムユーザーの氏名を取得します。
        /// </summary>
        /// <returns>対象とするシステムユーザーの氏名。</returns>
        public string GetUserName()
        {
            // Names are cached per call context in a dictionary under "UserNames", keyed by user
            // id.
            if (m_Context.Cache.ContainsKey("UserNames"))
            {
                var names = m_Context.Cache["UserNames"] as Dictionary<string, string>;
                if (names.ContainsKey(this.TargetUserId))
                {
                    return names[this.TargetUserId];
                }
            }

            // An unknown user gets this fallback text, which is not cached, so the next call
            // queries again.
            string result = "不明";

            this.Condition = new BECommonSystemUserCondition();
            this.Condition.AppUserRequired = true;
            this.Condition.AppId = m_Context.AppId;
            this.Condition.UserId = this.TargetUserId;

            var beUsers = this.Find();
            if (beUsers.Count == 1)
            {
                var beUser = beUsers[0];
                result = beUser.Name;

                // 更新
                Dictionary<string, string> names;
                if (!m_Context.Cache.ContainsKey("UserNames"))
                {
                    // 含まれていなければ生成
                    names = new Dictionary<string, string>();
                    m_Context.Cache["UserNames"] = names;
                }
                else
                {
                    names = m_Context.Cache["UserNames"] as Dictionary<string, string>;
                }
                // Only a found user is added to the cache.
                names[beUser.UserId] = beUser.Name;
            }

            return result;
        }

        /// <summary>
        /// OTPをすべて無効にします。
        /// </summary>
        /// <returns></returns>
        public bool BatchModifyOtpUseDisabled()
        {
            int result = this.m_DataAccess.UpdateAppSystemUserOtpUseDisabled(this.m_Context.AppId);

            // True when at least one application link was updated.
            return (0 < result);
        }

        #endregion

        /// <summary>
        /// 操作ログのユーザー変更内容を設定します。
        /// </summary>
        /// <param name="beTarget">設定するユーザー情報。</param>
        public void SetOpLogDetail(BECommonSystemUser beTarget)
        {
            // 対象のシステムユーザーがまだ操作ログに記録されていないかもしれないので
            // 取得できなかった場合は生成して記録する
            var beSource = this.Source;
            if (this.Source == null)
            {
                beSource = new BECommonSystemUser(m_Context.AppId);
                beSource.AddAppUser();
                beSource.AccountUse = beTarget.AccountUse;
                beSource.AppUserLevel = SystemUserLevel.General;
            }

            // Each call adds another converter to CurrentOpLog. It maps PasswordEnabled to
            // enabled/disabled text and AppUserRole flags to role names.
            m_Context.CurrentOpLog.ConvertToDetailValue += (prop, value) =>
            {
                if (prop.Name == "PasswordEnabled")
                {
                    return ((bool)value) ? "有効" : "無効";
                }
                if (prop.Name == "AppUserRole")
                {
                    SystemUserRole appUserRole = ((SystemUserRole)value);
                    if (appUserRole == SystemUserRole.None)
                    {
                        return "すべての役割";
                    }

                    var roleList = new List<string>();
                    // Login and Integration are listed in that order and joined with the
                    // separator. Both flags give two names; None gives the text for all roles.
                    if ((appUserRole & SystemUserRole.Login) != SystemUserRole.None)
                    {
                        roleList.Add("対話ユーザー");
                    }
                    if ((appUserRole & SystemUserRole.Integration) != SystemUserRole.None)
                    {
                        roleList.Add("連携ユーザー");
                    }
                    return string.Join(" かつ ", roleList.ToArray());
                }
                // Properties other than these two get an empty string from this converter.
                return string.Empty;
            };
            m_Context.CurrentOpLog.SetDetailsByEntity(beSource, beTarget);
        }
    }
}
