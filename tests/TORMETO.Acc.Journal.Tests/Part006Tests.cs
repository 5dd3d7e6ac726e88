/*
 * Integration tests that run the framework's business components against a live database through a
 * small set of static helpers shared by all tests. Call runs each component call inside its own
 * call context, keyed by a caller id string of semicolon-joined key=value pairs (ComputerName,
 * LogOnId, ProgramId, AppId). EnsureSystem sets up the system area and the application's system
 * information once per process. LogOn and LogOnSysAdmin006 build on it and return a caller id that
 * carries a log-on. InDataArea006 creates, enters and erases a throwaway data area around a test
 * body. Names come from fresh Guids so repeated runs do not collide, and most tests end in finally
 * blocks that erase what they made and log off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.Reminder;
using TORMETO.Reminder.BusinessComponent;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 006 (base framework) on the PostgreSQL that scripts/start-postgres.sh starts: the system area is
    /// created once (the framework's own creation path), each test works in its own data area and erases it.
    /// </summary>
    public class Part006Tests
    {
        /// <summary>
        /// User id of the application administrator that EnsureSystemCore registers and LogOn logs
        /// on with; tests also compare logged user ids against it.
        /// </summary>
        internal const string AdminId = "p006admin";
        /// <summary>
        /// Plain password that EnsureSystemCore hashes into the administrator record and LogOn
        /// hashes again for the log-on request. Both sides must use the same value and the same
        /// hashing flag, or the log-on fails.
        /// </summary>
        internal const string AdminPassword = "p006-Pass!";

        /// <summary>Runs a business component call the way a client proxy does: in its own call context.</summary>
        internal static T Call<T>(string callerId, Func<T> call)
        {
            // The context is set inside the try so that the finally frees it even if the call
            // throws. Otherwise a failed call would leave its context behind for the next call on
            // this thread.
            try
            {
                // A fresh BPContext for every call; the caller id string passed here is what tells
                // the component who is calling, on which computer and from which program.
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return call();
            }
            finally
            {
                // Runs after the result has been computed, so the returned value is already fully
                // built from inside the context.
                CallContextAccessor.FreeBPContext();
            }
        }

        /// <summary>Creates the system area and the application's system information once.</summary>
        internal static void EnsureSystem()
        {
            // The lock makes concurrent callers wait until the first one finishes setting up the
            // system. The flag is read and written only inside it.
            lock (s_SystemLock)
            {
                if (!s_SystemReady)
                {
                    // If EnsureSystemCore throws, for example through a failed assertion, the flag
                    // below stays false, so the next caller runs the setup again instead of
                    // assuming it succeeded.
                    EnsureSystemCore();
                    s_SystemReady = true;
                }
            }
        }

        private static readonly object s_SystemLock = new object();
        private static bool s_SystemReady;

        /// <summary>
        /// Asks the framework what exists and then creates only the missing parts, so it works both
        /// on an empty database and on one left by an earlier run. Caller ids here carry only the
        /// computer name, because no log-on can exist before the system does.
        /// </summary>
        private static void EnsureSystemCore()
        {
            string callerId = "ComputerName=" + Environment.MachineName;
            // A single status check decides both later branches. The two flags are read from this
            // one result and are not checked again after the system area is created.
            BISystemStatusResult status = Call(callerId, () => new BCCommonSystem().CheckSystemInitialStatus(new BECommonSystemStatus { AppAlias = "Acc20" }));
            Assert.True(status.Status != BusinessStatus.Error, status.ErrorCode + " " + status.ErrorMessage);
            // The system area is created first because the application's system information
            // depends on it.
            if (!status.SystemAreaFound)
            {
                BusinessResult created = Call(callerId, () => new BCCommonSystem().CreateSystem(new BECommonSystemSetup
                {
                    CertificationMode = SetupCertificationMode.Original,
                    TableCatalogFile = "SystemArea.catalog",
                    InitialDataCatalogFile = "SystemAreaInitialData.catalog",
                    UnitId = "SystemUnit",
                    ComputerName = Environment.MachineName,
                }));
                Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
            }
            // Builds the first administrator entirely in memory. It gets one application user
            // entry at application-administrator level, and its password is hashed into the record
            // before the record is sent.
            if (!status.AppSystemInfoFound)
            {
                var admin = new BECommonSystemUser("Acc20") { UserId = AdminId, Name = "管理者", ShortName = "管理", PasswordEnabled = true, PasswordUpdateTime = DateTime.Now };
                BECommonAppSystemUser appUser = admin.AddAppUser();
                appUser.AppUserLevel = SystemUserLevel.AppAdmin;
                appUser.AccountUse = AccountUse.Daily;
                // Hashes into the user object itself. The second argument must match the one LogOn
                // passes, so that the stored value and the value sent at log-on agree.
                admin.ConvertToPasswordHash(AdminPassword, false);
                BusinessResult init = Call(callerId, () => new BCCommonSystem().InitializeAppSystem(new BECommonSystemInit
                {
                    SystemInfo = new BECommonSystemInfo { AppId = "Acc20", AppAlias = "Acc20", UnitId = "AccUnit", AppCertify = ApplicationCertifyType.Original },
                    MenuConfigFile = "TORMETO.Menu.config",
                    ProgramLockConfigFile = "TORMETO.ProgramLock.config",
                    OutputDesignCatalogFile = "TORMETO.OutputDesign.catalog",
                    AdminDeclared = true,
                    FirstAdminUser = admin,
                }));
                Assert.True(init.Status != BusinessStatus.Error, init.ErrorCode + " " + init.ErrorMessage + " " + init.InnerResult?.ErrorMessage);
            }
        }

        /// <summary>
        /// Checks that after EnsureSystem a fresh status call reports all three parts as present:
        /// the system area, the application system information and the original administrator.
        /// </summary>
        [Fact]
        public void SystemAreaIsCreatedByTheFramework()
        {
            EnsureSystem();
            BISystemStatusResult status = Call("ComputerName=" + Environment.MachineName,
                () => new BCCommonSystem().CheckSystemInitialStatus(new BECommonSystemStatus { AppAlias = "Acc20" }));
            Assert.True(status.SystemAreaFound);
            Assert.True(status.AppSystemInfoFound);
            Assert.True(status.AppAdminOriginalFound);
        }

        /// <summary>Logs the administrator on to the application; returns the caller id that carries the log-on.</summary>
        internal static string LogOn()
        {
            EnsureSystem();
            string computer = "ComputerName=" + Environment.MachineName;
            // The client sends the password as the salted hash the system user holds.
            var hashed = new BECommonSystemUser { UserId = AdminId };
            // Produces the same hashed value that EnsureSystemCore stored, because the user id,
            // the password and the flag are the same.
            hashed.ConvertToPasswordHash(AdminPassword, false);
            BICommonLogOnSystemResult logOn = Call(computer, () => new BCCommonSession().LogOnSystem(new BECommonLogOnSystemCondition
            {
                AppId = "Acc20",
                AppCertify = ApplicationCertifyType.Builtin,
                UserId = AdminId,
                Password = hashed.Password,
                ComputerName = Environment.MachineName,
                ClientType = LogOnClientType.Admin,
            }));
            // Requires Success rather than merely not Error, so the log-on info read on the next
            // line is present.
            Assert.True(logOn.Status == BusinessStatus.Success, logOn.Status + " " + logOn.ErrorCode + " " + logOn.ErrorMessage);
            return "LogOnId=" + logOn.LogOnInfo.LogOnId + ";" + computer;
        }

        /// <summary>
        /// Walks the whole life of a data area: create, complete creation, log on, log off, then
        /// erase and log off the system in the finally.
        /// </summary>
        [Fact]
        public void LogsOnAndCreatesADataArea()
        {
            string callerId = LogOn();
            // The area name is "t" followed by the first 12 of the Guid's 32 hex digits, so it is
            // 13 characters long and unique for each run.
            string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
            BusinessEntityResult<BECommonDataArea> created = Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "テスト会社" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            // The assertion sits before the try, so the finally erases only an area whose creation
            // succeeded and whose Target is therefore set.
            Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
            try
            {
                // The framework made the schema with its own and the application's tables.
                Assert.Equal(name, created.Target.Name);
                // The area opens for use once its creation is completed.
                BusinessEntityResult<BECommonDataArea> completed = Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Assert.True(completed.Status == BusinessStatus.Success, completed.ErrorCode + " " + completed.ErrorMessage);
                // CompleteCreation is what moves the area to Valid. LogOnDataArea is called only
                // after this.
                Assert.Equal(DataAreaStatus.Valid, completed.Target.Status);
                // Logging on to it reads the administrator's area user from the new schema.
                BICommonLogOnDataAreaResult logOn = Call(callerId, () => new BCCommonSession().LogOnDataArea(name));
                Assert.True(logOn.Status == BusinessStatus.Success, logOn.ErrorCode + " " + logOn.ErrorMessage + " " + logOn.InnerResult?.ErrorMessage);
                Assert.Equal(AdminId, logOn.AreaUser.UserId);
                // Logs off the data area before the finally erases it, so the erase does not run
                // under an open area log-on.
                Call(callerId, () => new BCCommonSession().LogOffDataArea());
            }
            finally
            {
                // Uses the name the framework returned, which the earlier assertion showed is
                // equal to the requested name.
                BusinessResult erased = Call(callerId, () => new BCCommonDataArea().Erase(created.Target.Name));
                Assert.True(erased.Status == BusinessStatus.Success, erased.ErrorCode + " " + erased.ErrorMessage);
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    

        /// <summary>
        /// Two holders are told apart only by ProgramId. Both use the same log-on, so the lock is
        /// held per program and not per user.
        /// </summary>
        [Fact]
        public void ExclusiveRecordIsRefusedToASecondTakerWhileHeld()
        {
            string callerId = LogOn();
            try
            {
                string first = callerId + ";ProgramId=P006A";
                string second = callerId + ";ProgramId=P006B";
                // A lock is identified by the record name together with the key. The second taker
                // builds an equal name and key as new objects, so the match depends on their
                // values.
                var record = new BEExclusiveRecord { Name = "P006Slip", TargetMultipleKey = new MultipleKey(1) };
                BIExclusiveRecordResult taken = Call(first, () => new BCExclusiveRecord().Lock(record));
                Assert.True(taken.Status == BusinessStatus.Success && taken.LockedRecord != null, taken.ErrorCode + " " + taken.ErrorMessage);

                // A refused lock still returns a result. LockedRecord is null, and
                // ExclusiveRecords lists the current holder, which is the one lock taken above.
                BIExclusiveRecordResult refused = Call(second, () => new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = "P006Slip", TargetMultipleKey = new MultipleKey(1) }));
                Assert.Null(refused.LockedRecord);
                Assert.Single(refused.ExclusiveRecords);

                // Unlocks with the record the framework returned on taking the lock, not with the
                // request object.
                BusinessResult released = Call(first, () => new BCExclusiveRecord().Unlock(taken.LockedRecord));
                Assert.True(released.Status == BusinessStatus.Success, released.ErrorCode + " " + released.ErrorMessage);
                BIExclusiveRecordResult retaken = Call(second, () => new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = "P006Slip", TargetMultipleKey = new MultipleKey(1) }));
                Assert.NotNull(retaken.LockedRecord);
                // Releases the second lock as well, so no lock on this name and key stays behind
                // for a later run.
                Call(second, () => new BCExclusiveRecord().Unlock(retaken.LockedRecord));
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    

        /// <summary>
        /// Works in a fresh data area, so the lookup by target entity name can expect exactly one
        /// entry.
        /// </summary>
        [Fact]
        public void OperationLogIsWrittenAndFound()
        {
            string callerId = LogOn();
            string name = "o" + Guid.NewGuid().ToString("N").Substring(0, 12);
            BusinessEntityResult<BECommonDataArea> created = Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "テスト会社" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
            try
            {
                Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Call(callerId, () => new BCCommonSession().LogOnDataArea(name));
                // The ProgramId in this caller id is what the stored log entry must report as its
                // program.
                string caller = callerId + ";ProgramId=P006LOG";
                BusinessEntityResult<BEOperationLog> entered = Call(caller, () => new BCOperationLog().Entry(new BEOperationLog
                {
                    Type = OperationLogType.Create, Summary = "仕訳を登録しました", TargetEntityName = "P006Slip", TargetEntityId = 7,
                }));
                Assert.True(entered.Status == BusinessStatus.Success, entered.ErrorCode + " " + entered.ErrorMessage);
                // The entry takes its user and program from the caller, not from the entity.
                BusinessEntityResult<List<BEOperationLog>> found = Call(caller, () => new BCOperationLog().Find(new BEOperationLogCondition { TargetEntityName = "P006Slip" }));
                Assert.True(found.Status == BusinessStatus.Success, found.ErrorCode + " " + found.ErrorMessage);
                // Assert.Single holds only because the area was created for this test and this is
                // its one entry for the target name.
                BEOperationLog log = Assert.Single(found.Target);
                Assert.Equal("仕訳を登録しました", log.Summary);
                Assert.Equal(AdminId, log.UserId);
                Assert.Equal("P006LOG", log.ProgramId);
            }
            finally
            {
                // Erases the area while the system log-on is still open, and then logs off.
                Call(callerId, () => new BCCommonDataArea().Erase(name));
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    

        /// <summary>
        /// Runs without entering a data area and uses a 4-hex-digit code from a Guid to find its
        /// own rule among any others.
        /// </summary>
        [Fact]
        public void HolidayRuleIsCreatedFoundAndErased()
        {
            string callerId = LogOn() + ";ProgramId=P006HOL";
            string code = Guid.NewGuid().ToString("N").Substring(0, 4);
            try
            {
                BusinessEntityResult<BEHolidayRule> created = Call(callerId, () => new BCHolidayRule().Create(new BEHolidayRule
                {
                    HolidayCode = code, Name = "創立記念日", DateType = HolidayRuleDateType.FixedDate, Date = 1015,
                    StartDate = 20000101, EndDate = 20991231,
                }));
                Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
                // The id is assigned by the store on creation; a positive value shows the record
                // was written.
                Assert.True(created.Target.Id > 0);

                // The Equal operator makes the condition an exact match on the code rather than a
                // pattern match.
                BusinessEntityResult<List<BEHolidayRule>> found = Call(callerId, () => new BCHolidayRule().Find(new BEHolidayRuleCondition { HolidayCode = code, HolidayCodeOperator = WhereQueryOperator.Equal }));
                Assert.True(found.Status == BusinessStatus.Success, found.ErrorCode + " " + found.ErrorMessage);
                BEHolidayRule read = Assert.Single(found.Target);
                Assert.Equal("創立記念日", read.Name);

                // Erasing takes the record lock and checks the rule was not changed since it was read.
                BusinessResult erased = Call(callerId, () => new BCHolidayRule().Erase(read));
                Assert.True(erased.Status == BusinessStatus.Success, erased.ErrorCode + " " + erased.ErrorMessage);
                // A Find after the erase returns an empty list rather than an error, which is what
                // Assert.Empty checks.
                Assert.Empty(Call(callerId, () => new BCHolidayRule().Find(new BEHolidayRuleCondition { HolidayCode = code, HolidayCodeOperator = WhereQueryOperator.Equal })).Target);
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    

        /// <summary>
        /// Logged on as the application administrator from LogOn, the test shows that creating
        /// another system user is refused, while modifying its own record succeeds.
        /// </summary>
        [Fact]
        public void AppAdminIsRefusedANewSystemUserButChangesHisOwn()
        {
            string callerId = LogOn() + ";ProgramId=P006USR";
            try
            {
                // Adding a system user needs the system administrator level; the application administrator is refused.
                var user = new BECommonSystemUser("Acc20") { UserId = "u" + Guid.NewGuid().ToString("N").Substring(0, 8), Name = "経理担当", ShortName = "経理", PasswordEnabled = true, PasswordUpdateTime = DateTime.Now };
                BECommonAppSystemUser appUser = user.AddAppUser();
                appUser.AppUserLevel = SystemUserLevel.User;
                appUser.AccountUse = AccountUse.Daily;
                user.ConvertToPasswordHash("p006-User!", true);
                BusinessEntityResult<BECommonSystemUser> created = Call(callerId, () => new BCCommonSystemUser().Create(user));
                Assert.Equal(BusinessStatus.Error, created.Status);
                // Get with a missing id gives a result whose Target is null; this shows the
                // refused create wrote nothing.
                Assert.Null(Call(callerId, () => new BCCommonSystemUser().Get(user.UserId, false)).Target);

                // His own record he may change.
                BECommonSystemUser own = Call(callerId, () => new BCCommonSystemUser().Get(AdminId, false)).Target;
                // Keeps the old short name so it can be written back after the check.
                string shortName = own.ShortName;
                own.ShortName = "管理者P6";
                BusinessEntityResult<BECommonSystemUser> modified = Call(callerId, () => new BCCommonSystemUser().Modify(own));
                Assert.True(modified.Status == BusinessStatus.Success, modified.ErrorCode + " " + modified.ErrorMessage + " " + modified.InnerResult?.ErrorMessage);
                BECommonSystemUser changed = Call(callerId, () => new BCCommonSystemUser().Get(AdminId, false)).Target;
                Assert.Equal("管理者P6", changed.ShortName);
                // Restores the shared administrator record, so later tests and runs see it as it
                // was. The restoring Modify is not asserted.
                changed.ShortName = shortName;
                Call(callerId, () => new BCCommonSystemUser().Modify(changed));
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    
        /// <summary>Creates a data area (name carries 006), logs the caller on to it, runs the body and erases the area.</summary>
        internal static void InDataArea006(string callerId, Action<string> body)
        {
            string name = "p006" + Guid.NewGuid().ToString("N").Substring(0, 10);
            BusinessEntityResult<BECommonDataArea> created = Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "テスト会社006" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
            try
            {
                // Creation must be completed before the log-on on the next line, just as in
                // LogsOnAndCreatesADataArea.
                Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                BICommonLogOnDataAreaResult logOn = Call(callerId, () => new BCCommonSession().LogOnDataArea(name));
                Assert.True(logOn.Status == BusinessStatus.Success, logOn.ErrorCode + " " + logOn.ErrorMessage + " " + logOn.InnerResult?.ErrorMessage);
                // The body receives the area name, for example to use as a schema name or as a
                // search condition.
                body(name);
            }
            finally
            {
                Call(callerId, () => new BCCommonDataArea().Erase(name));
            }
        }

        /// <summary>
        /// Builds an ordinary user at the User level, with a hashed password, ready to pass to
        /// Create or CreateAdmin_Internal. The hashing flag is true here, unlike the administrator
        /// accounts.
        /// </summary>
        private static BECommonSystemUser NewUser006(string userId)
        {
            var user = new BECommonSystemUser("Acc20") { UserId = userId, Name = "経理担当006", ShortName = "経理", PasswordEnabled = true, PasswordUpdateTime = DateTime.Now };
            BECommonAppSystemUser appUser = user.AddAppUser();
            appUser.AppUserLevel = SystemUserLevel.User;
            appUser.AccountUse = AccountUse.Daily;
            user.ConvertToPasswordHash("p006-User!", true);
            return user;
        }

        /// <summary>
        /// A second administrator account at the SystemAdmin level, made once by LogOnSysAdmin006
        /// and found by Get on later runs.
        /// </summary>
        internal const string SysAdminId = "p006sysadm";
        internal const string SysAdminPassword = "p006-Sys!";

        /// <summary>
        /// Logs on as a system administrator (made once, as the system set-up makes its administrators). Without a purchased
        /// licence one user at a time may use the application, so log-ons that earlier tests left open (on a data area they
        /// erased, or unused for a minute) are cleared first, the way the server clears dead sessions.
        /// </summary>
        internal static string LogOnSysAdmin006()
        {
            string computer = "ComputerName=" + Environment.MachineName;
            string admin = LogOn();
            // A null Target from Get means the user is absent, so the account is created only once
            // across runs.
            if (Call(admin, () => new BCCommonSystemUser().Get(SysAdminId, false)).Target == null)
            {
                var sys = new BECommonSystemUser("Acc20") { UserId = SysAdminId, Name = "システム管理者", ShortName = "シス管", PasswordEnabled = true, PasswordUpdateTime = DateTime.Now };
                BECommonAppSystemUser appUser = sys.AddAppUser();
                appUser.AppUserLevel = SystemUserLevel.SystemAdmin;
                appUser.AccountUse = AccountUse.Daily;
                sys.ConvertToPasswordHash(SysAdminPassword, false);
                // The caller id has no LogOnId, only the computer and AppId=Acc20, the same form
                // of context the system set-up uses.
                BusinessEntityResult<BECommonSystemUser> made = Call(computer + ";AppId=Acc20", () => new BCCommonSystemUser().CreateAdmin_Internal(sys));
                Assert.True(made.Status == BusinessStatus.Success, made.ErrorCode + " " + made.ErrorMessage);
            }
            // Both reads run under the admin's context because they need it. Their results are
            // plain lists that stay usable after the log-off on the next line.
            List<BECommonLogOnInfo> logOns = Call(admin, () => TORMETO.BaseFramework.DataAccess.DACommonFactory.Instance.CreateDACommonSession().Select("Acc20", null));
            List<BECommonDataArea> areas = Call(admin, () => new BCCommonDataArea().Find(new BECommonDataAreaCondition())).Target;
            // The admin log-on is closed before the cleanup loop, so it is no longer open when the
            // clearing starts.
            Call(admin, () => new BCCommonSession().LogOffSystem());
            foreach (BECommonLogOnInfo left in logOns)
            {
                // A log-on is left over when its data area was erased under it or it has not been used for a while.
                bool areaErased = !BECommonDataArea.IsSystemAreaName(left.DataArea) && !areas.Exists(a => string.Equals(a.Name, left.DataArea, StringComparison.OrdinalIgnoreCase));
                // The log-on made at the start is skipped because its id is part of the admin
                // caller id string. Any other log-on is cleared if its area is gone or it was last
                // used more than a minute ago. One used 30 seconds ago on an existing area is
                // kept.
                if (!admin.Contains(left.LogOnId.ToString()) && (areaErased || left.LastAccessTime < DateTime.Now.AddMinutes(-1)))
                {
                    // Cleanup is called with only the computer caller id, since the admin log-on
                    // is already closed.
                    BusinessResult cleared = Call(computer, () => new BCCommonSession().Cleanup(left.LogOnId));
                    Assert.True(cleared.Status == BusinessStatus.Success, cleared.ErrorCode + " " + cleared.ErrorMessage);
                }
            }

            // Hashes with the same flag used when the account was created, so the value sent
            // matches the stored one.
            var hashed = new BECommonSystemUser { UserId = SysAdminId };
            hashed.ConvertToPasswordHash(SysAdminPassword, false);
            BICommonLogOnSystemResult logOn = Call(computer, () => new BCCommonSession().LogOnSystem(new BECommonLogOnSystemCondition
            {
                AppId = "Acc20", AppCertify = ApplicationCertifyType.Builtin, UserId = SysAdminId, Password = hashed.Password,
                ComputerName = Environment.MachineName, ClientType = LogOnClientType.Admin,
            }));
            Assert.True(logOn.Status == BusinessStatus.Success, logOn.Status + " " + logOn.ErrorCode + " " + logOn.ErrorMessage);
            return "LogOnId=" + logOn.LogOnInfo.LogOnId + ";" + computer;
        }

        /// <summary>
        /// Repeats the system-user creation that AppAdminIsRefusedANewSystemUserButChangesHisOwn
        /// shows being refused, this time logged on at the system administrator level, where it
        /// succeeds.
        /// </summary>
        [Fact]
        public void SysAdmin006AddsASystemUser()
        {
            string callerId = LogOnSysAdmin006() + ";ProgramId=P006USR";
            try
            {
                BECommonSystemUser user = NewUser006("u006" + Guid.NewGuid().ToString("N").Substring(0, 8));
                BusinessEntityResult<BECommonSystemUser> created = Call(callerId, () => new BCCommonSystemUser().Create(user));
                Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
                BECommonSystemUser read = Call(callerId, () => new BCCommonSystemUser().Get(user.UserId, false)).Target;
                Assert.Equal("経理担当006", read.Name);
                // The level is read from the stored user; it comes from the single application
                // user entry that NewUser006 added.
                Assert.Equal(SystemUserLevel.User, read.AppUserLevel);
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// Needs no log-on; the framework is called with only the computer caller id once the
        /// system exists.
        /// </summary>
        [Fact]
        public void ServerLogin006IsCreatedAndDropped()
        {
            EnsureSystem();
            string callerId = "ComputerName=" + Environment.MachineName;
            var login = new BEServerLogin { Name = "l006" + Guid.NewGuid().ToString("N").Substring(0, 8), Password = "l006-Pass!", MinimumAuthority = true };
            try
            {
                // The database server makes the login with the given password.
                BusinessResult created = Call(callerId, () => new BCDatabaseManager().CreateServerLogin(login));
                Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage);
                BIServerLoginResult found = Call(callerId, () => new BCDatabaseManager().FindServerLogins(new BEServerLoginCondition()));
                Assert.Contains(found.ServerLogins, l => string.Equals(l.Name, login.Name, StringComparison.OrdinalIgnoreCase));
            }
            finally
            {
                BusinessResult dropped = Call(callerId, () => new BCDatabaseManager().DropServerLogin(login));
                Assert.True(dropped.Status == BusinessStatus.Success, dropped.ErrorCode + " " + dropped.ErrorMessage);
            }
        }

        [Fact]
        public void UpdateDistribution006IsDeployedTwiceIntact()
        {
            // The package file and the deployed file both live outside the database, so the
            // finally deletes them as files after erasing the registration.
            string callerId = LogOn() + ";ProgramId=P006UPD";
            string package = Path.Combine(Path.GetTempPath(), "p006upd-" + Guid.NewGuid().ToString("N") + ".zip");
            string deployedPath = null;
            // 1500 bytes from a Random with a fixed seed give the same content on every run. The
            // test only compares the bytes and never opens them as an archive.
            byte[] bytes = new byte[1500];
            new Random(6).NextBytes(bytes);
            File.WriteAllBytes(package, bytes);
            var update = new BECommonUpdateDistribution
            {
                AppId = "Acc20", AppAlias = "Acc20", Module = "P006UPD", InstallMode = "Client", AppName = "更新006",
                ProgramVersion = "1.00.0000", PublicVersion = "1.00", PublicRevision = "0",
                UpdateProgramType = UpdateProgramType.Package, PackageFilePath = package,
            };
            try
            {
                BusinessEntityResult<BECommonUpdateDistribution> created = Call(callerId, () => new BCCommonUpdateDistribution().Create(update));
                Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
                // Set on the local object after Create, so that Deploy is told the package is
                // already registered and writes that stored package.
                update.IsPackageRegisted = true;
                // Each deploy writes the registered package anew, the second one too.
                for (int i = 0; i < 2; i++)
                {
                    BusinessStringResult deployed = Call(callerId, () => new BCCommonUpdateDistribution().Deploy(update));
                    Assert.True(deployed.Status == BusinessStatus.Success, deployed.ErrorCode + " " + deployed.ErrorMessage);
                    // Only the last deployed path is kept, so the finally deletes the file the
                    // second deploy wrote.
                    deployedPath = deployed.BusinessValue;
                    // Comparing byte for byte after each pass shows that the second deploy also
                    // writes the whole package unchanged.
                    Assert.Equal(bytes, File.ReadAllBytes(deployedPath));
                }
            }
            finally
            {
                Call(callerId, () => new BCCommonUpdateDistribution().Erase(update));
                // The system log-off comes after the registration is erased, because the erase
                // runs under that log-on.
                Call(callerId, () => new BCCommonSession().LogOffSystem());
                File.Delete(package);
                if (deployedPath != null) File.Delete(deployedPath);
            }
        }

        /// <summary>
        /// The user is made as a system user first. Then, inside a fresh data area, it is added as
        /// an area user, and the area user's program level is changed.
        /// </summary>
        [Fact]
        public void AreaUser006IsAddedAndChanged()
        {
            string callerId = LogOn() + ";ProgramId=P006AU";
            try
            {
                // The system user is made the way the system set-up makes its users (the application administrator may not add one).
                BECommonSystemUser user = NewUser006("a006" + Guid.NewGuid().ToString("N").Substring(0, 8));
                // CreateAdmin_Internal is called with only the computer and AppId, the same
                // context LogOnSysAdmin006 uses, so the application administrator's level plays no
                // part.
                BusinessEntityResult<BECommonSystemUser> made = Call("ComputerName=" + Environment.MachineName + ";AppId=Acc20", () => new BCCommonSystemUser().CreateAdmin_Internal(user));
                Assert.True(made.Status == BusinessStatus.Success, made.ErrorCode + " " + made.ErrorMessage);
                InDataArea006(callerId, area =>
                {
                    BusinessEntityResult<BECommonAreaUser> added = Call(callerId, () => new BCCommonAreaUser().Create(new BECommonAreaUser { UserId = user.UserId, Status = AreaUserStatus.Enabled }));
                    Assert.True(added.Status == BusinessStatus.Success, added.ErrorCode + " " + added.ErrorMessage + " " + added.InnerResult?.ErrorMessage);
                    // The area user carries the system user's name.
                    Assert.Equal("経理担当006", added.Target.NameCache);

                    // The condition is on the new user's id, so the one match is the area user
                    // added above.
                    BECommonAreaUser read = Assert.Single(Call(callerId, () => new BCCommonAreaUser().Find(new BECommonAreaUserCondition { UserId = user.UserId })).Target);
                    // Only the program level is changed; the rest is taken from the stored user.
                    read.ProgramLevel = 2;
                    // The name is set to a different value on purpose; the assertion on NameCache
                    // after Modify shows it still holds the system user's name.
                    read.NameCache = "別名";
                    BusinessEntityResult<BECommonAreaUser> changed = Call(callerId, () => new BCCommonAreaUser().Modify(read));
                    Assert.True(changed.Status == BusinessStatus.Success, changed.ErrorCode + " " + changed.ErrorMessage + " " + changed.InnerResult?.ErrorMessage);
                    BECommonAreaUser after = Call(callerId, () => new BCCommonAreaUser().Get(read.Id, false)).Target;
                    Assert.Equal(2, after.ProgramLevel);
                    Assert.Equal("経理担当006", after.NameCache);
                });
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// A contract is requested under the application administrator in a fresh data area. The
        /// create, the query and the key parse are each expected to give Error, and a Find
        /// afterwards must show that nothing was stored.
        /// </summary>
        [Fact]
        public void CustomerContract006IsRefusedWithoutTheLicenceServer()
        {
            string callerId = LogOn() + ";ProgramId=P006CUS";
            try
            {
                InDataArea006(callerId, area =>
                {
                    var contract = new BECommonCustomerContract
                    {
                        AppId = "Acc20", Alias = "Acc20", Module = "P006", ProductNo = "P006", LicenseKey = "P006-KEY",
                        Status = CustomerContractStatus.Valid, Mode = CustomerLicenseMode.Online, LastCheckTime = DateTime.Now,
                    };
                    // Registering a licence contract needs the system administrator (and a key the licence server accepts).
                    BusinessEntityResult<BECommonCustomerContract> created = Call(callerId, () => new BCCommonCustomerContract().Create(contract));
                    Assert.Equal(BusinessStatus.Error, created.Status);
                    // An error result carries no Target, so callers cannot mistake a refused
                    // contract for a created one.
                    Assert.Null(created.Target);
                    BusinessEntityResult<List<BECommonCustomerContract>> found = Call(callerId, () => new BCCommonCustomerContract().Find(new BECommonCustomerContractCondition { AppId = "Acc20", Module = "P006" }));
                    // Find itself succeeds and returns an empty list, which shows the refused
                    // create stored no contract for this AppId and Module.
                    Assert.True(found.Status == BusinessStatus.Success, found.ErrorCode + " " + found.ErrorMessage);
                    Assert.Empty(found.Target);
                    // Looking a contract up by serial number and telephone, or reading a key, is the licence server's answer; it refuses.
                    BusinessEntityResult<BECommonCustomerContract> queried = Call(callerId, () => new BCCommonCustomerContract().Query("P006-0001", "0300000000"));
                    Assert.Equal(BusinessStatus.Error, queried.Status);
                    Assert.Null(queried.Target);
                    Assert.Equal(BusinessStatus.Error, Call(callerId, () => new BCCommonCustomerContract().Parse("P006-KEY")).Status);
                });
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// A process lock taken from a fresh data area is found by program id and area, and it is
        /// gone once ended.
        /// </summary>
        [Fact]
        public void ExclusiveProcess006IsTakenAndReleased()
        {
            string callerId = LogOn();
            try
            {
                InDataArea006(callerId, area =>
                {
                    string caller = callerId + ";ProgramId=P006EXP";
                    BIExclusiveProcessResult started = Call(caller, () => new BCExclusiveProcess().Start("AREAELOCK"));
                    Assert.True(started.Status == BusinessStatus.Success && started.StartedProcess != null, started.ErrorCode + " " + started.ErrorMessage);
                    var condition = new BEExclusiveProcessCondition { ProgramId = "AREAELOCK", DataArea = area };
                    // The lock records the user from the log-on, so the holder is the application
                    // administrator.
                    BEExclusiveProcess held = Assert.Single(Call(caller, () => new BCExclusiveProcess().Find(condition)).Target);
                    Assert.Equal(AdminId, held.UserId);

                    // Ends by the id the Start result returned. The Find that follows, with the
                    // same condition, must come back empty.
                    BusinessResult ended = Call(caller, () => new BCExclusiveProcess().End(started.StartedProcess.Id));
                    Assert.True(ended.Status == BusinessStatus.Success, ended.ErrorCode + " " + ended.ErrorMessage);
                    Assert.Empty(Call(caller, () => new BCExclusiveProcess().Find(condition)).Target);
                });
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// Creates a schedule, a task under it and an activity under the task, and then reads each
        /// back by its id. The mark appended to names keeps each run's records apart, since none of
        /// them is erased.
        /// </summary>
        [Fact]
        public void Reminder006TaskScheduleAndActivity()
        {
            string callerId = LogOn() + ";ProgramId=P006REM";
            try
            {
                string mark = "p006" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Every child list is set to an empty list rather than left null, so the schedule
                // is created with no tasks, members, programs or checklist items.
                BusinessEntityResult<BEReminderSchedule> schedule = Call(callerId, () => new BCReminderSchedule().Create(new BEReminderSchedule
                {
                    Name = "月次締め" + mark, Message = "月末の締め", ScheduleType = ReminderScheduleType.Monthly,
                    StartDate = new DateTime(2026, 1, 1), EndDate = new DateTime(2026, 12, 31), DueDate = new DateTime(2026, 1, 31),
                    Tasks = new List<BEReminderTask>(), Members = new List<BEReminderTaskMember>(), Programs = new List<BEReminderTaskProgram>(), CheckList = new List<BEReminderCheckListItem>(),
                }));
                Assert.True(schedule.Status == BusinessStatus.Success, schedule.ErrorCode + " " + schedule.ErrorMessage + " " + schedule.InnerResult?.ErrorMessage);

                // The task is linked to the schedule only through ScheduleId, which is the id the
                // schedule create returned.
                BusinessEntityResult<BEReminderTask> task = Call(callerId, () => new BCReminderTask().Create(new BEReminderTask
                {
                    Name = "1月締め" + mark, Message = "仕訳の締め", ScheduleId = schedule.Target.Id, Status = ReminderTaskStatus.Standby,
                    StartDate = new DateTime(2026, 1, 25), DueDate = new DateTime(2026, 1, 31),
                    Members = new List<BEReminderTaskMember>(), Programs = new List<BEReminderTaskProgram>(), CheckList = new List<BEReminderCheckListItem>(),
                    Files = new List<BEReminderTaskFile>(), Activities = new List<BEReminderActivity>(),
                }));
                Assert.True(task.Status == BusinessStatus.Success, task.ErrorCode + " " + task.ErrorMessage + " " + task.InnerResult?.ErrorMessage);

                BusinessEntityResult<BEReminderActivity> activity = Call(callerId, () => new BCReminderActivity().Create(new BEReminderActivity
                {
                    TaskId = task.Target.Id, ActivityType = ReminderActivityType.Comment, Caption = "コメント", Text = "締め作業を開始" + mark, SystemUserId = AdminId,
                }));
                Assert.True(activity.Status == BusinessStatus.Success, activity.ErrorCode + " " + activity.ErrorMessage + " " + activity.InnerResult?.ErrorMessage);

                BEReminderTask foundTask = Assert.Single(Call(callerId, () => new BCReminderTask().Find(new BEReminderTaskCondition { Id = task.Target.Id, IdOperator = WhereQueryOperator.Equal })).Target);
                Assert.Equal(schedule.Target.Id, foundTask.ScheduleId);
                Assert.Single(Call(callerId, () => new BCReminderSchedule().Find(new BEReminderScheduleCondition { Id = schedule.Target.Id, IdOperator = WhereQueryOperator.Equal })).Target);
                // Single with a predicate passes when exactly one of the task's activities has
                // this caption, whatever other activities the task holds.
                BEReminderActivity foundActivity = Assert.Single(Call(callerId, () => new BCReminderActivity().Find(new BEReminderActivityCondition { TaskId = task.Target.Id, TaskIdOperator = WhereQueryOperator.Equal })).Target, x => x.Caption == "コメント");
                Assert.Equal("締め作業を開始" + mark, foundActivity.Text);
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// The order of calls is the point here. A failing look outside a business call comes
        /// first, then the table is created directly in the area's schema, then a look inside a
        /// call must find it.
        /// </summary>
        [Fact]
        public void SyncLocal006TableIsLookedForAgainAfterAFailedLook()
        {
            string callerId = LogOn();
            try
            {
                InDataArea006(callerId, area =>
                {
                    // The area's own name was looked up while it was made; a name not looked up yet is taken.
                    // Outside a business call its first look fails.
                    string key = "p006sync" + Guid.NewGuid().ToString("N").Substring(0, 8);
                    // The key has not been looked up before, and no call context is set, so the
                    // look throws. Any exception type satisfies ThrowsAny.
                    Assert.ThrowsAny<Exception>(() => new TORMETO.BaseFramework.DB.DASyncLocal(key).ExistsSyncLocalTable());
                    using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                    {
                        connection.Open();
                        // The schema name is the area name in double quotes, so it is used exactly
                        // as given. The table name is unquoted, so the database server stores it
                        // folded to lower case.
                        using (var command = new Npgsql.NpgsqlCommand("CREATE TABLE \"" + area + "\".Common_Unit_SyncLocal (UnitId varchar(10))", connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    // The next look asks the connected area again and finds the table.
                    Assert.True(Call(callerId, () => new TORMETO.BaseFramework.DB.DASyncLocal(key).ExistsSyncLocalTable()));
                });
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// Calls the helper directly, with no database and no call context.
        /// </summary>
        [Fact]
        public void WhereHelper006AddsANotLikeWithoutASize()
        {
            // Starts from an empty builder, so the appended condition is the whole WHERE clause
            // and its parameter is the only one.
            var where = new TORMETO.BaseFramework.DB.WhereQueryBuilder();
#pragma warning disable 618
            TORMETO.BaseFramework.DB.WhereQueryBuilderHelper.AppendString(where, WhereQueryOperator.NotLikeMatchForward, "Name", "abc");
#pragma warning restore 618
            // NotLikeMatchForward on column Name adds a NOT LIKE condition with a parameter named
            // after the column plus "_NLIKE", and no size is given for it.
            Assert.Equal("WHERE (Name NOT LIKE @Name_NLIKE)", where.ToString().Trim());
            // A forward match puts the wildcard after the value: "abc" becomes "abc%", which
            // matches any name that starts with "abc". NOT LIKE then excludes those names.
            Assert.Equal("abc%", where.GetParameterArray()[0].Value);
        }
    }
}
