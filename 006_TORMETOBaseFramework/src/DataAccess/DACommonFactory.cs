namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// PCA基本テーブルを取り扱う汎用クラスを管理する DACommonFactory クラスの実装を行います。
    /// </summary>
    internal class DACommonFactory : DAFactoryBase
    {
        /// <summary>
        /// DACommonFactory のシングルトンです。
        /// </summary>
        private static DACommonFactory s_Singleton = new DACommonFactory();

        /// <summary>
        /// DACommonFactory のシングルトンを取得します。
        /// </summary>
        public static DACommonFactory Instance
        {
            // Built once by the static field initializer, so no lock is needed. There is no
            // ResetInstance here, unlike DADatabaseManagerFactory.
            get { return s_Singleton; }
        }


        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        public DACommonFactory()
        {
        }

        /// <summary>
        /// 適切な DAExclusiveProcess インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDAExclusiveProcess インスタンス。</returns>
        public virtual DAExclusiveProcess CreateDAExclusiveProcess()
        {
            // Each Create method asks the base factory for the type registered under the abstract
            // type. It then casts the result back to that abstract type.
            return (DAExclusiveProcess)CreateInstance(typeof(DAExclusiveProcess));
        }

        /// <summary>
        /// 適切な DAOperationLog インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDAOperationLog インスタンス。</returns>
        public virtual DAOperationLog CreateDAOperationLog()
        {
            // The cast succeeds only if CreateInstance returns the type that was asked for or a
            // subclass of it.
            return (DAOperationLog)CreateInstance(typeof(DAOperationLog));
        }

        /// <summary>
        /// 適切な DASyncProcess インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDASyncProcess インスタンス。</returns>
        public virtual DASyncProcess CreateDASyncProcess()
        {
            // This is virtual like its siblings, so a derived factory can return another subclass
            // without going through the type mapping.
            return (DASyncProcess)CreateInstance(typeof(DASyncProcess));
        }

        /// <summary>
        /// 適切な DACache インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACache インスタンス。</returns>
        public virtual DACache CreateDACache()
        {
            // A new object is requested on every call. The factory itself does not cache it here.
            return (DACache)CreateInstance(typeof(DACache));
        }

        /// <summary>
        /// 適切な DAExclusiveRecord インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDAExclusiveRecord インスタンス。</returns>
        public virtual DAExclusiveRecord CreateDAExclusiveRecord()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DAExclusiveRecord)CreateInstance(typeof(DAExclusiveRecord));
        }

        /// <summary>
        /// 適切な DACommonAreaUser インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonAreaUser インスタンス。</returns>
        public virtual DACommonAreaUser CreateDACommonAreaUser()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonAreaUser)CreateInstance(typeof(DACommonAreaUser));
        }

        /// <summary>
        /// 適切な DACommonDataArea インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonDataArea インスタンス。</returns>
        public virtual DACommonDataArea CreateDACommonDataArea()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonDataArea)CreateInstance(typeof(DACommonDataArea));
        }

        /// <summary>
        /// 適切な DACommonSession インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonSession インスタンス。</returns>
        public virtual DACommonSession CreateDACommonSession()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonSession)CreateInstance(typeof(DACommonSession));
        }

        /// <summary>
        /// 適切な DACommonSystem インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonSystem インスタンス。</returns>
        public virtual DACommonSystem CreateDACommonSystem()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonSystem)CreateInstance(typeof(DACommonSystem));
        }

        /// <summary>
        /// 適切な DACommonSystemUser インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonSystemUser インスタンス。</returns>
        public virtual DACommonSystemUser CreateDACommonSystemUser()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonSystemUser)CreateInstance(typeof(DACommonSystemUser));
        }

        /// <summary>
        /// 適切な DACommonSystemUserMailAccount インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonSystemUserMailAccount インスタンス。</returns>
        public virtual DACommonSystemUserMailAccount CreateDACommonSystemUserMailAccount()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonSystemUserMailAccount)CreateInstance(typeof(DACommonSystemUserMailAccount));
        }

        /// <summary>
        /// 適切な DACommonSystemUserMailNotice インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonSystemUserMailNotice インスタンス。</returns>
        public virtual DACommonSystemUserMailNotice CreateDACommonSystemUserMailNotice()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonSystemUserMailNotice)CreateInstance(typeof(DACommonSystemUserMailNotice));
        }

        /// <summary>
        /// 適切な DACommonOutputDesign インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonOutputDesign インスタンス。</returns>
        public virtual DACommonOutputDesign CreateDACommonOutputDesign()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonOutputDesign)CreateInstance(typeof(DACommonOutputDesign));
        }

        /// <summary>
        /// 適切な DACommonProgramLevel インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonProgramLevel インスタンス。</returns>
        public virtual DACommonProgramLevel CreateDACommonProgramLevel()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonProgramLevel)CreateInstance(typeof(DACommonProgramLevel));
        }

        /// <summary>
        /// 適切な DACommonUserProfile インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonUserProfile インスタンス。</returns>
        public virtual DACommonUserProfile CreateDACommonUserProfile()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonUserProfile)CreateInstance(typeof(DACommonUserProfile));
        }

        /// <summary>
        /// 適切な DACommonClientEnvironment インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonClientEnvironment インスタンス。</returns>
        public virtual DACommonClientEnvironment CreateDACommonClientEnvironment()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonClientEnvironment)CreateInstance(typeof(DACommonClientEnvironment));
        }

        /// <summary>
        /// 適切な DACommonDataFixHistory インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonDataFixHistory インスタンス。</returns>
        public virtual DACommonDataFixHistory CreateDACommonDataFixHistory()
        {
            // This is the same pattern as its siblings. The explicit this. qualifier does not
            // change behaviour.
            return (DACommonDataFixHistory)this.CreateInstance(typeof(DACommonDataFixHistory));
        }

        /// <summary>
        /// 適切な DAHolidayCalendar インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDAHolidayCalendar インスタンス。</returns>
        public virtual DAHolidayCalendar CreateDAHolidayCalendar()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DAHolidayCalendar)CreateInstance(typeof(DAHolidayCalendar));
        }

        /// <summary>
        /// 適切な DAHolidayCalendarMember インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDAHolidayCalendarMember インスタンス。</returns>
        public virtual DAHolidayCalendarMember CreateDAHolidayCalendarMember()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DAHolidayCalendarMember)CreateInstance(typeof(DAHolidayCalendarMember));
        }

        /// <summary>
        /// 適切な DAHolidayRule インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDAHolidayRule インスタンス。</returns>
        public virtual DAHolidayRule CreateDAHolidayRule()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DAHolidayRule)CreateInstance(typeof(DAHolidayRule));
        }

        /// <summary>
        /// 適切な DACommonCustomerContract インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonCustomerContract インスタンス。</returns>
        public virtual DACommonCustomerContract CreateDACommonCustomerContract()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonCustomerContract)CreateInstance(typeof(DACommonCustomerContract));
        }

        /// <summary>
        /// 適切な DACommonDataAreaUserCache インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonDataAreaUserCache インスタンス。</returns>
        public virtual DACommonDataAreaUserCache CreateDACommonDataAreaUserCache()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonDataAreaUserCache)CreateInstance(typeof(DACommonDataAreaUserCache));
        }

        /// <summary>
        /// 適切な DACommonUpdateDistribution インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonUpdateDistribution インスタンス。</returns>
        public virtual DACommonUpdateDistribution CreateDACommonUpdateDistribution()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonUpdateDistribution)CreateInstance(typeof(DACommonUpdateDistribution));
        }

        /// <summary>
        /// 適切な DACommonSystemUserPublicKey インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonSystemUserPublicKey インスタンス。</returns>
        public virtual DACommonSystemUserPublicKey CreateDACommonSystemUserPublicKey()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonSystemUserPublicKey)CreateInstance(typeof(DACommonSystemUserPublicKey));
        }

        /// <summary>
        /// 適切な DACommonSystemUserBackupCode インスタンスを生成します。
        /// </summary>
        /// <returns>生成されたDACommonSystemUserBackupCode インスタンス。</returns>
        public virtual DACommonSystemUserBackupCode CreateDACommonSystemUserBackupCode()
        {
            // Returned with the same cast pattern as the other Create methods.
            return (DACommonSystemUserBackupCode)CreateInstance(typeof(DACommonSystemUserBackupCode));
        }
    }
}
