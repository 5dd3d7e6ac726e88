/*
 * Manages area users, meaning the users of a data area and their processing levels. It covers
 * create, modify, disable, search, get, count and cache sync, plus system-area tasks for area
 * users whose system user is gone and for copying users between areas. Each public method follows
 * the same sequence: build a BCCommonAreaUserMethodContext around the result it will return, open
 * a data session on the logged-on area (beginning a transaction for writes), set the context's
 * Target, TargetId or Condition and its MethodCode, add constraints and call CheckConstraints.
 * Only if the status is not Error does it call the context's operation, and write operations then
 * sync the data area cache. The _Internal write methods skip constraints and go through
 * CreateInternalContext, which opens a fresh session on a named data area via the system area, so
 * they hand back plain values or nothing instead of a result object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// BC:領域ユーザー（データ領域ごとの利用者と処理レベル）
    /// </summary>
    /// <remarks>
    /// 公開メソッドはログオン中のデータ領域を、_Internal のメソッドは指定したデータ領域を（システム領域を経由して）扱います。
    /// </remarks>
    [ExceptionContext("領域ユーザー", "BCARU", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public class BCCommonAreaUser : BusinessComponentBase, IBCCommonAreaUser, IBCCommonAreaUserInternal
    {
        /// <summary>
        /// Method codes are this prefix plus a three-digit suffix, and error codes add ExpErrCode
        /// on top; for example, MethodCode_Create is "BCARU" + "010" = "BCARU010", and its
        /// MethodException ErrCode is "BCARU010900".
        /// </summary>
        internal const string Code = "BCARU";
        internal const string ExpErrCode = "900";

        /// <summary>
        /// Every suffix in this list is distinct, including 051 and 325, which are listed after the
        /// 300 series, so each method can be identified by its code.
        /// </summary>
        private const string MethodCode_Create = Code + "010";
        private const string MethodCode_Create_Internal = Code + "015";
        private const string MethodCode_CreateAdmins_Internal = Code + "016";
        private const string MethodCode_Enable_Internal = Code + "017";
        private const string MethodCode_Modify = Code + "020";
        private const string MethodCode_Modify_Internal = Code + "025";
        private const string MethodCode_ModifyAllNameCaches = Code + "026";
        private const string MethodCode_Disable = Code + "030";
        private const string MethodCode_Disable_Internal = Code + "035";
        private const string MethodCode_Find = Code + "050";
        private const string MethodCode_Get = Code + "060";
        private const string MethodCode_GetCount = Code + "070";
        private const string MethodCode_SyncCache = Code + "080";
        private const string MethodCode_GetLogOnUser_Internal = Code + "300";
        private const string MethodCode_FindCreatableUsers = Code + "310";
        private const string MethodCode_CorrectAllUsers_Internal = Code + "320";
        private const string MethodCode_FindMissingUsers = Code + "330";
        private const string MethodCode_EraseMissingUser = Code + "335";
        private const string MethodCode_CopyUsers = Code + "340";
        private const string MethodCode_GetCopyExtensions = Code + "345";
        private const string MethodCode_FindUsersInDataAreas_Internal = Code + "350";
        private const string MethodCode_GetByUserId_Internal = Code + "360";
        private const string MethodCode_Find_Internal = Code + "051";
        private const string MethodCode_QueryDisable_Internal = Code + "325";

        #region 作成

        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_Create + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Create, "領域ユーザー[@UserId @Name]を作成")]
        public virtual BusinessEntityResult<BECommonAreaUser> Create(BECommonAreaUser beAreaUser)
        {
            // The same result instance is passed to the method context and returned to the caller,
            // so the caller receives whatever status the constraint check and later steps leave on
            // it.
            var result = new BusinessEntityResult<BECommonAreaUser>();
            var context = CallContextAccessor.GetBPContext();
            var m = new BCCommonAreaUserMethodContext(result);
            // The session and its transaction are opened before any constraint is checked, so the
            // checks and the insert run in the same transaction.
            this.OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.Target = beAreaUser;
            m.MethodCode = MethodCode_Create;

            // Create checks, in this order: not null, spec, area logged on, area admin authority,
            // the system user exists, and a system admin stays an area admin. If the combined
            // status is Error, the method returns before anything is written.
            m.Constraints.Add(new ExceptionConstraintNotNull());
            m.Constraints.Add(new ExceptionConstraintSpec());
            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            m.Constraints.Add(new ConstraintAreaAdminAuthority());
            m.Constraints.Add(new AreaUserConstraintSystemUserExist());
            m.Constraints.Add(new AreaUserConstraintSystemAdminIsAreaAdmin());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The insert's return value becomes result.Target. When the data area cache sync then
            // reports false, the method returns early, so the op-log placeholders stay unfilled.
            result.Target = m.Create();
            if (!m.SyncDataAreaCache())
            {
                return result;
            }

            // Create takes the summary values from the newly created result.Target, whereas Modify
            // and Disable take them from m.Source.
            context.SetOpLogSummary("@UserId", result.Target.UserId);
            context.SetOpLogSummary("@Name", result.Target.NameCache);
            return result;
        }

        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_Create_Internal + ExpErrCode)]
        public virtual void Create_Internal(string dataArea, BECommonAreaUser beAreaUser)
        {
            // No constraints run on this path. CreateCore gets the entity and true, and runs in
            // the new transaction that CreateInternalContext opened on dataArea.
            var m = this.CreateInternalContext(dataArea, MethodCode_Create_Internal);
            m.CreateCore(beAreaUser, true);
        }

        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_CreateAdmins_Internal + ExpErrCode)]
        public virtual void CreateAdmins_Internal(string dataArea, List<BECommonAreaUser> beAreaUsers)
        {
            // The whole list is handed to CreateAdmins in one call, on one session on dataArea.
            var m = this.CreateInternalContext(dataArea, MethodCode_CreateAdmins_Internal);
            m.CreateAdmins(beAreaUsers);
        }

        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Enable_Internal + ExpErrCode)]
        public virtual void Enable_Internal(string dataArea, BECommonAreaUser beAreaUser)
        {
            // Enabling goes through EnableForSync on the named data area, and no result object
            // reaches the caller.
            var m = this.CreateInternalContext(dataArea, MethodCode_Enable_Internal);
            m.EnableForSync(beAreaUser);
        }

        #endregion

        #region 修正・無効化

        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Modify, "領域ユーザー[@UserId @Name]を修正")]
        public virtual BusinessEntityResult<BECommonAreaUser> Modify(BECommonAreaUser beAreaUser)
        {
            var result = new BusinessEntityResult<BECommonAreaUser>();
            var context = CallContextAccessor.GetBPContext();
            var m = new BCCommonAreaUserMethodContext(result);
            // Modify begins a transaction for the same reason Create does: the lock, existence,
            // update and admin checks and the update itself share it.
            this.OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.Target = beAreaUser;
            m.MethodCode = MethodCode_Modify;

            m.Constraints.Add(new ExceptionConstraintNotNull());
            m.Constraints.Add(new ExceptionConstraintSpec());
            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            m.Constraints.Add(new ConstraintAreaAdminAuthority());
            // ConstraintBeginLock, ConstraintExist and ConstraintUpdate join the list after the
            // logon and authority checks. The Get method adds the same lock constraint only when
            // forUpdate is true.
            m.Constraints.Add(new ConstraintBeginLock());
            m.Constraints.Add(new ConstraintExist());
            m.Constraints.Add(new ConstraintUpdate());
            m.Constraints.Add(new AreaUserExceptionConstraintUserId());
            m.Constraints.Add(new AreaUserConstraintAdminExist());
            m.Constraints.Add(new AreaUserConstraintSystemAdminIsAreaAdmin());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Modify's return value becomes result.Target. Unlock is called right after the update
            // and before the cache sync, so the lock is released whether or not the sync then
            // succeeds.
            result.Target = m.Modify();
            m.Unlock();
            if (!m.SyncDataAreaCache())
            {
                return result;
            }

            // The summary uses m.Source, the stored record the constraints loaded, and not the
            // incoming beAreaUser.
            context.SetOpLogSummary("@UserId", m.Source.UserId);
            context.SetOpLogSummary("@Name", m.Source.NameCache);
            return result;
        }

        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify_Internal + ExpErrCode)]
        public virtual void Modify_Internal(string dataArea, BECommonAreaUser beAreaUser)
        {
            var m = this.CreateInternalContext(dataArea, MethodCode_Modify_Internal);
            m.ModifyForSync(beAreaUser);
        }

        [MethodException(ExceptionVerbType.Modify, Subject = "領域ユーザーの氏名", ErrCode = MethodCode_ModifyAllNameCaches + ExpErrCode)]
        public virtual BusinessResult ModifyAllNameCaches()
        {
            var result = new BusinessResult();
            var m = new BCCommonAreaUserMethodContext(result);
            // Only area logon is checked here, with no admin authority constraint, so any user
            // logged on to the area can refresh every name cache.
            this.OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.MethodCode = MethodCode_ModifyAllNameCaches;

            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The cache is synced only when ModifyAllNames returns true. The sync's own return
            // value is ignored, and result is returned either way.
            if (m.ModifyAllNames())
            {
                m.SyncDataAreaCache();
            }
            return result;
        }

        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_Disable + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Erase, "領域ユーザー[@UserId @Name]を無効化")]
        public virtual BusinessResult Disable(BECommonAreaUser beAreaUser)
        {
            // Disable mirrors Modify but has no ExceptionConstraintSpec. In its place it checks
            // that the user is valid, that a system admin cannot be disabled, that an admin
            // remains, and that the area is not in use.
            var result = new BusinessResult();
            var context = CallContextAccessor.GetBPContext();
            var m = new BCCommonAreaUserMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.Target = beAreaUser;
            m.MethodCode = MethodCode_Disable;

            m.Constraints.Add(new ExceptionConstraintNotNull());
            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            m.Constraints.Add(new ConstraintAreaAdminAuthority());
            m.Constraints.Add(new ConstraintBeginLock());
            m.Constraints.Add(new ConstraintExist());
            m.Constraints.Add(new ConstraintUpdate());
            m.Constraints.Add(new AreaUserConstraintSelfValid());
            m.Constraints.Add(new AreaUserConstraintSysAdminCantDisable());
            m.Constraints.Add(new AreaUserConstraintAdminExist());
            m.Constraints.Add(new AreaUserConstraintAreaNotUsed());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The record is disabled and then unlocked before the cache sync. As in Modify, a
            // failed sync skips the op-log summary.
            m.Disable();
            m.Unlock();
            if (!m.SyncDataAreaCache())
            {
                return result;
            }

            context.SetOpLogSummary("@UserId", m.Source.UserId);
            context.SetOpLogSummary("@Name", m.Source.NameCache);
            return result;
        }

        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_Disable_Internal + ExpErrCode)]
        public virtual void Disable_Internal(string dataArea, BECommonAreaUser beAreaUser)
        {
            // DisableForSync runs on the named data area without the public method's constraints.
            var m = this.CreateInternalContext(dataArea, MethodCode_Disable_Internal);
            m.DisableForSync(beAreaUser);
        }

        [MethodException(ExceptionVerbType.Modify, Subject = "データ領域のすべての領域ユーザー", ErrCode = MethodCode_CorrectAllUsers_Internal + ExpErrCode)]
        public virtual bool CorrectAllUsers_Internal(string dataArea, string areaAdminUserId)
        {
            // Collation falls back to DatabaseCollationType.Default whenever GetDatabaseCollation
            // does not report OK. It is looked up before CreateInternalContext opens the new
            // session on dataArea.
            DatabaseCollationType collation = DatabaseCollationType.Default;
            var collationResult = new BCDatabaseManager().GetDatabaseCollation(dataArea);
            if (collationResult.Status == BusinessStatus.OK)
            {
                collation = collationResult.BusinessValue;
            }
            var m = this.CreateInternalContext(dataArea, MethodCode_CorrectAllUsers_Internal);
            // The bool from CorrectForSync is returned to the caller unchanged.
            return m.CorrectForSync(areaAdminUserId, collation);
        }

        #endregion

        #region 参照

        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonAreaUser>> Find(BECommonAreaUserCondition beCondition)
        {
            var result = new BusinessEntityResult<List<BECommonAreaUser>>();
            var m = new BCCommonAreaUserMethodContext(result);
            // A read needs no transaction, so only the session is opened.
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            m.Condition = beCondition;
            m.MethodCode = MethodCode_Find;

            m.Constraints.Add(new ExceptionConstraintConditionSpec());
            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            result.Target = m.Find();
            return result;
        }

        /// <summary>ログオン中のデータ領域の領域ユーザーを、権限の制約なしに検索します。</summary>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find_Internal + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonAreaUser>> Find_Internal(BECommonAreaUserCondition beCondition)
        {
            // Unlike Find, this method adds no constraints at all, so not even area logon is
            // checked before m.Find runs.
            var result = new BusinessEntityResult<List<BECommonAreaUser>>();
            var m = new BCCommonAreaUserMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            m.Condition = beCondition;
            m.MethodCode = MethodCode_Find_Internal;
            result.Target = m.Find();
            return result;
        }

        /// <summary>データ領域で、利用者を無効にしても領域管理者が残るなら true。</summary>
        [MethodException(ExceptionVerbType.Check, Subject = "領域ユーザーの無効化", ErrCode = MethodCode_QueryDisable_Internal + ExpErrCode)]
        public virtual bool QueryDisable_Internal(string dataArea, string userId, ApplicationCertifyType appCert)
        {
            // The check runs on the named data area in its own new session, and its bool is
            // returned directly.
            var m = this.CreateInternalContext(dataArea, MethodCode_QueryDisable_Internal);
            return m.QueryDisable(userId, appCert);
        }

        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_Get + ExpErrCode)]
        public virtual BusinessEntityWithLockResult<BECommonAreaUser> Get(int id, bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<BECommonAreaUser>();
            var m = new BCCommonAreaUserMethodContext(result);
            // A transaction is begun only for forUpdate. For example, Get(5, false) opens a
            // session without a transaction and checks only area logon and existence, while Get(5,
            // true) also requires area admin authority and takes a lock.
            this.OpenDataSession(SessionBehavior.OpenIfNot, forUpdate ? TransactionBehavior.Begin : TransactionBehavior.None);
            m.TargetId = id;
            m.MethodCode = MethodCode_Get;

            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            if (forUpdate)
            {
                m.Constraints.Add(new ConstraintAreaAdminAuthority());
                m.Constraints.Add(new ConstraintBeginLock());
            }
            // ConstraintExist is added last in both modes, after any lock constraint, and receives
            // false here, whereas Modify and Disable use the parameterless form.
            m.Constraints.Add(new ConstraintExist(false));
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The record loaded during the constraint check is returned as Target, together with
            // the lock information in ExclusiveRecord.
            result.Target = m.Source;
            result.ExclusiveRecord = m.ExclusiveRecord;
            return result;
        }

        [MethodException(ExceptionVerbType.Get, Subject = "領域ユーザーの件数", ErrCode = MethodCode_GetCount + ExpErrCode)]
        public virtual BusinessIntResult GetCount(BECommonAreaUserCondition beCondition)
        {
            var result = new BusinessIntResult();
            var m = new BCCommonAreaUserMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            m.Condition = beCondition;
            m.MethodCode = MethodCode_GetCount;

            m.Constraints.Add(new ExceptionConstraintConditionSpec());
            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The count from the context is returned in BusinessValue. When the condition or logon
            // check fails, BusinessValue is left unassigned.
            result.BusinessValue = m.GetCount();
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "領域ユーザー情報キャッシュの同期", ErrCode = MethodCode_SyncCache + ExpErrCode)]
        public virtual BusinessResult SyncCache()
        {
            var result = new BusinessResult();
            var m = new BCCommonAreaUserMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            m.MethodCode = MethodCode_SyncCache;

            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The sync's return value is ignored, so result only reflects what the context itself
            // records.
            m.SyncDataAreaCache();
            return result;
        }

        [MethodException(ExceptionVerbType.Get, Subject = "ログオン領域ユーザー", ErrCode = MethodCode_GetLogOnUser_Internal + ExpErrCode)]
        public virtual BECommonAreaUser GetLogOnUser_Internal()
        {
            // The BusinessResult is built only to satisfy the context constructor and is never
            // returned, so any status set on it is lost. Callers see only the user or null.
            var m = new BCCommonAreaUserMethodContext(new BusinessResult());
            // ログオン処理の中ではその時点の接続（ログオン先のデータ領域）で探します。
            if (!CallContextAccessor.GetBPContext().IsInConnection)
            {
                this.OpenDataSession(SessionBehavior.OpenIfNot);
            }
            m.MethodCode = MethodCode_GetLogOnUser_Internal;
            // The method returns null when RetrieveLogOnAreaUser reports false.
            return m.RetrieveLogOnAreaUser() ? m.LogOnAreaUser : null;
        }

        [MethodException(ExceptionVerbType.Get, Subject = "領域ユーザー", ErrCode = MethodCode_GetByUserId_Internal + ExpErrCode)]
        BECommonAreaUser IBCCommonAreaUserInternal.GetByUserId_Internal(string dataArea, string userId)
        {
            // This method is an explicit interface implementation, so it can be called only
            // through an IBCCommonAreaUserInternal reference and not on a BCCommonAreaUser
            // variable.
            var m = this.CreateInternalContext(dataArea, MethodCode_GetByUserId_Internal);
            return m.GetByUserId(userId);
        }

        [MethodException(ExceptionVerbType.Find, Subject = "追加できるシステムユーザー", ErrCode = MethodCode_FindCreatableUsers + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonSystemUser>> FindCreatableUsers(ApplicationCertifyType? cert)
        {
            var result = new BusinessEntityResult<List<BECommonSystemUser>>();
            var m = new BCCommonAreaUserMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            m.MethodCode = MethodCode_FindCreatableUsers;

            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // cert is nullable and passed through as-is to the context.
            result.Target = m.FindCreatableUsers(cert);
            return result;
        }

        [MethodException(ExceptionVerbType.Find, Subject = "データ領域の領域ユーザー", ErrCode = MethodCode_FindUsersInDataAreas_Internal + ExpErrCode)]
        public virtual List<BECommonAreaUserWithDataArea> FindUsersInDataAreas_Internal(IEnumerable<string> dataAreas, ApplicationCertifyType? cert, bool areaAdminOnly)
        {
            var m = new BCCommonAreaUserMethodContext(new BusinessResult());
            // This method opens the system session rather than a data session, since it searches
            // several data areas. It adds no constraints.
            this.OpenSystemSession(SessionBehavior.OpenIfNot);
            m.MethodCode = MethodCode_FindUsersInDataAreas_Internal;
            return m.FindAvailablesInDataAreas(dataAreas, cert, areaAdminOnly);
        }

        #endregion

        #region 欠落ユーザー・複写

        [MethodException(ExceptionVerbType.Find, Subject = "システムユーザーのない領域ユーザー", ErrCode = MethodCode_FindMissingUsers + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonMissingAreaUser>> FindMissingUsers(ApplicationCertifyType? cert)
        {
            var result = new BusinessEntityResult<List<BECommonMissingAreaUser>>();
            var m = new BCCommonAreaUserMethodContext(result);
            // The missing-user methods work from the system session and require system logon and
            // system admin authority, not area logon.
            this.OpenSystemSession(SessionBehavior.OpenIfNot);
            m.MethodCode = MethodCode_FindMissingUsers;

            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            m.Constraints.Add(new ConstraintSystemAdminAuthority());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            result.Target = m.FindMissingUsers(cert);
            return result;
        }

        [MethodException(ExceptionVerbType.Erase, Subject = "システムユーザーのない領域ユーザー", ErrCode = MethodCode_EraseMissingUser + ExpErrCode)]
        public virtual BusinessResult EraseMissingUser(string dataArea, int id)
        {
            var result = new BusinessResult();
            var m = new BCCommonAreaUserMethodContext(result);
            this.OpenSystemSession(SessionBehavior.OpenIfNot);
            // TargetId is set before the constraints run. dataArea is passed only to
            // EraseMissingUser.
            m.TargetId = id;
            m.MethodCode = MethodCode_EraseMissingUser;

            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            m.Constraints.Add(new ConstraintSystemAdminAuthority());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            m.EraseMissingUser(dataArea);
            return result;
        }

        [MethodException(ExceptionVerbType.Create, Subject = "領域ユーザーの複写", ErrCode = MethodCode_CopyUsers + ExpErrCode)]
        [OperationLogEntry(OperationLogType.RestoreOrRecover, "データ領域[@SourceDataArea]の領域ユーザーを複写", SystemArea = true)]
        public virtual BusinessStringResult CopyUsers(BEAppAreaUserCopyCondition beCondition)
        {
            var result = new BusinessStringResult();
            var context = CallContextAccessor.GetBPContext();
            var m = new BCCommonAreaUserMethodContext(result);
            // The system session is opened without a transaction behavior argument, unlike Create,
            // Modify and Disable.
            this.OpenSystemSession(SessionBehavior.OpenIfNot);
            m.CopyCondition = beCondition;
            m.MethodCode = MethodCode_CopyUsers;

            m.Constraints.Add(new AreaUserExceptionConstraintCopyConditionNotNull());
            m.Constraints.Add(new AreaUserExceptionConstraintCopyConditionSpec());
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            m.Constraints.Add(new ConstraintSystemAdminAuthority());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // CopyAreaUsers appends text to copyLogs and adds entries to details. Both are read
            // only when it returns true.
            var copyLogs = new StringBuilder();
            var details = new List<BECommonCopyOpLogDetail>();
            if (m.CopyAreaUsers(copyLogs, details))
            {
                // Trailing line breaks are trimmed; for example, "A\r\nB\r\n" becomes "A\r\nB".
                // When the copy returns false, BusinessValue, the summary and the details are all
                // left unset.
                result.BusinessValue = copyLogs.ToString().TrimEnd('\r', '\n');
                context.SetOpLogSummary("@SourceDataArea", beCondition.SourceDataArea);
                foreach (BECommonCopyOpLogDetail detail in details)
                {
                    // Each detail is added to the current operation log as an item name, a source
                    // value cast to object, a target value and true.
                    context.CurrentOpLog.AddDetailValue(detail.ItemName, (object)detail.SourceValue, detail.TargetValue, true);
                }
            }
            return result;
        }

        [MethodException(ExceptionVerbType.Get, Subject = "領域ユーザーの複写の拡張情報", ErrCode = MethodCode_GetCopyExtensions + ExpErrCode)]
        public virtual BusinessEntityResult<List<BEAppAreaUserCopyExtension>> GetCopyExtensions()
        {
            var result = new BusinessEntityResult<List<BEAppAreaUserCopyExtension>>();
            var m = new BCCommonAreaUserMethodContext(result);
            // No session is opened and no constraints are checked here; the context supplies the
            // list directly.
            m.MethodCode = MethodCode_GetCopyExtensions;
            result.Target = m.GetCopyExtensions();
            return result;
        }

        #endregion

        /// <summary>指定したデータ領域に（システム領域を経由して）接続し、内部処理用のメソッドコンテキストを作ります。</summary>
        private BCCommonAreaUserMethodContext CreateInternalContext(string dataArea, string methodCode)
        {
            // AlwaysNewOpen gives each internal call its own session and transaction on dataArea,
            // reached through the system area. The BusinessResult made below is not exposed, which
            // is why the _Internal methods return values or nothing.
            this.OpenDataSessionViaSystem(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, dataArea);
            var m = new BCCommonAreaUserMethodContext(new BusinessResult());
            m.MethodCode = methodCode;
            return m;
        }
    }
}
