namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// BPFramework 共通の BP コンポーネントのファクトリクラスです。
    /// </summary>
    public class BCCommonFactory : DAFactoryBase
    {
        /// <summary>
        /// <see cref="BCCommonFactory" /> クラスの新しいインスタンスを初期化します。
        /// </summary>
        private BCCommonFactory() { }

        /// <summary>
        /// Created once when the type is initialised. All callers share this instance, and the
        /// private constructor blocks any other.
        /// </summary>
        private static BCCommonFactory s_Singleton = new BCCommonFactory();

        /// <summary>
        /// Single shared access point. Contexts call this directly wherever no component was
        /// injected.
        /// </summary>
        public static BCCommonFactory Instance
        {
            get
            {
                return s_Singleton;
            }
        }

        /// <summary>
        /// IBCSyncProcess オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCSyncProcess オブジェクト。</returns>
        public virtual IBCSyncProcess CreateBCSyncProcess()
        {
            // Every Create method builds a new object through CreateInstance on DAFactoryBase,
            // mapping an interface to its implementing class.
            return CreateInstance<IBCSyncProcess, BCSyncProcess>();
        }

        /// <summary>
        /// IBCSyncProcessInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCSyncProcessInternal オブジェクト。</returns>
        internal virtual IBCSyncProcessInternal CreateBCSyncProcessInternal()
        {
            // The public and internal interfaces are produced from the same concrete class, so the
            // two creators differ only in which contract the caller sees.
            return CreateInstance<IBCSyncProcessInternal, BCSyncProcess>();
        }

        /// <summary>
        /// IBCDatabaseManager オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCDatabaseManager オブジェクト。</returns>
        public virtual IBCDatabaseManager CreateBCDatabaseManager()
        {
            // Database manager, public contract. Its internal partner below uses the same class.
            return CreateInstance<IBCDatabaseManager, BCDatabaseManager>();
        }

        /// <summary>
        /// IBCDatabaseManagerInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCDatabaseManagerInternal オブジェクト。</returns>
        internal virtual IBCDatabaseManagerInternal CreateBCDatabaseManagerInternal()
        {
            // Internal creators are visible only inside this assembly and keep framework-only
            // members away from application code.
            return CreateInstance<IBCDatabaseManagerInternal, BCDatabaseManager>();
        }

        /// <summary>
        /// IBCCommonSystem オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystem オブジェクト。</returns>
        public virtual IBCCommonSystem CreateBCCommonSystem()
        {
            // Common system component, public contract.
            return CreateInstance<IBCCommonSystem, BCCommonSystem>();
        }

        /// <summary>
        /// IBCCommonSystemInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystemInternal オブジェクト。</returns>
        internal virtual IBCCommonSystemInternal CreateBCCommonSystemInternal()
        {
            // Same implementing class as CreateBCCommonSystem, exposed through the internal
            // interface.
            return CreateInstance<IBCCommonSystemInternal, BCCommonSystem>();
        }

        /// <summary>
        /// IBCCommonSession オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSession オブジェクト。</returns>
        public virtual IBCCommonSession CreateBCCommonSession()
        {
            // Session component, public contract.
            return CreateInstance<IBCCommonSession, BCCommonSession>();
        }

        /// <summary>
        /// IBCCommonSessionInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSessionInternal オブジェクト。</returns>
        internal virtual IBCCommonSessionInternal CreateBCCommonSessionInternal()
        {
            // Internal session contract, backed by the same session class.
            return CreateInstance<IBCCommonSessionInternal, BCCommonSession>();
        }

        /// <summary>
        /// IBCCommonOperationStatus オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonOperationStatus オブジェクト。</returns>
        public virtual IBCCommonOperationStatus CreateBCCommonOperationStatus()
        {
            // Operation status has only a public creator here; no internal interface is exposed
            // for it.
            return CreateInstance<IBCCommonOperationStatus, BCCommonOperationStatus>();
        }

        /// <summary>
        /// IBCCommonSystemUser オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystemUser オブジェクト。</returns>
        public virtual IBCCommonSystemUser CreateBCCommonSystemUser()
        {
            // System user component, public contract.
            return CreateInstance<IBCCommonSystemUser, BCCommonSystemUser>();
        }

        /// <summary>
        /// IBCCommonSystemUserInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystemUserInternal オブジェクト。</returns>
        internal virtual IBCCommonSystemUserInternal CreateBCCommonSystemUserInternal()
        {
            // Internal system user contract, backed by the same class as the public one.
            return CreateInstance<IBCCommonSystemUserInternal, BCCommonSystemUser>();
        }

        /// <summary>
        /// IBCCommonSystemUserMailAccount オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystemUserMailAccount オブジェクト。</returns>
        public virtual IBCCommonSystemUserMailAccount CreateBCCommonSystemUserMailAccount()
        {
            // Mail account component for system users, public contract.
            return CreateInstance<IBCCommonSystemUserMailAccount, BCCommonSystemUserMailAccount>();
        }

        /// <summary>
        /// IBCCommonSystemUserMailAccountInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystemUserMailAccountInternal オブジェクト。</returns>
        internal virtual IBCCommonSystemUserMailAccountInternal CreateBCCommonSystemUserMailAccountInternal()
        {
            // Internal mail account contract, backed by the same class.
            return CreateInstance<IBCCommonSystemUserMailAccountInternal, BCCommonSystemUserMailAccount>();
        }

        /// <summary>
        /// IBCCommonSystemUserMailNotice オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystemUserMailNotice オブジェクト。</returns>
        public virtual IBCCommonSystemUserMailNotice CreateBCCommonSystemUserMailNotice()
        {
            // Mail notice component for system users, public contract.
            return CreateInstance<IBCCommonSystemUserMailNotice, BCCommonSystemUserMailNotice>();
        }

        /// <summary>
        /// IBCCommonSystemUserMailNoticeInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystemUserMailNoticeInternal オブジェクト。</returns>
        internal virtual IBCCommonSystemUserMailNoticeInternal CreateBCCommonSystemUserMailNoticeInternal()
        {
            // Internal mail notice contract, backed by the same class.
            return CreateInstance<IBCCommonSystemUserMailNoticeInternal, BCCommonSystemUserMailNotice>();
        }

        /// <summary>
        /// IBCCommonSystemUserPublicKey オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystemUserPublicKey オブジェクト。</returns>
        public virtual IBCCommonSystemUserPublicKey CreateBCCommonSystemUserPublicKey()
        {
            // Public key component for system users, public contract.
            return CreateInstance<IBCCommonSystemUserPublicKey, BCCommonSystemUserPublicKey>();
        }

        /// <summary>
        /// IBCCommonSystemUserPublicKeyInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonSystemUserPublicKeyInternal オブジェクト。</returns>
        internal virtual IBCCommonSystemUserPublicKeyInternal CreateBCCommonSystemUserPublicKeyInternal()
        {
            // Internal public key contract, backed by the same class.
            return CreateInstance<IBCCommonSystemUserPublicKeyInternal, BCCommonSystemUserPublicKey>();
        }

        /// <summary>
        /// IBCCommonAreaUser オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonAreaUser オブジェクト。</returns>
        public virtual IBCCommonAreaUser CreateBCCommonAreaUser()
        {
            // Area user component, public contract.
            return CreateInstance<IBCCommonAreaUser, BCCommonAreaUser>();
        }

        /// <summary>
        /// IBCCommonAreaUserInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonAreaUserInternal オブジェクト。</returns>
        internal virtual IBCCommonAreaUserInternal CreateBCCommonAreaUserInternal()
        {
            // Internal area user contract, backed by the same class.
            return CreateInstance<IBCCommonAreaUserInternal, BCCommonAreaUser>();
        }

        /// <summary>
        /// IBCCommonDataArea オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonDataArea オブジェクト。</returns>
        public virtual IBCCommonDataArea CreateBCCommonDataArea()
        {
            // Data area component, public contract.
            return CreateInstance<IBCCommonDataArea, BCCommonDataArea>();
        }

        /// <summary>
        /// IBCCommonDataAreaInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonDataAreaInternal オブジェクト。</returns>
        internal virtual IBCCommonDataAreaInternal CreateBCCommonDataAreaInternal()
        {
            // Internal data area contract, backed by the same class.
            return CreateInstance<IBCCommonDataAreaInternal, BCCommonDataArea>();
        }

        /// <summary>
        /// IBCExclusiveProcess オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCExclusiveProcess オブジェクト。</returns>
        public virtual IBCExclusiveProcess CreateBCExclusiveProcess()
        {
            // Exclusive process component, public contract.
            return CreateInstance<IBCExclusiveProcess, BCExclusiveProcess>();
        }

        /// <summary>
        /// IBCExclusiveProcessInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCExclusiveProcessInternal オブジェクト。</returns>
        internal virtual IBCExclusiveProcessInternal CreateBCExclusiveProcessInternal()
        {
            // Internal exclusive process contract, backed by the same class.
            return CreateInstance<IBCExclusiveProcessInternal, BCExclusiveProcess>();
        }

        /// <summary>
        /// IBCExclusiveRecord オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCExclusiveRecord オブジェクト。</returns>
        public virtual IBCExclusiveRecord CreateBCExclusiveRecord()
        {
            // The lock and unlock paths in every method context obtain their exclusive-record
            // component here unless one was injected. Overriding this method changes the component
            // used by all of them.
            return CreateInstance<IBCExclusiveRecord, BCExclusiveRecord>();
        }

        /// <summary>
        /// IBCExclusiveRecordInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCExclusiveRecordInternal オブジェクト。</returns>
        internal virtual IBCExclusiveRecordInternal CreateBCExclusiveRecordInternal()
        {
            // Internal exclusive-record contract, backed by the same class as the public one.
            return CreateInstance<IBCExclusiveRecordInternal, BCExclusiveRecord>();
        }

        /// <summary>
        /// IBCBackup オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCBackup オブジェクト。</returns>
        public virtual IBCBackup CreateBCBackup()
        {
            // Backup component, public contract.
            return CreateInstance<IBCBackup, BCBackup>();
        }

        /// <summary>
        /// IBCBackupInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCBackupInternal オブジェクト。</returns>
        internal virtual IBCBackupInternal CreateBCBackupInternal()
        {
            // Internal backup contract, backed by the same class.
            return CreateInstance<IBCBackupInternal, BCBackup>();
        }

        /// <summary>
        /// IBCRecovery オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCRecovery オブジェクト。</returns>
        public virtual IBCRecovery CreateBCRecovery()
        {
            // Recovery component, public contract.
            return CreateInstance<IBCRecovery, BCRecovery>();
        }

        /// <summary>
        /// IBCRecoveryInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCRecoveryInternal オブジェクト。</returns>
        internal virtual IBCRecoveryInternal CreateBCRecoveryInternal()
        {
            // Internal recovery contract, backed by the same class.
            return CreateInstance<IBCRecoveryInternal, BCRecovery>();
        }

        /// <summary>
        /// IBCOperationLog オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCOperationLog オブジェクト。</returns>
        public virtual IBCOperationLog CreateBCOperationLog()
        {
            // Operation log component, public contract.
            return CreateInstance<IBCOperationLog, BCOperationLog>();
        }

        /// <summary>
        /// IBCOperationLogInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCOperationLogInternal オブジェクト。</returns>
        internal virtual IBCOperationLogInternal CreateBCOperationLogInternal()
        {
            // Internal operation log contract, backed by the same class.
            return CreateInstance<IBCOperationLogInternal, BCOperationLog>();
        }

        /// <summary>
        /// IBCCommonProgramLevel オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonProgramLevel オブジェクト。</returns>
        public virtual IBCCommonProgramLevel CreateBCCommonProgramLevel()
        {
            // Program level component, public contract.
            return CreateInstance<IBCCommonProgramLevel, BCCommonProgramLevel>();
        }

        /// <summary>
        /// IBCCommonProgramLevelInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonProgramLevelInternal オブジェクト。</returns>
        internal virtual IBCCommonProgramLevelInternal CreateBCCommonProgramLevelInternal()
        {
            // Internal program level contract, backed by the same class.
            return CreateInstance<IBCCommonProgramLevelInternal, BCCommonProgramLevel>();
        }

        /// <summary>
        /// IBCCommonDataFixHistory オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonDataFixHistory オブジェクト。</returns>
        public virtual IBCCommonDataFixHistory CreateBCCommonDataFixHistory()
        {
            // Data fix history component, public contract.
            return CreateInstance<IBCCommonDataFixHistory, BCCommonDataFixHistory>();
        }

        /// <summary>
        /// IBCCommonDataFixHistoryInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonDataFixHistoryInternal オブジェクト。</returns>
        internal virtual IBCCommonDataFixHistoryInternal CreateBCCommonDataFixHistoryInternal()
        {
            // Internal data fix history contract, backed by the same class.
            return CreateInstance<IBCCommonDataFixHistoryInternal, BCCommonDataFixHistory>();
        }

        /// <summary>
        /// IBCHolidayCalendar オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCHolidayCalendar オブジェクト。</returns>
        public virtual IBCHolidayCalendar CreateBCHolidayCalendar()
        {
            // Holiday calendar component, public contract.
            return CreateInstance<IBCHolidayCalendar, BCHolidayCalendar>();
        }

        /// <summary>
        /// IBCHolidayCalendarInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCHolidayCalendarInternal オブジェクト。</returns>
        internal virtual IBCHolidayCalendarInternal CreateBCHolidayCalendarInternal()
        {
            // Internal holiday calendar contract, backed by the same class.
            return CreateInstance<IBCHolidayCalendarInternal, BCHolidayCalendar>();
        }

        /// <summary>
        /// IBCCommonDataAreaUserCache オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonDataAreaUserCache オブジェクト。</returns>
        public virtual IBCCommonDataAreaUserCache CreateBCCommonDataAreaUserCache()
        {
            // Per-user cache of data areas, public contract.
            return CreateInstance<IBCCommonDataAreaUserCache, BCCommonDataAreaUserCache>();
        }

        /// <summary>
        /// IBCCommonDataAreaUserCacheInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonDataAreaUserCacheInternal オブジェクト。</returns>
        internal virtual IBCCommonDataAreaUserCacheInternal CreateBCCommonDataAreaUserCacheInternal()
        {
            // Internal cache contract, backed by the same class.
            return CreateInstance<IBCCommonDataAreaUserCacheInternal, BCCommonDataAreaUserCache>();
        }

        /// <summary>
        /// IBCCommonUpdateDistribution オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonUpdateDistribution オブジェクト。</returns>
        public virtual IBCCommonUpdateDistribution CreateBCCommonUpdateDistribution()
        {
            // Update distribution component, public contract.
            return CreateInstance<IBCCommonUpdateDistribution, BCCommonUpdateDistribution>();
        }

        /// <summary>
        /// IBCCommonUpdateDistributionInternal オブジェクトを生成して返します。
        /// </summary>
        /// <returns>生成した IBCCommonUpdateDistributionInternal オブジェクト。</returns>
        public virtual IBCCommonUpdateDistributionInternal CreateBCCommonUpdateDistributionInternal()
        {
            // Unlike the other Internal creators, this one is declared public, so code outside the
            // assembly can also reach it.
            return CreateInstance<IBCCommonUpdateDistributionInternal, BCCommonUpdateDistribution>();
        }

        /// <summary>
        /// Backup code component for system users; only a public creator is provided here.
        /// </summary>
        public virtual IBCCommonSystemUserBackupCode CreateBCCommonSystemUserBackupCode()
        {
            return CreateInstance<IBCCommonSystemUserBackupCode, BCCommonSystemUserBackupCode>();
        }
    }
}
