/*
 * Business component for update-program distribution records, exposing create, erase, find and
 * deploy. Each public method follows the same sequence: build a result, wrap it in a
 * BCCommonUpdateDistributionMethodContext so constraint errors land in that result, and open a new
 * system session. It then sets the method code and input, adds constraints, returns early if
 * CheckConstraints reports Error, and finally runs the method context's operation. Create and
 * Erase also begin a transaction, synchronize on the name UpdateDistribution, and fill the
 * @AppName, @Version and @Revision placeholders of their operation-log templates.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 更新プログラム配布情報です。
    /// </summary>
    /// <remarks>
    /// 更新プログラム配布情報の操作を行うビジネスコンポーネントです。
    /// </remarks>
    [ExceptionContext("更新プログラム配布情報", "BCUPD", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public class BCCommonUpdateDistribution : BusinessComponentBase, IBCCommonUpdateDistribution, IBCCommonUpdateDistributionInternal
    {
        internal const string Code = "BCUPD";
        internal const string Name = "更新プログラム配布情報";
        /// <summary>
        /// Suffix for unexpected-exception codes, appended to each method code in the attributes.
        /// For example, BCUPD010 plus 900 gives BCUPD010900.
        /// </summary>
        internal const string ExpErrCode = "900";
        #region メソッドコード

        #region internal
        //<メソッドコード一覧>
        private const string MethodCode_Create = "BCUPD010";
        private const string MethodCode_Erase = "BCUPD030";
        private const string MethodCode_Find = "BCUPD050";
        private const string MethodCode_Deploy = "BCUPD300";
        #endregion internal
        #endregion メソッドコード

        #region public

        #region 登録削除検索
        [MethodExceptionAttribute(ExceptionVerbType.Create, ErrCode = "BCUPD010" + ExpErrCode)]
        [OperationLogEntryAttribute(OperationLogType.Create, "[@AppName Ver@Version Rev@Revision] の更新プログラム配布情報を作成", SystemArea = true)]
        public BusinessEntityResult<BECommonUpdateDistribution> Create(BECommonUpdateDistribution beUpdateDistribution)
        {
            BusinessEntityResult<BECommonUpdateDistribution> result = new BusinessEntityResult<BECommonUpdateDistribution>();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonUpdateDistributionMethodContext methodContext = CreateMethodContext(result);
            // Create and Erase begin a transaction here, while Find and Deploy open their session
            // without passing a transaction behavior.
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);
            // The synchronization name equals the method context's LockName, UpdateDistribution.
            // Erase uses the same name.
            SyncronizeProcess("UpdateDistribution");
            methodContext.MethodCode = MethodCode_Create;
            methodContext.Target = beUpdateDistribution;
            // Constraints are added in this order: non-null input, entity spec, logged-on caller,
            // then the cloud package rule obtained through the overridable factory method below.
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            methodContext.Constraints.Add(CreateExceptionConstraintNotSetPackageOnCloud());
            // 制約
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                // On Error the result already carries the constraint error, because the method
                // context was created on this result.
                return result;
            }
            // 処理
            try
            {
                // result.Target receives the same entity instance that was passed in, after the
                // method context has corrected its module name and set its package info.
                result.Target = methodContext.Create();
            }
            catch (DuplicateKeyConstraintException ex)
            {
                // Duplicate keys on the distribution constraint and on the package constraint
                // become unique-constraint errors 001 and 002 on the result. Any other constraint
                // name propagates.
                if (ex.Constraint == "PK_Common_App_UpdateDistribution")
                {
                    methodContext.SetConstraintError(new ConstraintUnique("001", "要求された更新プログラム配布情報は既に登録されています。"));
                    return result;
                }
                else if (ex.Constraint == "PK_Common_App_UpdateDistributionPackage")
                {
                    methodContext.SetConstraintError(new ConstraintUnique("002", "要求された更新プログラム配布パッケージ情報は既に登録されています。"));
                    return result;
                }
                else
                {
                    // A bare throw rethrows the original exception and keeps its stack trace.
                    throw;
                }
            }
            // オペレーションログ
            context.SetOpLogSummary("@AppName", result.Target.AppName);
            // @Version and @Revision are filled from PublicVersion and PublicRevision of the
            // stored entity.
            context.SetOpLogSummary("@Version", result.Target.PublicVersion);
            context.SetOpLogSummary("@Revision", result.Target.PublicRevision);

            // 終了処理
            return result;
        }
        #endregion

        [MethodExceptionAttribute(ExceptionVerbType.Erase, ErrCode = "BCUPD030" + ExpErrCode)]
        [OperationLogEntryAttribute(OperationLogType.Erase, "[@AppName Ver@Version Rev@Revision] の更新プログラム配布情報を削除", SystemArea = true)]
        public BusinessResult Erase(BECommonUpdateDistribution beUpdateDistribution)
        {
            BusinessResult result = new BusinessResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonUpdateDistributionMethodContext methodContext = CreateMethodContext(result);
            OpenSystemSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);
            SyncronizeProcess("UpdateDistribution");
            methodContext.MethodCode = MethodCode_Erase;
            methodContext.Target = beUpdateDistribution;
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());
            methodContext.Constraints.Add(new ExceptionConstraintLoggedOn());
            // 制約
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                // The constraints here match Create's, minus the cloud package rule.
                return result;
            }
            // 処理
            methodContext.Erase();

            // オペレーションログ
            context.SetOpLogSummary("@AppName", beUpdateDistribution.AppName);
            // The erase call returns no entity, so the log summary is taken from the input entity.
            context.SetOpLogSummary("@Version", beUpdateDistribution.PublicVersion);
            context.SetOpLogSummary("@Revision", beUpdateDistribution.PublicRevision);
            // 終了処理
            return result;
        }

        /// <summary>
        /// 更新プログラム配布情報を検索するメソッドです。
        /// </summary>
        /// <param name="beCondition">検索条件ビジネスエンティティ</param>
        /// <returns>更新プログラム配布情報のビジネスエンティティ配列</returns>
        [WithoutCallerIdAttribute]
        [MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = "BCUPD050" + ExpErrCode)]
        public BusinessEntityResult<List<BECommonUpdateDistribution>> Find(BECommonUpdateDistributionCondition beCondition)
        {
            // Find takes no process lock, and ExceptionConstraintConditionSpec is its one
            // constraint.
            BusinessEntityResult<List<BECommonUpdateDistribution>> result = new BusinessEntityResult<List<BECommonUpdateDistribution>>();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonUpdateDistributionMethodContext methodContext = CreateMethodContext(result);
            OpenSystemSession(SessionBehavior.AlwaysNewOpen);
            methodContext.MethodCode = MethodCode_Find;
            methodContext.Condition = beCondition;
            methodContext.Constraints.Add(new ExceptionConstraintConditionSpec());
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            // 処理
            result.Target = methodContext.Find();
            // 終了処理
            return result;
        }

        /// <summary>
        /// 更新プログラム配布情報を展開するメソッド
        /// </summary>
        /// <param name="beUpdateDistribution">展開する更新プログラム配布情報ビジネスエンティティ</param>
        /// <returns>展開したパッケージファイルのパスを格納したビジネス結果。</returns>
        [WithoutCallerIdAttribute]
        [MethodExceptionAttribute(ExceptionVerbType.Execute, Subject = "更新プログラムのパッケージ展開", ErrCode = "BCUPD300" + ExpErrCode)]
        public BusinessStringResult Deploy(BECommonUpdateDistribution beUpdateDistribution)
        {
            // The result value is the extracted package path, or an empty string when the method
            // context hits a work-folder or validation failure. In those cases the error code and
            // message are also set on this same result.
            BusinessStringResult result = new BusinessStringResult();
            BPContext context = CallContextAccessor.GetBPContext();
            BCCommonUpdateDistributionMethodContext methodContext = CreateMethodContext(result);
            OpenSystemSession(SessionBehavior.AlwaysNewOpen);
            methodContext.MethodCode = MethodCode_Deploy;
            methodContext.Target = beUpdateDistribution;
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());
            // Deploy requires a registered package; this constraint throws when IsPackageRegisted
            // is false.
            methodContext.Constraints.Add(new UpdateDistributionExceptionConstraintPackageRegisted());
            // 制約
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result; //処理終了
            }
            // 処理
            result.BusinessValue = methodContext.Deploy();
            // 終了処理
            return result;
        }

        /// <summary>
        /// 更新プログラム配布情報のBCMethodContextクラスの拡張メソッドに返します。
        /// </summary>
        /// <param name="result">結果格納先のBusinessResultオブジェクト</param>
        /// <returns>更新プログラム配布情報のBCMethodContextクラスの拡張インスタンス</returns>
        internal virtual BCCommonUpdateDistributionMethodContext CreateMethodContext(BusinessResult result)
        {
            // Internal virtual, so a derived class can substitute the method context or, through
            // the factory below, the cloud constraint with a fixed IsSaaS.
            return new BCCommonUpdateDistributionMethodContext(result);
        }

        /// <summary>
        /// 更新プログラム配布情報制約の「クラウド時にはパッケージ設定不可」の拡張メソッドに返します。
        /// </summary>
        /// <returns>更新プログラム配布情報制約の「クラウド時にはパッケージ設定不可」の拡張インスタンス</returns>
        internal virtual UpdateDistributionExceptionConstraintNotSetPackageOnCloud CreateExceptionConstraintNotSetPackageOnCloud()
        {
            return new UpdateDistributionExceptionConstraintNotSetPackageOnCloud();
        }
        #endregion public

    }
}
