using System;
using System.Collections.Generic;
using System.IO;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 006 (base framework) on the PostgreSQL that scripts/start-postgres.sh starts: the system area is
    /// created once (the framework's own creation path), each test works in its own data area and erases it.
    /// </summary>
    public class Part006Tests
    {
        internal const string AdminId = "p006admin";
        internal const string AdminPassword = "p006-Pass!";

        /// <summary>Runs a business component call the way a client proxy does: in its own call context.</summary>
        internal static T Call<T>(string callerId, Func<T> call)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return call();
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        /// <summary>Creates the system area and the application's system information once.</summary>
        internal static void EnsureSystem()
        {
            lock (s_SystemLock)
            {
                if (!s_SystemReady)
                {
                    EnsureSystemCore();
                    s_SystemReady = true;
                }
            }
        }

        private static readonly object s_SystemLock = new object();
        private static bool s_SystemReady;

        private static void EnsureSystemCore()
        {
            string callerId = "ComputerName=" + Environment.MachineName;
            BISystemStatusResult status = Call(callerId, () => new BCCommonSystem().CheckSystemInitialStatus(new BECommonSystemStatus { AppAlias = "Acc20" }));
            Assert.True(status.Status != BusinessStatus.Error, status.ErrorCode + " " + status.ErrorMessage);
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
            if (!status.AppSystemInfoFound)
            {
                var admin = new BECommonSystemUser("Acc20") { UserId = AdminId, Name = "管理者", ShortName = "管理", PasswordEnabled = true, PasswordUpdateTime = DateTime.Now };
                BECommonAppSystemUser appUser = admin.AddAppUser();
                appUser.AppUserLevel = SystemUserLevel.AppAdmin;
                appUser.AccountUse = AccountUse.Daily;
                admin.ConvertToPasswordHash(AdminPassword, false);
                BusinessResult init = Call(callerId, () => new BCCommonSystem().InitializeAppSystem(new BECommonSystemInit
                {
                    SystemInfo = new BECommonSystemInfo { AppId = "Acc20", AppAlias = "Acc20", UnitId = "AccUnit", AppCertify = ApplicationCertifyType.Original },
                    MenuConfigFile = "TORMETO.Menu.config",
                    ProgramLockConfigFile = "TORMETO.ProgramLock.config",
                    AdminDeclared = true,
                    FirstAdminUser = admin,
                }));
                Assert.True(init.Status != BusinessStatus.Error, init.ErrorCode + " " + init.ErrorMessage + " " + init.InnerResult?.ErrorMessage);
            }
        }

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
            Assert.True(logOn.Status == BusinessStatus.Success, logOn.Status + " " + logOn.ErrorCode + " " + logOn.ErrorMessage);
            return "LogOnId=" + logOn.LogOnInfo.LogOnId + ";" + computer;
        }

        [Fact]
        public void LogsOnAndCreatesADataArea()
        {
            string callerId = LogOn();
            string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
            BusinessEntityResult<BECommonDataArea> created = Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "テスト会社" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
            try
            {
                // The framework made the schema with its own and the application's tables.
                Assert.Equal(name, created.Target.Name);
                // The area opens for use once its creation is completed.
                BusinessEntityResult<BECommonDataArea> completed = Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Assert.True(completed.Status == BusinessStatus.Success, completed.ErrorCode + " " + completed.ErrorMessage);
                Assert.Equal(DataAreaStatus.Valid, completed.Target.Status);
                // Logging on to it reads the administrator's area user from the new schema.
                BICommonLogOnDataAreaResult logOn = Call(callerId, () => new BCCommonSession().LogOnDataArea(name));
                Assert.True(logOn.Status == BusinessStatus.Success, logOn.ErrorCode + " " + logOn.ErrorMessage + " " + logOn.InnerResult?.ErrorMessage);
                Assert.Equal(AdminId, logOn.AreaUser.UserId);
                Call(callerId, () => new BCCommonSession().LogOffDataArea());
            }
            finally
            {
                BusinessResult erased = Call(callerId, () => new BCCommonDataArea().Erase(created.Target.Name));
                Assert.True(erased.Status == BusinessStatus.Success, erased.ErrorCode + " " + erased.ErrorMessage);
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    

        [Fact]
        public void ExclusiveRecordIsRefusedToASecondTakerWhileHeld()
        {
            string callerId = LogOn();
            try
            {
                string first = callerId + ";ProgramId=P006A";
                string second = callerId + ";ProgramId=P006B";
                var record = new BEExclusiveRecord { Name = "P006Slip", TargetMultipleKey = new MultipleKey(1) };
                BIExclusiveRecordResult taken = Call(first, () => new BCExclusiveRecord().Lock(record));
                Assert.True(taken.Status == BusinessStatus.Success && taken.LockedRecord != null, taken.ErrorCode + " " + taken.ErrorMessage);

                BIExclusiveRecordResult refused = Call(second, () => new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = "P006Slip", TargetMultipleKey = new MultipleKey(1) }));
                Assert.Null(refused.LockedRecord);
                Assert.Single(refused.ExclusiveRecords);

                BusinessResult released = Call(first, () => new BCExclusiveRecord().Unlock(taken.LockedRecord));
                Assert.True(released.Status == BusinessStatus.Success, released.ErrorCode + " " + released.ErrorMessage);
                BIExclusiveRecordResult retaken = Call(second, () => new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = "P006Slip", TargetMultipleKey = new MultipleKey(1) }));
                Assert.NotNull(retaken.LockedRecord);
                Call(second, () => new BCExclusiveRecord().Unlock(retaken.LockedRecord));
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    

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
                string caller = callerId + ";ProgramId=P006LOG";
                BusinessEntityResult<BEOperationLog> entered = Call(caller, () => new BCOperationLog().Entry(new BEOperationLog
                {
                    Type = OperationLogType.Create, Summary = "仕訳を登録しました", TargetEntityName = "P006Slip", TargetEntityId = 7,
                }));
                Assert.True(entered.Status == BusinessStatus.Success, entered.ErrorCode + " " + entered.ErrorMessage);
                // The entry takes its user and program from the caller, not from the entity.
                BusinessEntityResult<List<BEOperationLog>> found = Call(caller, () => new BCOperationLog().Find(new BEOperationLogCondition { TargetEntityName = "P006Slip" }));
                Assert.True(found.Status == BusinessStatus.Success, found.ErrorCode + " " + found.ErrorMessage);
                BEOperationLog log = Assert.Single(found.Target);
                Assert.Equal("仕訳を登録しました", log.Summary);
                Assert.Equal(AdminId, log.UserId);
                Assert.Equal("P006LOG", log.ProgramId);
            }
            finally
            {
                Call(callerId, () => new BCCommonDataArea().Erase(name));
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    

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
                Assert.True(created.Target.Id > 0);

                BusinessEntityResult<List<BEHolidayRule>> found = Call(callerId, () => new BCHolidayRule().Find(new BEHolidayRuleCondition { HolidayCode = code, HolidayCodeOperator = WhereQueryOperator.Equal }));
                Assert.True(found.Status == BusinessStatus.Success, found.ErrorCode + " " + found.ErrorMessage);
                BEHolidayRule read = Assert.Single(found.Target);
                Assert.Equal("創立記念日", read.Name);

                // Erasing takes the record lock and checks the rule was not changed since it was read.
                BusinessResult erased = Call(callerId, () => new BCHolidayRule().Erase(read));
                Assert.True(erased.Status == BusinessStatus.Success, erased.ErrorCode + " " + erased.ErrorMessage);
                Assert.Empty(Call(callerId, () => new BCHolidayRule().Find(new BEHolidayRuleCondition { HolidayCode = code, HolidayCodeOperator = WhereQueryOperator.Equal })).Target);
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    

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
                Assert.Null(Call(callerId, () => new BCCommonSystemUser().Get(user.UserId, false)).Target);

                // His own record he may change.
                BECommonSystemUser own = Call(callerId, () => new BCCommonSystemUser().Get(AdminId, false)).Target;
                string shortName = own.ShortName;
                own.ShortName = "管理者P6";
                BusinessEntityResult<BECommonSystemUser> modified = Call(callerId, () => new BCCommonSystemUser().Modify(own));
                Assert.True(modified.Status == BusinessStatus.Success, modified.ErrorCode + " " + modified.ErrorMessage + " " + modified.InnerResult?.ErrorMessage);
                BECommonSystemUser changed = Call(callerId, () => new BCCommonSystemUser().Get(AdminId, false)).Target;
                Assert.Equal("管理者P6", changed.ShortName);
                changed.ShortName = shortName;
                Call(callerId, () => new BCCommonSystemUser().Modify(changed));
            }
            finally
            {
                Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    }
}
