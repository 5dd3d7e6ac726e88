/*
 * Manages the area-user records of the current data area, which mirror the application's
 * system-wide users and add a per-area program level and status. It creates, modifies, disables,
 * erases and reconciles these records, answers logon and admin lookups, and copies area users from
 * one data area to another. The data-access object, the system-user component and the call context
 * are captured once per instance and shared by every method. Each write goes through a helper that
 * calls the data access first and then notifies the optional area-user plugin, storing its outcome
 * in PluginResult. Looked-up values such as SystemUser, LogOnUser, PublicSystemInfo,
 * VersionSettings and CopyPlugin are fetched at most once per instance and reused afterwards.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    using TORMETO.BaseFramework.DataAccess;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Besides the base master-context behaviour, it serves as the logon area-user finder,
    /// logon-user finder, public-system-info finder and data-area buffering target. The properties
    /// and Retrieve methods below back those roles.
    /// </summary>
    internal class BCCommonAreaUserMethodContext : BCMasterMethodContext, ILogOnAreaUserFinder, ILogOnUserFinder, IPublicSystemInfoFinder, IDataAreaBufferingTargets
    {
        /// <summary>
        /// Captured when the instance is constructed. AppId, DatabaseName, Cache, Session, the
        /// database switching and the transactions are all read from this object, so an instance
        /// stays bound to the call context that was current at creation.
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();
        /// <summary>
        /// Every area-user read and write in this class goes through this object. Its queries
        /// follow whichever database the context currently points at, which is why EraseMissingUser
        /// switches the context before using it.
        /// </summary>
        private DACommonAreaUser m_DataAccess = DACommonFactory.Instance.CreateDACommonAreaUser();
        /// <summary>
        /// Source of system-wide user data: single users, all users, and the logon user. Its
        /// results are never written back, only copied into area-user cache fields.
        /// </summary>
        private IBCCommonSystemUserInternal m_BCSystemUser = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal();

        public BCCommonAreaUserMethodContext()
        {
        }

        public BCCommonAreaUserMethodContext(BusinessResult result)
            : base(result)
        {
        }

        public override string EntityName
        {
            get { return "領域ユーザー"; }
        }

        public override string LockName
        {
            get { return "AreaUser"; }
        }

        /// <summary>
        /// Typed view over the base Target. The cast throws InvalidCastException if the base holds
        /// an entity of another type.
        /// </summary>
        public BECommonAreaUser Target
        {
            get { return (BECommonAreaUser)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// Typed view over the base Source. Retrieve fills it from the database, and Modify,
        /// Disable and ExistsAdmin read it, so those methods expect Retrieve (or EraseMissingUser)
        /// to have run first.
        /// </summary>
        public BECommonAreaUser Source
        {
            get { return (BECommonAreaUser)base.Source; }
            set { base.Source = value; }
        }

        /// <summary>
        /// May be null. Find, GetCount, AttachAccountUse and ExcludeIntegrationUsers each treat a
        /// null condition as "no filter / no extra flags".
        /// </summary>
        public BECommonAreaUserCondition Condition
        {
            get { return (BECommonAreaUserCondition)base.Condition; }
            set { base.Condition = value; }
        }

        // このメソッドコンテキストで処理されたシステムユーザー情報。
        public BECommonSystemUser SystemUser { get; private set; }

        // このメソッドコンテキストで処理されたログオン領域ユーザー情報。
        public BECommonAreaUser LogOnAreaUser { get; set; }

        // このメソッドコンテキストで処理されたログオンユーザー情報。
        public BECommonSystemUser LogOnUser { get; set; }

        // このメソッドコンテキストで処理された公開システム情報。
        public BECommonPublicSystemInfo PublicSystemInfo { get; private set; }

        // このメソッドコンテキストで処理されたバージョン設定情報。
        private VersionSettings VersionSettings { get; set; }

        // 直前の呼出で実行された領域ユーザープラグインの実行結果を表す BusinessResult クラスのインスタンス。
        public BusinessResult PluginResult { get; private set; }

        // 領域ユーザー情報コピー条件。
        public BEAppAreaUserCopyCondition CopyCondition { get; set; }

        // コピー先のデータ領域の情報リスト。
        public List<BECommonDataArea> DataAreaTargets { get; set; }

        // このメソッドコンテキストで処理された領域ユーザーコピープラグイン。
        private IBCAppAreaUserCopyPlugin CopyPlugin { get; set; }

        // 直前の呼出で実行された領域ユーザープラグインが失敗したかどうか。
        public bool PluginFailure
        {
            // True only when the last notified plugin returned a result with Error status. A null
            // PluginResult, which happens when no plugin exists or the plugin does not report
            // results, counts as no failure.
            get { return this.PluginResult != null && this.PluginResult.Status == BusinessStatus.Error; }
        }

        /// <summary>
        /// Loads one row by primary id into Source. Source is set only when exactly one row comes
        /// back; with zero or several rows it is left unchanged, so the return value also reflects
        /// a Source set by an earlier call.
        /// </summary>
        public override bool Retrieve(int id, bool forUpdate)
        {
            BECommonAreaUserCondition condition = new BECommonAreaUserCondition();
            condition.Id = id;

            List<BECommonAreaUser> results = this.m_DataAccess.Select(condition, forUpdate);
            if (results.Count == 1)
            {
                this.Source = results[0];
            }

            return this.Source != null;
        }

        // システム共通のユーザー情報を取得する。
        public bool RetrieveSystemUser(string userId)
        {
            // The cache check ignores userId. Once a user has been loaded, a later call returns
            // true with that same user, so one instance works with one system user.
            if (this.SystemUser != null)
            {
                return true;
            }

            BECommonSystemUserCondition condition = new BECommonSystemUserCondition();
            condition.AppUserRequired = true;
            condition.AppId = this.m_Context.AppId;
            condition.UserId = userId;

            // Only a single exact match is accepted; an error status or any other count leaves
            // SystemUser null. The password is cleared before the entity is kept, so SystemUser
            // never carries it onward.
            var beResult = this.m_BCSystemUser.Find_Internal(condition);
            if (beResult.Status == BusinessStatus.OK && beResult.Target.Count == 1)
            {
                this.SystemUser = beResult.Target[0];
                this.SystemUser.ClearPassword();
            }

            return this.SystemUser != null;
        }

        // システム共通の全ユーザー情報を取得する。
        private List<BECommonSystemUser> RetrieveSystemUsers()
        {
            // Starts from an empty list so that a failed lookup yields an empty result instead of
            // null. Find and its attach and exclude steps can then iterate without null checks.
            var beSystemUsers = new List<BECommonSystemUser>();

            var condition = new BECommonSystemUserCondition();
            condition.AppUserRequired = true;
            condition.AppId = this.m_Context.AppId;

            var beResult = this.m_BCSystemUser.Find_Internal(condition);
            if (beResult.Status == BusinessStatus.OK)
            {
                beSystemUsers = beResult.Target;
            }

            return beSystemUsers;
        }

        // システム共通の公開システム情報を取得する。
        bool IPublicSystemInfoFinder.RetrievePublicSystemInfo()
        {
            // Cached after the first success. A failed lookup is not cached, so the next call asks
            // again.
            if (this.PublicSystemInfo != null)
            {
                return true;
            }

            // 公開システム情報は別メソッドを呼出すだけ。
            BCCommonSystem businessComponent = new BCCommonSystem();
            // The public system information is looked up by the application alias of the current
            // session, not by AppId.
            var beResult = businessComponent.GetPublicSystemInfo(this.m_Context.Session.AppAlias);
            if (beResult.Status == BusinessStatus.OK)
            {
                this.PublicSystemInfo = beResult.Target;
            }

            return this.PublicSystemInfo != null;
        }

        /// <summary>
        /// Copies each matched system user's account-use value onto the area user. Matching uses
        /// ordinal string equality on UserId. Area users with no match keep whatever
        /// AccountUseCache they already had.
        /// </summary>
        private void AttachAccountUse(List<BECommonAreaUser> beAreaUsers, List<BECommonSystemUser> beSystemUsers)
        {
            // 領域ユーザー情報に、アカウント利用状況情報を付け加える。
            if (this.Condition == null || !this.Condition.AccountUseRequired)
            {
                return;
            }

            foreach (var beAreaUser in beAreaUsers)
            {
                var beMatchedSystemUser = beSystemUsers.Find(beSystemUser => beSystemUser.UserId == beAreaUser.UserId);
                if (beMatchedSystemUser != null)
                {
                    beAreaUser.AccountUseCache = beMatchedSystemUser.AccountUse;
                }
            }
        }

        /// <summary>
        /// Unlike the account-use and exclusion steps, this step runs for every Find regardless of
        /// the condition flags. Matching uses ordinal UserId equality, and unmatched users keep
        /// their previous UserRoleCache.
        /// </summary>
        private void AttachUserRole(List<BECommonAreaUser> beAreaUsers, List<BECommonSystemUser> beSystemUsers)
        {
            // 領域ユーザー情報に、アプリケーションのユーザー役割情報を付け加える。
            foreach (var beAreaUser in beAreaUsers)
            {
                var beMatchedSystemUser = beSystemUsers.Find(beSystemUser => beSystemUser.UserId == beAreaUser.UserId);
                if (beMatchedSystemUser != null)
                {
                    beAreaUser.UserRoleCache = beMatchedSystemUser.AppUserRole;
                }
            }
        }

        /// <summary>
        /// Removes, in place, every area user whose UserId belongs to a system user with the
        /// integration-user role. It does nothing unless the condition asks to ignore integration
        /// users.
        /// </summary>
        private void ExcludeIntegrationUsers(List<BECommonAreaUser> beAreaUsers, List<BECommonSystemUser> beSystemUsers)
        {
            // 領域ユーザー情報から、連携用ユーザーを除く。
            if (this.Condition == null || !this.Condition.IgnoreIntegrationUsers)
            {
                return;
            }

            // This is a deferred query, so it is re-evaluated over beSystemUsers for every area
            // user that RemoveAll tests.
            var integrationUserIds = beSystemUsers.Where(x => x.AppUserRole == SystemUserRole.IntegrationUser)
                .Select(x => x.UserId);

            beAreaUsers.RemoveAll(x => integrationUserIds.Contains(x.UserId));
        }

        /// <summary>
        /// A return of 0 means no ghost row exists; then the out values are level 0 and Disabled.
        /// Otherwise it returns the row's id and fills the out values from that row. For example, a
        /// leftover row with id 42, level 3 and status Disabled yields 42, 3 and Disabled.
        /// </summary>
        private int FindGhostUserId(string userId, out short programLevel, out AreaUserStatus areaUserStatus)
        {
            // システム共通マスタに存在しないが領域ユーザーマスタに残っている、ゴーストユーザーのユーザーＩＤを取得する。

            var beGhostUser = this.FindByUserId(userId);

            programLevel = 0;                   // 処理レベル情報は新規ユーザーと同じ。
            areaUserStatus = AreaUserStatus.Disabled;      // 状態は無効。

            if (beGhostUser == null)
            {
                return 0;                       // ゴーストユーザー情報は見つからなかった。
            }

            programLevel = beGhostUser.ProgramLevel;
            areaUserStatus = beGhostUser.Status;

            return beGhostUser.Id;              // ゴーストユーザー情報が見つかった。当該ユーザーのユーザーＩＤを返す。
        }

        /// <summary>
        /// Queries with the forUpdate flag set. Returns null when there are no matches and also
        /// when the user id matches more than one row.
        /// </summary>
        private BECommonAreaUser FindByUserId(string userId)
        {
            BECommonAreaUserCondition condition = new BECommonAreaUserCondition();
            condition.UserId = userId;

            List<BECommonAreaUser> results = this.m_DataAccess.Select(condition, true);
            if (results.Count == 1)
            {
                return results[0];
            }
            return null;
        }

        /// <summary>
        /// Target must be set by the caller. The cache fields are filled from the system-wide user,
        /// so RetrieveSystemUser is expected to find that user. The result of CreateCore is not
        /// checked; Target is returned either way, and the caller reads the plugin outcome through
        /// PluginResult.
        /// </summary>
        public BECommonAreaUser Create()
        {
            string userId = this.Target.UserId;
            this.RetrieveSystemUser(userId);

            // Resetting the id to 0 sends CreateCore to the insert path unless a ghost row for the
            // same UserId is found.
            this.Target.Id = 0; // 明示的にクライアントから余計なユーザーＩＤは設定させない。

            // システムユーザー情報に備わっている値を設定する。
            this.Target.NameCache = this.SystemUser.Name;
            this.Target.ShortNameCache = this.SystemUser.ShortName;
            this.Target.AppCertifyCache = this.SystemUser.AppCertify;
            this.Target.AppUserLevelCache = this.SystemUser.AppUserLevel;
            this.Target.AccountUseCache = this.SystemUser.AccountUse;

            // 領域ユーザーの状態の初期値は有効に設定する。
            this.Target.Status = AreaUserStatus.Enabled;

            // Passing true lets a re-created user inherit the program level of a disabled ghost
            // row.
            this.CreateCore(this.Target, true);

            return this.Target;
        }

        /// <summary>
        /// Reuses a leftover row for the same UserId when one exists, so no duplicate UserId row is
        /// inserted. Example: a ghost row with id 42, level 3 and status Disabled, with
        /// programLevelPreserved true, sets Id to 42 and level to 3 and goes to UpdateHelper. If
        /// the ghost is Enabled, the caller's level is kept. Returns true only when exactly one row
        /// was affected.
        /// </summary>
        public bool CreateCore(BECommonAreaUser beAreaUser, bool programLevelPreserved)
        {
            // ユーザーを新規作成する。

            short programLevel;
            AreaUserStatus areaUserStatus;
            int ghostUserId = this.FindGhostUserId(beAreaUser.UserId, out programLevel, out areaUserStatus);
            if (0 < ghostUserId)
            {
                // 削除を忘れたゴーストユーザーが領域ユーザーマスタに残っていた場合、そのユーザーＩＤを更新する。

                beAreaUser.Id = ghostUserId;

                // The level is inherited only when reviving a disabled row. An enabled leftover
                // row is overwritten with the level supplied by the caller.
                if (programLevelPreserved && areaUserStatus == AreaUserStatus.Disabled)
                {
                    beAreaUser.ProgramLevel = programLevel; // 無効状態から再有効化する場合、その処理レベルを引き継ぐ。
                }
            }

            int created = 0;
            // With no ghost row, the caller's Id decides the path: 0 inserts, and any other value
            // updates that id.
            if (beAreaUser.Id == 0)
            {
                // ユーザーＩＤが取得できていない場合、領域ユーザーマスタに無いということ。
                created = this.InsertHelper(beAreaUser);
            }
            else
            {
                // ユーザーＩＤが取得できた場合、ゴーストユーザーが見つかった。更新する。
                created = this.UpdateHelper(beAreaUser);
            }

            return created == 1;
        }

        /// <summary>
        /// Replaces the entire area-user table with the given list. An empty list deletes every row
        /// and still returns true, because 0 inserted equals a count of 0. The plugin is notified
        /// once, for the whole batch.
        /// </summary>
        public bool CreateAdmins(List<BECommonAreaUser> beAreaUsers)
        {
            // 管理者を作成する。

            this.m_DataAccess.DeleteAll();
            return this.MultipleInsertHelper(beAreaUsers) == beAreaUsers.Count;
        }

        /// <summary>
        /// Expects Source to hold the stored row (from Retrieve) and Target to hold the client's
        /// edit. Target keeps its own Id and ProgramLevel, and every other listed field is taken
        /// from Source. The update count is not checked.
        /// </summary>
        public BECommonAreaUser Modify()
        {
            // 情報を更新する。

            // 処理レベル以外は全項目上書き。

            this.Target.UserId = this.Source.UserId;
            this.Target.NameCache = this.Source.NameCache;
            this.Target.ShortNameCache = this.Source.ShortNameCache;
            this.Target.AppCertifyCache = this.Source.AppCertifyCache;
            this.Target.AppUserLevelCache = this.Source.AppUserLevelCache;
            this.Target.Status = this.Source.Status;

            // クライアント側から渡されないアカウント利用状況は、システムユーザー情報を元に処理する。
            if (this.RetrieveSystemUser(this.Target.UserId))
            {
                // If the system user cannot be found, AccountUseCache keeps the value sent by the
                // client.
                this.Target.AccountUseCache = this.SystemUser.AccountUse;
            }

            this.UpdateHelper(this.Target);

            return this.Target;
        }

        /// <summary>
        /// Builds a new component and queries it on every call, with no caching. CorrectForSync
        /// therefore calls it once, outside its loops.
        /// </summary>
        public SystemAdminAuthority GetSystemAdminAuthority()
        {
            var bc = BCCommonFactory.Instance.CreateBCCommonSystemInternal();
            return bc.GetSystemAdminAuthority_Internal();
        }

        // 領域ユーザー情報を同期処理として更新する。同時に、更新対象ユーザーが管理ユーザーになった場合の整合処置もする。
        public bool ModifyForSync(BECommonAreaUser beAreaUser)
        {
            var beCurrentAreaUser = this.FindByUserId(beAreaUser.UserId);

            // A user is treated as admin only when the level is Admin and the system-wide admin
            // authority is Administrator. Under any other authority an Admin-level user is handled
            // like a normal one.
            bool forAdmin = beAreaUser.AppUserLevelCache == SystemUserLevel.Admin;
            if (forAdmin)
            {
                forAdmin = this.GetSystemAdminAuthority() == SystemAdminAuthority.Administrator;
            }

            // 更新する情報が見つからないとき、管理者でなければ何も処理しない。
            if (beCurrentAreaUser == null)
            {
                // A missing row is created only for an admin. For a normal user nothing is
                // written. Either way the method returns true, and the insert count is not
                // checked.
                if (forAdmin)
                {
                    this.InsertHelper(beAreaUser);
                }
                return true;
            }

            // 更新するユーザーＩＤを取得する。
            beAreaUser.Id = beCurrentAreaUser.Id;
            // Carries over the stored program level first. The admin branch below then overrides
            // it with 0, and the normal branch keeps it.
            beAreaUser.ProgramLevel = beCurrentAreaUser.ProgramLevel;

            // 管理ユーザーへ上書きのときは、所属領域ユーザー情報の整合性を保つため、処理レベルを 0 に戻す。
            // 一般ユーザーへの変更なら現在の処理レベルを引き継ぐ。
            if (forAdmin)
            {
                beAreaUser.Status = AreaUserStatus.Enabled;
                beAreaUser.ProgramLevel = 0;
            }
            else
            {
                // 領域ユーザーの状態は直前の状態を引き継ぐ。
                beAreaUser.Status = beCurrentAreaUser.Status;
            }

            return this.UpdateHelper(beAreaUser) == 1;
        }

        // NOTE: ModifyForSync() と同じ理由により、この有効化メソッドを作っておく。
        public bool EnableForSync(BECommonAreaUser beAreaUser)
        {
            var beCurrentAreaUser = this.FindByUserId(beAreaUser.UserId);

            // 対象が見つからないときは何も処理しない。
            if (beCurrentAreaUser == null)
            {
                return true;
            }

            // 更新するユーザーＩＤを取得する。
            beAreaUser.Id = beCurrentAreaUser.Id;

            // 現在の処理レベルを引き継ぐ。
            beAreaUser.ProgramLevel = beCurrentAreaUser.ProgramLevel;

            // 領域ユーザーの状態を有効化する。
            beAreaUser.Status = AreaUserStatus.Enabled;

            return this.UpdateHelper(beAreaUser) == 1;
        }

        /// <summary>
        /// Refreshes the name and short name caches from the system users (built-in users excluded)
        /// and writes only the rows that differ. These writes call the data access directly, so no
        /// plugin is notified. False covers both a failed lookup and the case where nothing needed
        /// changing.
        /// </summary>
        public bool ModifyAllNames()
        {
            BECommonSystemUserCondition condition = new BECommonSystemUserCondition();
            condition.AppUserRequired = true;
            condition.AppId = this.m_Context.AppId;
            condition.IgnoreBuiltinUsers = true;
            var beSystemUsersResult = this.m_BCSystemUser.Find_Internal(condition);
            if (beSystemUsersResult.Status == BusinessStatus.Error)
            {
                return false;
            }

            var beSystemUsers = beSystemUsersResult.Target;

            // A null condition selects every area user, and the forUpdate flag is passed as true.
            var beAreaUsers = this.m_DataAccess.Select(null, true);

            bool modified = false;
            foreach (var beAreaUser in beAreaUsers)
            {
                var beMatchedSystemUser = beSystemUsers.Find(beSystemUser => beSystemUser.UserId == beAreaUser.UserId);
                if (beMatchedSystemUser != null)
                {
                    // ユーザー名称が異なる場合は更新する。
                    if (beAreaUser.NameCache != beMatchedSystemUser.Name || beAreaUser.ShortNameCache != beMatchedSystemUser.ShortName)
                    {
                        beAreaUser.NameCache = beMatchedSystemUser.Name;
                        beAreaUser.ShortNameCache = beMatchedSystemUser.ShortName;
                        this.m_DataAccess.Update(beAreaUser);
                        modified = true;
                    }
                }
            }

            return modified;
        }

        /// <summary>
        /// Requires Source from Retrieve. DisableHelper performs a full row update, so every field
        /// of Source is written, not only the status.
        /// </summary>
        public bool Disable()
        {
            // ユーザーを無効化する。

            this.Source.Status = AreaUserStatus.Disabled;   // 状態のみ無効に設定。
            return this.DisableHelper(this.Source) == 1;
        }

        /// <summary>
        /// Works like EnableForSync, but the final write goes through DisableHelper, so the plugin
        /// receives the disabled event instead of the modified one.
        /// </summary>
        public bool DisableForSync(BECommonAreaUser beAreaUser)
        {
            // ユーザーを無効化する。（同期バージョン）

            var beCurrentAreaUser = this.FindByUserId(beAreaUser.UserId);

            // 対象が見つからないときは何も処理しない。
            if (beCurrentAreaUser == null)
            {
                return true;
            }

            // 更新するユーザーＩＤを取得する。
            beAreaUser.Id = beCurrentAreaUser.Id;

            // 現在の処理レベルを引き継ぐ。
            beAreaUser.ProgramLevel = beCurrentAreaUser.ProgramLevel;

            // 領域ユーザーの状態を無効化する。
            beAreaUser.Status = AreaUserStatus.Disabled;

            return this.DisableHelper(beAreaUser) == 1;
        }

        /// <summary>
        /// Reconciles the area master with the system users in two passes. First it inserts rows
        /// for missing system users that should have one. Then it refreshes or disables every row
        /// that existed before. User ids are compared under the given database collation. After the
        /// system-user lookup succeeds, the method returns true, and the individual write counts
        /// are not checked.
        /// </summary>
        public bool CorrectForSync(string areaAdminUserId, DatabaseCollationType collation)
        {
            var beSystemUsersResult = this.m_BCSystemUser.Find_Internal(new BECommonSystemUserCondition
            {
                AppUserRequired = true,
                AppId = this.m_Context.AppId,
                IgnoreBuiltinUsers = true
            });
            if (beSystemUsersResult.Status == BusinessStatus.Error)
            {
                return false;
            }

            var beSystemUsers = beSystemUsersResult.Target;
            // This snapshot is taken before the inserts, so rows inserted by the first pass are
            // not revisited by the second.
            List<BECommonAreaUser> beAreaUsers = this.m_DataAccess.Select(null, true);
            var sysAdminAuth = this.GetSystemAdminAuthority();
            // A system user without an area row is inserted if it is the area admin user.
            // Otherwise it is inserted only when the admin authority is not None and the user's
            // level is Admin. A system user that already has a matching row under the collation is
            // skipped.
            foreach (var beMissingSystemUser in beSystemUsers.Where(beSystemUser =>
            {
                if (beAreaUsers.Exists(beAreaUser => StringTool.Compare(beAreaUser.UserId, beSystemUser.UserId, collation) == 0))
                {
                    return false;
                }
                if (StringTool.Compare(beSystemUser.UserId, areaAdminUserId, collation) == 0)
                {
                    return true;
                }
                if (sysAdminAuth == SystemAdminAuthority.None)
                {
                    return false;
                } 
                return beSystemUser.AppUserLevel == SystemUserLevel.Admin;
            }))
            {
                this.InsertHelper(BECommonAreaUser.FromSystemUser(beMissingSystemUser));
            }

            foreach (BECommonAreaUser beAreaUser in beAreaUsers)
            {
                // A row with no matching system user is disabled rather than deleted.
                var beSystemUser = GetMatchSystemUser(beSystemUsers, beAreaUser.UserId, collation);
                if (beSystemUser != null)
                {
                    // Rewriting UserId with the system user's spelling aligns the row with the
                    // system master. For example, if the collation treats "abc" and "ABC" as
                    // equal, an area row "abc" is stored as "ABC".
                    beAreaUser.UserId = beSystemUser.UserId;
                    beAreaUser.NameCache = beSystemUser.Name;
                    beAreaUser.ShortNameCache = beSystemUser.ShortName;
                    beAreaUser.AppCertifyCache = beSystemUser.AppCertify;
                    beAreaUser.AppUserLevelCache = beSystemUser.AppUserLevel;
                    var forAdmin = false;
                    if (beSystemUser.AppUserLevel == SystemUserLevel.Admin
                        && sysAdminAuth == SystemAdminAuthority.Administrator)
                    {
                        forAdmin = true;
                    }
                    // The area admin user is forced back to Enabled even when the system-wide
                    // admin authority would not promote it.
                    if (StringTool.Compare(beAreaUser.UserId, areaAdminUserId, collation) == 0
                        && beAreaUser.Status == AreaUserStatus.Disabled)
                    {
                        // 無効になっている領域管理者は有効に戻す。
                        forAdmin = true;
                    }
                    if (forAdmin)
                    {
                        // 管理者昇格時は領域ユーザー整合性確保のため処理レベルを 0 に戻し、有効にする。
                        beAreaUser.Status = AreaUserStatus.Enabled;
                        beAreaUser.ProgramLevel = 0;
                    }
                    this.UpdateHelper(beAreaUser);
                }
                else
                {
                    beAreaUser.Status = AreaUserStatus.Disabled;
                    this.DisableHelper(beAreaUser);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the system user whose id matches under the collation. When the collation matches
        /// several ids, the candidate equal by text elements wins. If none of those is exactly
        /// equal, the count check below fails and null is returned. Example: ids "a" and "A" under
        /// a case-insensitive collation with area id "A" return "A". The candidate query is
        /// deferred and is re-run by each Count call and by the loop.
        /// </summary>
        private static BECommonSystemUser GetMatchSystemUser(List<BECommonSystemUser> beSystemUsers, string areaUserId, DatabaseCollationType collation)
        {
            var beSystemUserCandidates = beSystemUsers.Where(user => StringTool.Compare(user.UserId, areaUserId, collation) == 0);
            if (beSystemUserCandidates.Count() > 1)
            {
                // 照合順序で複数一致した場合は、厳密に一致するものを探す。
                foreach (var cand in beSystemUserCandidates)
                {
                    if (StringTool.EqualsByTextElement(cand.UserId, areaUserId))
                    {
                        return cand;
                    }
                }
            }
            if (beSystemUserCandidates.Count() == 1)
            {
                return beSystemUserCandidates.First();
            }
            return null;
        }

        public List<BECommonAreaUser> Find()
        {
            // A null Condition is passed straight to the data access, which then selects every
            // row.
            List<BECommonAreaUser> results = this.m_DataAccess.Select(this.Condition, false);
            List<BECommonSystemUser> beSystemUsers = this.RetrieveSystemUsers();

            // アプリケーションのユーザー役割情報を付加する。
            this.AttachUserRole(results, beSystemUsers);

            if (this.Condition != null)
            {
                // Either flag is enough to call both helpers, because each helper checks its own
                // flag again and returns early when that flag is off.
                if (this.Condition.AccountUseRequired || this.Condition.IgnoreIntegrationUsers)
                {
                    // アカウント利用状況情報を付加し、連携用ユーザーを除く。
                    this.AttachAccountUse(results, beSystemUsers);
                    this.ExcludeIntegrationUsers(results, beSystemUsers);
                }
            }

            return results;
        }

        /// <summary>
        /// Counts enabled area admins whose certify type equals that of Source, so Source must be
        /// loaded first. True when at least one exists.
        /// </summary>
        public bool ExistsAdmin()
        {
            // アプリケーションの領域管理者が存在するか調べる。
            BECommonAreaUserCondition condition = new BECommonAreaUserCondition();
            condition.AppCertify = this.Source.AppCertifyCache;         // 権限はソースから。
            condition.Status = AreaUserStatus.Enabled;                             // 状態は必ず有効。
            condition.AreaAdminOnly = true;                                     // 領域管理者のみ対象。

            int number = this.m_DataAccess.SelectCount(condition);
            return 0 < number;
        }

        public int GetCount()
        {
            return this.m_DataAccess.SelectCount(this.Condition);
        }

        /// <summary>
        /// The found entity is cached in the shared context cache under "LogOnAreaUsers", as a
        /// dictionary keyed by database name. That way one call context spanning several data areas
        /// keeps one logon area user per area. A not-found result is not cached, so later calls
        /// query again.
        /// </summary>
        public bool RetrieveLogOnAreaUser()
        {
            // ログオンユーザー情報を取得する。（このメソッドコンテキスト用）

            Dictionary<string, BECommonAreaUser> areaUserCaches = null;
            BECommonAreaUser beAreaUser;

            // 以前にこのメソッドを呼出し済みの場合はキャッシュされたものを使用する。
            object objectCaches;
            // The cache is consulted only when this instance has no value yet. If the dictionary
            // exists but has no entry for the current database, it is still kept in
            // areaUserCaches, so the new entry is added to it instead of replacing it.
            if (this.LogOnAreaUser == null && this.m_Context.Cache.TryGetValue("LogOnAreaUsers", out objectCaches))
            {
                // 複数のデータ領域に対処するため、Dictionaryでキャッシュする。
                areaUserCaches = objectCaches as Dictionary<string, BECommonAreaUser>;
                BECommonAreaUser beLogOnAreaUserFromCache;
                if (areaUserCaches.TryGetValue(this.m_Context.DatabaseName, out beLogOnAreaUserFromCache))
                {
                    this.LogOnAreaUser = beLogOnAreaUserFromCache;
                }
            }

            if (this.LogOnAreaUser != null)
            {
                return true;
            }

            // 領域ユーザー情報を探す。
            beAreaUser = null;
            // Built-in logon users have no row in the area master. Their area user is built from
            // the built-in system user, so they are handled as area admins.
            if (BECommonSystemUser.IsBuiltinUserId(this.m_Context.LogOnUserId))
            {
                // ビルトインユーザーは、常にアプリケーションの領域管理者として扱う。
                // なので、ビルトインユーザーはそもそも領域ユーザーマスタに存在しない。

                var beLogOnSystemUser = BECommonSystemUser.LoadBuiltin(this.m_Context.AppId, this.m_Context.LogOnUserId);
                if (beLogOnSystemUser != null)
                {
                    beAreaUser = BECommonAreaUser.FromBuiltinUser(beLogOnSystemUser);
                }
            }
            else
            {
                BECommonAreaUserCondition condition = new BECommonAreaUserCondition { UserId = this.m_Context.LogOnUserId};
                List<BECommonAreaUser> results = this.m_DataAccess.Select(condition, false);
                // Zero or several rows for the logon id both leave beAreaUser null, and the method
                // reports false.
                if (results.Count == 1)
                {
                    // 領域ユーザー情報が見つかった。
                    beAreaUser = results[0];
                }
            }

            // 見つからなかった場合は、領域ユーザー情報非存在ということ。
            if (beAreaUser != null)
            {
                this.LogOnAreaUser = beAreaUser;

                // 取得した領域ユーザー情報を使いまわすためにキャッシュする。
                if (areaUserCaches == null)
                {
                    areaUserCaches = new Dictionary<string, BECommonAreaUser>();
                    // Stored in the context cache before being filled, so every later method
                    // context of the same call sees the same dictionary.
                    this.m_Context.Cache["LogOnAreaUsers"] = areaUserCaches;
                }
                areaUserCaches[this.m_Context.DatabaseName] = this.LogOnAreaUser;
            }

            return this.LogOnAreaUser != null;
        }

        /// <summary>
        /// Lists the application's system users that may still be added to this area: built-in
        /// users are excluded, and users who already have an Enabled area row with the same certify
        /// type are excluded too. Users with a Disabled row remain listed, and CreateCore revives
        /// their row instead of inserting a new one. A failed lookup yields an empty list.
        /// </summary>
        public List<BECommonSystemUser> FindCreatableUsers(ApplicationCertifyType? cert)
        {
            List<BECommonSystemUser> beSystemUsers = new List<BECommonSystemUser>();

            BECommonSystemUserCondition condition = new BECommonSystemUserCondition();
            condition.AppUserRequired = true;
            condition.AppId = this.m_Context.AppId;
            condition.AppCertify = cert;
            condition.AppUserLevel = SystemUserLevel.Normal;
            condition.IgnoreBuiltinUsers = true;
            // With no system-wide admin authority the level filter is dropped, so Admin-level
            // users are listed as well. Otherwise only Normal-level users qualify.
            if (this.GetSystemAdminAuthority() == SystemAdminAuthority.None)
            {
                condition.AppUserLevel = null;
            }

            var beResult = this.m_BCSystemUser.Find_Internal(condition);
            if (beResult.Status == BusinessStatus.OK)
            {
                // 領域ユーザー情報が取得できている場合は除外する。
                var beAreaUsersCondition = new BECommonAreaUserCondition();
                beAreaUsersCondition.AppCertify = cert;
                beAreaUsersCondition.Status = AreaUserStatus.Enabled;

                var beAreaUsers = this.m_DataAccess.Select(beAreaUsersCondition, false);

                beSystemUsers = beResult.Target
                    .Where(beSystemUser => !beAreaUsers.Exists(beAreaUser => beAreaUser.UserId == beSystemUser.UserId))
                    .ToList();
                // Passwords are cleared on the filtered list that is returned.
                beSystemUsers.ForEach(beSystemUser => beSystemUser.ClearPassword());
            }

            return beSystemUsers;
        }

        /// <summary>
        /// An empty or null id returns null without querying. Zero or multiple matches also return
        /// null.
        /// </summary>
        public BECommonAreaUser GetByUserId(string userId)
        {
            BECommonAreaUser beAreaUser = null;

            // ユーザーＩＤが空のときは情報無しとして null を返す。
            if (!string.IsNullOrEmpty(userId))
            {
                BECommonAreaUserCondition condition = new BECommonAreaUserCondition { UserId = userId };
                List<BECommonAreaUser> results = this.m_DataAccess.Select(condition, false);
                if (results.Count == 1)
                {
                    // 見つからなかった場合の取り扱いは、クライアントに任せる。
                    beAreaUser = results[0];
                }
            }

            return beAreaUser;
        }

        /// <summary>
        /// Returns false only when at least one enabled area admin with this certify type exists
        /// and every one of them has the given userId. Examples: admins {A} with userId A give
        /// false; {A, B} give true; no admins give true. A userId that is not an admin also gives
        /// true whenever any admin exists. Ids are compared with ordinal inequality.
        /// </summary>
        public bool QueryDisable(string userId, ApplicationCertifyType appCert)
        {
            // 領域管理者ユーザーを無効化してもいいかどうか調べる。

            BECommonAreaUserCondition condition = new BECommonAreaUserCondition
            {
                AppCertify = appCert,
                Status = AreaUserStatus.Enabled,
                AreaAdminOnly = true                 // 領域管理者のみ対象。
            };

            var admins = this.m_DataAccess.Select(condition, false);
            if (!admins.Any())
            {
                // 一人も管理者がいなかったら無効化可能。
                return true;
            }

            // 自分以外の管理者がいなければ無効化不可。
            int otherAdmin = admins.Where(x => x.UserId != userId).Count();
            return 0 < otherAdmin;
        }

        public bool RetrieveLogOnUser()
        {
            // ログオンユーザー情報を取得する。（このメソッドコンテキスト用）

            // すでに取得している場合はこのメソッドを呼出す必要はない。
            if (this.LogOnUser != null)
            {
                return true;
            }

            // ログオンユーザー情報取得はIBCCommonSystemUserで。
            this.LogOnUser = this.m_BCSystemUser.GetLogOnUser_Internal();

            // ログオンユーザー情報が取得できなければfalseの戻り値を返す。
            return this.LogOnUser != null;
        }

        /// <summary>
        /// Loads the version settings file once per instance. When the file does not exist, false
        /// is returned and nothing is cached, so a later call checks again.
        /// </summary>
        public bool ReadVersionSettings()
        {
            // バージョン情報ファイルを読み込む。（このメソッドコンテキスト用）

            // すでに取得している場合はこのメソッドを呼出す必要はない。
            if (this.VersionSettings != null)
            {
                return true;
            }

            // バージョン情報ファイル読込は VersionSettings クラスで。
            if (VersionSettings.Exists())
            {
                this.VersionSettings = VersionSettings.FromFile();
            }

            // バージョン情報ファイルの読込に失敗しているとき、falseを返す。
            return this.VersionSettings != null;
        }

        /// <summary>
        /// Returns the area users available in the requested data areas. Areas qualify only when
        /// their database state entry equals 0, their data version equals the version file's area
        /// data version, their status is Valid, and their name is in dataAreas. If the version file
        /// cannot be read, the result is empty.
        /// </summary>
        public List<BECommonAreaUserWithDataArea> FindAvailablesInDataAreas(IEnumerable<string> dataAreas, ApplicationCertifyType? cert, bool areaAdminOnly)
        {
            // 利用可能なデータ領域の領域ユーザー情報を取得する。

            if (!this.ReadVersionSettings())
            {
                return new List<BECommonAreaUserWithDataArea>();
            }

            var beDataAreas = BCCommonFactory.Instance.CreateBCCommonDataArea().GetAll_Internal(DataAreaStatus.Valid);
            var dbStates = BCCommonFactory.Instance.CreateBCDatabaseManagerInternal().GetAllDatabaseStates_Internal();
            // This is a deferred query; the filters run when the data access enumerates the names.
            // A data area absent from dbStates is excluded by the ContainsKey check before the
            // indexer is used.
            var dataAreaNamesForSelect =
                beDataAreas
                    .Where(x => dbStates.ContainsKey(x.Name) && dbStates[x.Name] == 0)
                    .Where(x => VersionSettings.Compare(x.DataVersion, this.VersionSettings.AreaDataVersion) == 0)
                    .Where(x => x.Status == DataAreaStatus.Valid)
                    .Where(x => dataAreas.Any(y => y == x.Name))
                    .Select(x => x.Name);

            // Null means no admin filter. When areaAdminOnly is true, 0 is passed as the filter
            // value.
            short? areaAdmin = null;
            if (areaAdminOnly)
            {
                // 領域管理者のみ取得する場合は設定する。
                areaAdmin = (short)0;
            }

            return this.m_DataAccess.SelectAvailablesInDataAreas(this.m_Context.AppId, dataAreaNamesForSelect, cert, areaAdmin);
        }

        /// <summary>
        /// Returns area users reported as missing across all data areas whose database state entry
        /// is 0. The result is sorted by user id under the database collation, with ties broken by
        /// ordinal data-area name. If the collation cannot be read, the default collation is used
        /// for sorting.
        /// </summary>
        public List<BECommonMissingAreaUser> FindMissingUsers(ApplicationCertifyType? cert)
        {
            var beDataAreas = BCCommonFactory.Instance.CreateBCCommonDataArea().GetAll_Internal(DataAreaStatus.Valid);
            var dbStates = BCCommonFactory.Instance.CreateBCDatabaseManagerInternal().GetAllDatabaseStates_Internal();
            var validAreaNames =
                (from item in beDataAreas
                 where dbStates.ContainsKey(item.Name) && dbStates[item.Name] == 0
                 select item.Name).ToList();

            var beResults = this.m_DataAccess.SelectMissings(this.m_Context.AppId, cert, validAreaNames);
            var collation = DatabaseCollationType.Default;
            var bizDatabase = new BCDatabaseManager();
            var getCollationResult = bizDatabase.GetDatabaseCollation(null);
            if (getCollationResult.Status == BusinessStatus.OK)
            {
                collation = getCollationResult.BusinessValue;
            }
            beResults.Sort((x, y) =>
            {
                int compared = StringTool.Compare(x.UserId, y.UserId, collation);
                if (compared == 0)
                {
                    return string.Compare(x.DataArea, y.DataArea, StringComparison.Ordinal);
                }
                return compared;
            });
            return beResults;
        }

        public bool EraseMissingUser(string dataArea)
        {
            bool valid = false;
            // Reads the cache entry for the target id before switching databases, so that it can
            // be checked against the actual row below.
            var relatedUserInfo = this.RetrieveDataAreaUserCaches(dataArea).FirstOrDefault(c => c.IdCache == this.TargetId);

            // From here until ChangeBackDatabase, all data access targets dataArea. The finally
            // block restores the previous database even when an exception is thrown.
            this.m_Context.ChangeDatabase(dataArea);
            this.m_Context.BeginTransaction();
            try
            {
                var condition = new BECommonAreaUserCondition() { Id = this.TargetId };
                var beAreaUsers = this.m_DataAccess.Select(condition, true);
                // Neither a cache entry nor a row exists, so there is nothing to erase and true is
                // returned. valid stays false, so the finally block rolls back a transaction in
                // which nothing was written.
                if (relatedUserInfo == null && !beAreaUsers.Any())
                {
                    return true;
                }
                // The cache and the row must name the same user. Example: if the cache says id 7
                // is "u1" but row 7 holds "u2", or only one of the two exists, the erase stops
                // with error 507 and rolls back.
                if (relatedUserInfo?.UserId != beAreaUsers.FirstOrDefault()?.UserId)
                {
                    var logMessage = new StringBuilder();
                    logMessage.AppendLine("削除対象の領域ユーザーが見つかりません。");
                    logMessage.Append("領域ユーザーデータが不整合の可能性があるため、システムツール「データ領域情報の再構築」を実行してください。");
                    this.BusinessResult.ErrorCode = this.MethodCode + "507";
                    this.BusinessResult.ErrorMessage = logMessage.ToString();
                    return false;
                }
                this.Source = beAreaUsers.FirstOrDefault();
                valid = this.EraseMissingUserCore();
            }
            finally
            {
                // Commits only when the erase core succeeded. Every failure or early return rolls
                // back.
                if (valid)
                {
                    this.m_Context.CommitTransaction();
                }
                else
                {
                    this.m_Context.RollbackTransaction();
                }
                this.m_Context.ChangeBackDatabase();
            }

            return valid;
        }

        /// <summary>
        /// Returns an empty list when the cache lookup fails, so the caller's FirstOrDefault yields
        /// null instead of throwing.
        /// </summary>
        private List<BECommonDataAreaUserCache> RetrieveDataAreaUserCaches(string dataArea)
        {
            List<BECommonDataAreaUserCache> users = new List<BECommonDataAreaUserCache>();

            var conditon = new BECommonDataAreaUserCacheCondition()
            {
                AppId = this.m_Context.AppId,
                DataAreaName = dataArea     // 指定して絞り込んだ検索をする
            };
            var result = BCCommonFactory.Instance.CreateBCCommonDataAreaUserCache().Find(conditon);
            if (result.Status == BusinessStatus.OK)
            {
                users = result.Target;
            }

            return users;
        }

        /// <summary>
        /// Lets the missing-user plugin veto the erase, then deletes the related records before the
        /// area-user row itself. A plugin result of OK, or no plugin at all, deletes. A result with
        /// Error status skips the deletion and reports error 501. Any other status skips the
        /// deletion and still returns true. A foreign-key failure during deletion reports error
        /// 500.
        /// </summary>
        private bool EraseMissingUserCore()
        {
            BusinessResult pluginResult = null;
            try
            {
                var plugin = DACommonAreaUser.CreateBCAppAreaUserMissing();
                if (plugin != null)
                {
                    pluginResult = plugin.OnMissingAreaUserErasing(this.Source);
                }

                if (pluginResult == null || pluginResult.Status == BusinessStatus.OK)
                {
                    // The related records are removed first, so the row delete below is not
                    // blocked by them.
                    this.m_DataAccess.DeleteRelationalRecords(this.m_Context.AppId, this.Source.UserId);
                    this.DeleteHelper(this.Source);
                }
            }
            catch (ReferenceConstraintException e)
            {
                this.BusinessResult.ErrorCode = this.MethodCode + "500";
                this.BusinessResult.ErrorMessage = $"領域ユーザー '{this.Source.UserId}' は外部キー制約 '{e.Constraint}' のため削除できません。";
                this.BusinessResult.InnerResult = pluginResult;
                return false;
            }

            if (pluginResult != null && pluginResult.Status == BusinessStatus.Error)
            {
                // 内部処理でプラグインから エラー応答 が返されたなら、エラー応答として終了する。
                this.BusinessResult.ErrorCode = this.MethodCode + "501";
                this.BusinessResult.ErrorMessage = $"領域ユーザー '{this.Source.UserId}' は製品データに参照されているため削除できません。";
                this.BusinessResult.InnerResult = pluginResult;
                return false;
            }

            return true;
        }

        // 領域ユーザー情報コピー関連。
        public bool CopyAreaUsers(StringBuilder copyLogs, List<BECommonCopyOpLogDetail> logDetails)
        {
            // Stays null unless missing users are to be copied. CopyCommonAreaUsers reads the list
            // only when a destination row is Disabled or absent, and it processes those rows only
            // in the copy-missing mode, so the null is never read.
            List<BECommonSystemUser> beSystemUsers = null;

            // 領域ユーザー情報の共通項目のコピーを行う場合。
            if (this.CopyCondition.AreaUserCopyMissing == AreaUserCopyMissingBehavior.UserCopyMissing)
            {
                var condition = new BECommonSystemUserCondition
                {
                    AppUserRequired = true,         // アプリケーションユーザー情報は必ず取得する。
                    AppId = this.m_Context.AppId,
                    IgnoreBuiltinUsers = true       // FWビルトインユーザーは取得しない。
                };
                var beResult = this.m_BCSystemUser.Find_Internal(condition);
                if (beResult.Status == BusinessStatus.OK)
                {
                    beSystemUsers = beResult.Target;
                }
                else
                {
                    this.BusinessResult.ErrorCode = this.MethodCode + "502";
                    this.BusinessResult.ErrorMessage = "領域ユーザー情報をコピーするために必要となるシステムユーザーの取得に失敗しました。";
                    this.BusinessResult.InnerResult = beResult;
                    return false;
                }
            }

            // ログオンユーザー情報を取得して条件オブジェクトに設定する。
            this.CopyCondition.LogOnUsers.AddRange(new BCCommonSession().FindAll_Internal(null));

            // コピー先の領域情報リストから設置法人のグループが一件しかないとき、情報コピー条件オブジェクトのフラグを設定する。
            this.CopyCondition.WithinCompany = DataAreaTargets.Select(x => x.CompanyChainId).Distinct().Count() == 1;

            bool copied = false;
            BusinessComponentBase.AdhocSessionScope(BusinessComponentBase.TransactionBehavior.Begin, this.CopyCondition.TargetDataArea, () =>
            {
                // 処理レベルの体系をコピー。
                if (!(copied = this.CopyAllProgramLevel(copyLogs, logDetails)))
                {
                    return false;
                }

                // 製品固有のコピー拡張処理を実行する。
                if (!(copied = this.CopyAppExtensions(copyLogs, logDetails)))
                {
                    return false;
                }

                // 領域ユーザー情報を構成する、共通項目に関するコピー処理を行う。
                if (!(copied = this.CopyCommonAreaUsers(beSystemUsers, copyLogs, logDetails)))
                {
                    return false;
                }

                // コピー先データ領域に存在する全ユーザーの領域ユーザー情報に対して、製品固有の追加情報コピー処理を行う。
                if (!(copied = this.CopyAppAreaUsers(copyLogs, logDetails)))
                {
                    return false;
                }

                return true;
            });

            return copied;
        }

        // 領域ユーザーコピープラグインを初期化する。既に初期化済みであれば何もしない。
        private bool CreateCopyPlugin(StringBuilder copyLogs, List<BECommonCopyOpLogDetail> logDetails)
        {
            if (this.CopyPlugin != null)
            {
                return true;
            }

            this.CopyPlugin = DACommonAreaUser.CreateBCAppAreaUserCopy();

            if (this.CopyPlugin != null)
            {
                if (this.CopyPlugin is IBCAppCopyLogPlugin clp)
                {
                    clp.ClientMessageLogs = copyLogs;
                    clp.OpLogDetails = logDetails;
                }
            }

            return this.CopyPlugin != null;
        }

        // 領域ユーザー情報の共通項目として存在する、処理レベルの体系のコピー処理。
        private bool CopyAllProgramLevel(StringBuilder copyLogs, List<BECommonCopyOpLogDetail> logDetails)
        {
            // 領域ユーザー情報をコピーする上で処理レベルの体系もコピーする場合のみ処理を行う。
            if (this.CopyCondition.ProgramLevelCopy == ProgramLevelAreaCopyBehavior.None)
            {
                return true;
            }

            var sourceDataArea = this.CopyCondition.SourceDataArea;
            var targetDataArea = this.CopyCondition.TargetDataArea;

            // 処理レベルのコピー処理は、既に作成されているビジネスコンポーネントを使用する。
            BCCommonProgramLevel businessComponent = new BCCommonProgramLevel();
            var beResult = businessComponent.CopyAll_Internal(sourceDataArea);
            if (beResult.Status == BusinessStatus.OK)
            {
                copyLogs.AppendLine(beResult.BusinessValue);
                logDetails.Add(new BECommonCopyOpLogDetail("処理レベルの設定", string.Empty, "すべての処理レベル") { Tag = "ProgramLevel" });
            }
            else
            {
                var message = $"コピー元のデータ領域 '{sourceDataArea}' からコピー先のデータ領域 '{targetDataArea}' への処理レベル情報のコピーに失敗しました。";
                this.BusinessResult.ErrorCode = this.MethodCode + "503";
                this.BusinessResult.ErrorMessage = message;
                this.BusinessResult.InnerResult = beResult;
                return false;
            }

            return true;
        }

        // 領域ユーザーコピー条件取得拡張プラグインが有効であるなら、製品拡張コピー処理を実行する。
        private bool CopyAppExtensions(StringBuilder copyLogs, List<BECommonCopyOpLogDetail> logDetails)
        {
            // ロジックの読みやすさを妨げるため先に return する。
            if (!this.CreateCopyPlugin(copyLogs, logDetails))
            {
                return true;
            }

            // 領域ユーザーコピー条件取得拡張プラグインの製品拡張コピー処理を実行する。
            if (this.CopyPlugin is IBCAppAreaUserCopyExtensionPlugin plugin)
            {
                var sourceDataArea = this.CopyCondition.SourceDataArea;
                var targetDataArea = this.CopyCondition.TargetDataArea;
                var result = plugin.OnAreaUserExtensionsCopying(this.CopyCondition);

                // OnAreaUserExtensionsCopying メソッドの戻り値が null、またはエラーの場合は失敗とする。
                if (result == null || result.Status == BusinessStatus.Error)
                {
                    var message = $"コピー元のデータ領域 '{sourceDataArea}' からコピー先のデータ領域 '{targetDataArea}' への製品拡張コピー情報のコピーに失敗しました。";
                    this.BusinessResult.ErrorCode = this.MethodCode + "506";
                    this.BusinessResult.ErrorMessage = message;
                    this.BusinessResult.InnerResult = result;
                    return false;
                }
            }

            return true;
        }

        // 領域ユーザー情報の共通項目として存在する、領域ユーザー情報のコピー、新規作成処理。
        private bool CopyCommonAreaUsers(List<BECommonSystemUser> beSystemUsers, StringBuilder copyLogs, List<BECommonCopyOpLogDetail> logDetails)
        {
            var sourceDataArea = this.CopyCondition.SourceDataArea;
            var targetDataArea = this.CopyCondition.TargetDataArea;

            // ログ出力用に処理レベルの一覧を取得しておく。
            List<BECommonProgramLevel> beProgramLevels = new BCCommonProgramLevel().FindWithoutPerms_Internal();

            // ユーザーＩＤの一致判定。
            Func<string, string, bool> matchUserId = (x, y) =>
            {
                return StringTool.EqualsByTextElement(x, y);
            };

            // Used only for the log text. A level missing from the list shows as "不明";
            // SingleOrDefault throws if two levels share the same number.
            Func<BECommonAreaUser, string> programLevelToName = (BECommonAreaUser user) =>
            {
                // 該当する処理レベルが見つからない場合は「不明」とする。
                var level = beProgramLevels.SingleOrDefault(x => x.Level == user.ProgramLevel);
                if (level == null)
                {
                    return "不明";
                }
                return level.Name;
            };

            List<BECommonAreaUser> beSourceUsers = null;
            // Reads the source users in their own scope on the source area without a transaction.
            // Only Enabled users named in TargetUserIds are kept.
            BusinessComponentBase.AdhocSessionScope(BusinessComponentBase.TransactionBehavior.None, sourceDataArea, () =>
            {
                var condition = new BECommonAreaUserCondition
                {
                    Status = AreaUserStatus.Enabled     // 領域ユーザー状態が有効なユーザーのみ対象にする。
                };
                var beSources = this.m_DataAccess.Select(condition, false);
                beSourceUsers = beSources.Where(x => this.CopyCondition.TargetUserIds.Any(y => matchUserId(x.UserId, y))).ToList();
                return true;
            });
            // コピー元の領域ユーザー情報が取得できなかった場合は例外とする。
            if (beSourceUsers == null)
            {
                throw new TormetoBCException($"コピー元のデータ領域 '{sourceDataArea}' から領域ユーザー情報の取得に失敗しました。");
            }

            // プラグインが参照する情報を入れておく
            this.CopyCondition.SourceCopyUsers.AddRange(beSourceUsers);

            // 各データオペレーション作る用のリスト
            List<BECommonAreaUser> beNewUsers = new List<BECommonAreaUser>();
            List<BECommonAreaUser> beDestinationUsers = new List<BECommonAreaUser>();

            // Read in the outer scope, so this is the target area's current state, selected with
            // the forUpdate flag.
            List<BECommonAreaUser> beDestinationCurrentUsers = this.m_DataAccess.Select(null, true);             // 直前にコピー先の情報取得
            foreach (var sourceUserAsPattern in beSourceUsers)
            {
                var sourceUserId = sourceUserAsPattern.UserId;
                BECommonAreaUser beforeCopyUser = null;
                BECommonAreaUser dataOperationUser = null;

                // コピー対象になるユーザーがコピー先データ領域を使用中かどうか
                if (this.CopyCondition.LogOnUsers.Any(x => x.DataArea == targetDataArea && matchUserId(x.UserId, sourceUserId)))
                {
                    copyLogs.AppendFormat("ユーザー '{0}' はコピー先のデータ領域を使用中のためコピーできませんでした。", sourceUserId).AppendLine();
                    continue;
                }

                // コピー先に元々存在した項目を扱う場合は更新するので、該当オブジェクトを取得する。
                var destinationUser = beDestinationCurrentUsers.SingleOrDefault(x => matchUserId(x.UserId, sourceUserId));

                // コピー先に有効な領域ユーザーが存在するか、存在しないユーザーもコピーする場合にコピーする。
                if ((destinationUser != null && destinationUser.Status != AreaUserStatus.Disabled ||
                    this.CopyCondition.AreaUserCopyMissing == AreaUserCopyMissingBehavior.UserCopyMissing))
                {
                    if (destinationUser != null)
                    {
                        if (destinationUser.Status == AreaUserStatus.Enabled)
                        {
                            // 上書き前の情報をログ用に保持する。
                            beforeCopyUser = destinationUser.Clone() as BECommonAreaUser;
                        }
                        // A disabled target row is first refreshed from the system master. If the
                        // system user no longer exists, only the level and status below are
                        // written.
                        if (destinationUser.Status == AreaUserStatus.Disabled)
                        {
                            // システム共通マスター上に存在するユーザーは、その情報で上書きする。
                            var sysUser = beSystemUsers.SingleOrDefault(x => matchUserId(x.UserId, sourceUserId));
                            if (sysUser != null)
                            {
                                destinationUser.UserId = sysUser.UserId;
                                destinationUser.NameCache = sysUser.Name;
                                destinationUser.ShortNameCache = sysUser.ShortName;
                                destinationUser.AppCertifyCache = sysUser.AppCertify;
                                destinationUser.AppUserLevelCache = sysUser.AppUserLevel;
                            }
                        }
                        // 常に押し込む項目
                        destinationUser.ProgramLevel = sourceUserAsPattern.ProgramLevel;
                        destinationUser.Status = sourceUserAsPattern.Status;
                        beDestinationUsers.Add(destinationUser);
                        dataOperationUser = destinationUser;
                    }
                    else
                    {
                        // コピー先に存在しないものは複製する
                        var sysUser = beSystemUsers.SingleOrDefault(x => matchUserId(x.UserId, sourceUserId));
                        // A missing target user is created only if the system master still has
                        // that user; otherwise it falls through to the not-copied log.
                        if (sysUser != null)
                        {
                            var newUser = new BECommonAreaUser();
                            newUser.UserId = sysUser.UserId;
                            newUser.NameCache = sysUser.Name;
                            newUser.ShortNameCache = sysUser.ShortName;
                            newUser.AppCertifyCache = sysUser.AppCertify;
                            newUser.AppUserLevelCache = sysUser.AppUserLevel;
                            newUser.ProgramLevel = sourceUserAsPattern.ProgramLevel;
                            newUser.Status = sourceUserAsPattern.Status;
                            beNewUsers.Add(newUser);
                            dataOperationUser = newUser;
                        }
                    }
                }
                if (dataOperationUser != null)
                {
                    string afterCopyLog = $"{dataOperationUser.UserId} {dataOperationUser.NameCache}";
                    string afterCopyLogEx = $"{afterCopyLog} ({programLevelToName(dataOperationUser)})";
                    // Only a previously Enabled target row has a before-image. A revived disabled
                    // row is logged as a new copy.
                    if (beforeCopyUser != null)
                    {
                        string beforeCopyLog = $"{beforeCopyUser.UserId} {beforeCopyUser.NameCache}";
                        string beforeCopyLogEx = $"{beforeCopyLog} ({programLevelToName(beforeCopyUser)})";
                        copyLogs.AppendFormat("ユーザー[{0}]を上書きコピーしました。", afterCopyLog).AppendLine();
                        logDetails.Add(new BECommonCopyOpLogDetail("上書き領域ユーザー", beforeCopyLogEx, afterCopyLogEx) { Tag = dataOperationUser });
                    }
                    else
                    {
                        copyLogs.AppendFormat("ユーザー[{0}]を新しくコピーしました。", afterCopyLog).AppendLine();
                        logDetails.Add(new BECommonCopyOpLogDetail("新しい領域ユーザー", string.Empty, afterCopyLogEx) { Tag = dataOperationUser });
                    }
                }
                else
                {
                    // コピーしなかった場合はログのみ出力する。
                    string noCopyLog = $"{sourceUserAsPattern.UserId} {sourceUserAsPattern.NameCache}";
                    copyLogs.AppendFormat("ユーザー[{0}]はコピーしませんでした。", noCopyLog).AppendLine();
                }
            }

            // データを実際に保存する部分
            Action createErrorResult = () =>
            {
                var message = $"コピー元のデータ領域 '{sourceDataArea}' からコピー先のデータ領域 '{targetDataArea}' への領域ユーザー情報（共通項目）のコピーに失敗しました。";
                this.BusinessResult.ErrorCode = this.MethodCode + "504";
                this.BusinessResult.ErrorMessage = message;
            };
            // Updates are written before inserts. Either batch fails unless the affected count
            // equals the batch size, and a failure reports error 504 and returns false.
            if (beDestinationUsers.Any())
            {
                if (this.m_DataAccess.MultipleUpdate(beDestinationUsers) == beDestinationUsers.Count)
                {
                    this.CopyCondition.ModifyCopyUsers.AddRange(beDestinationUsers);
                }
                else
                {
                    createErrorResult();
                    return false;
                }
            }
            if (beNewUsers.Any())
            {
                if (this.m_DataAccess.MultipleInsert(beNewUsers) == beNewUsers.Count)
                {
                    this.CopyCondition.CreateCopyUsers.AddRange(beNewUsers);
                }
                else
                {
                    createErrorResult();
                    return false;
                }
            }

            return true;
        }

        // 領域ユーザー情報の製品固有項目のコピー処理。
        private bool CopyAppAreaUsers(StringBuilder copyLogs, List<BECommonCopyOpLogDetail> logDetails)
        {
            // ロジックの読みやすさを妨げるため先に return する。
            if (!this.CreateCopyPlugin(copyLogs, logDetails))
            {
                return true;
            }

            if (this.CopyPlugin != null)
            {
                var sourceDataArea = this.CopyCondition.SourceDataArea;
                var targetDataArea = this.CopyCondition.TargetDataArea;
                var result = this.CopyPlugin.OnAreaUsersCopying(this.CopyCondition);

                // OnAreaUsersCopying メソッドの戻り値が null、またはエラーの場合は失敗とする。
                if (result == null || result.Status == BusinessStatus.Error)
                {
                    var message = $"コピー元のデータ領域 '{sourceDataArea}' からコピー先のデータ領域 '{targetDataArea}' への領域ユーザー情報（製品固有項目）のコピーに失敗しました。";
                    this.BusinessResult.ErrorCode = this.MethodCode + "505";
                    this.BusinessResult.ErrorMessage = message;
                    this.BusinessResult.InnerResult = result;
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Creates a fresh plugin instance instead of using CopyPlugin, so this works before any
        /// copy has run. Returns an empty list when no plugin, no extension support or no
        /// extensions exist.
        /// </summary>
        public List<BEAppAreaUserCopyExtension> GetCopyExtensions()
        {
            var extensions = new List<BEAppAreaUserCopyExtension>();

            // プラグインが製品拡張情報を持つ場合のみ取得する。
            if (DACommonAreaUser.CreateBCAppAreaUserCopy() is IBCAppAreaUserCopyExtensionPlugin plugin)
            {
                var ext = plugin.AreaUserCopyExtensions;
                if (ext != null)
                {
                    extensions.AddRange(ext);
                }
            }

            return extensions;
        }

        /// <summary>
        /// Every write helper follows the same pattern: data access first, then the plugin event,
        /// then PluginResult. The plugin is obtained again on each call. When no plugin exists,
        /// PluginResult keeps the value from an earlier call.
        /// </summary>
        private int InsertHelper(BECommonAreaUser beAreaUser)
        {
            int created = this.m_DataAccess.Insert(beAreaUser);

            var plugin = DACommonAreaUser.CreateBCAppAreaUser();
            if (plugin != null)
            {
                plugin.OnBECommonAreaUserCreated(beAreaUser);
                this.PluginResult = GetPluginResult(plugin);
            }

            return created;
        }

        /// <summary>
        /// One batch event is sent for the whole list, instead of one event per user.
        /// </summary>
        private int MultipleInsertHelper(List<BECommonAreaUser> beAreaUsers)
        {
            var created = this.m_DataAccess.MultipleInsert(beAreaUsers);

            var plugin = DACommonAreaUser.CreateBCAppAreaUser();
            if (plugin != null)
            {
                plugin.OnBECommonAreaUsersCreated(beAreaUsers);
                this.PluginResult = GetPluginResult(plugin);
            }

            return created;
        }

        /// <summary>
        /// PluginResult is overwritten on each notification, so after a sequence of writes it
        /// reflects only the last one.
        /// </summary>
        private int UpdateHelper(BECommonAreaUser beAreaUser)
        {
            int modified = this.m_DataAccess.Update(beAreaUser);

            var plugin = DACommonAreaUser.CreateBCAppAreaUser();
            if (plugin != null)
            {
                plugin.OnBECommonAreaUserModified(beAreaUser);
                this.PluginResult = GetPluginResult(plugin);
            }

            return modified;
        }

        /// <summary>
        /// Performs the same row update as UpdateHelper; only the plugin event differs. Callers set
        /// Status to Disabled before calling it.
        /// </summary>
        private int DisableHelper(BECommonAreaUser beAreaUser)
        {
            int disabled = this.m_DataAccess.Update(beAreaUser);

            var plugin = DACommonAreaUser.CreateBCAppAreaUser();
            if (plugin != null)
            {
                plugin.OnBECommonAreaUserDisabled(beAreaUser);
                this.PluginResult = GetPluginResult(plugin);
            }

            return disabled;
        }

        /// <summary>
        /// Sends the erased event after the row delete has succeeded. A foreign-key failure in
        /// Delete throws before the plugin is notified.
        /// </summary>
        private int DeleteHelper(BECommonAreaUser beAreaUser)
        {
            int deleted = this.m_DataAccess.Delete(beAreaUser);

            var plugin = DACommonAreaUser.CreateBCAppAreaUser();
            if (plugin != null)
            {
                plugin.OnBECommonAreaUserErased(beAreaUser);
                this.PluginResult = GetPluginResult(plugin);
            }

            return deleted;
        }

        /// <summary>
        /// Null when the plugin does not implement the result interface, which PluginFailure treats
        /// as no failure.
        /// </summary>
        private static BusinessResult GetPluginResult(IBCAppAreaUserPlugin bcAppAreaUser)
        {
            var plugin = bcAppAreaUser as IBCAppAreaUserResultPlugin;
            return plugin?.GetLastResult();
        }

        /// <summary>
        /// Synchronizes the user cache of the logon data area. Only an Error status is reported, as
        /// error 509 with the inner result attached.
        /// </summary>
        public bool SyncDataAreaCache()
        {
            var result = BCCommonFactory.Instance.CreateBCCommonDataAreaUserCache().SynchronizeDataArea(this.m_Context.LogOnDataArea, true, false);
            if (result.Status == BusinessStatus.Error)
            {
                this.BusinessResult.ErrorCode = this.MethodCode + "509";
                this.BusinessResult.ErrorMessage = "領域ユーザー情報キャッシュの同期に失敗しました。";
                this.BusinessResult.InnerResult = result;
                return false;
            }

            return true;
        }

        public void EraseDataAreaUserCache(string dataArea, string userId)
        {
            // 削除できなくてもいい
            BCCommonFactory.Instance.CreateBCCommonDataAreaUserCacheInternal().EraseDataAreaUser_Internal(dataArea, userId);
        }
    }
}
