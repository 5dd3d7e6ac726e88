/*
 * Exposes output-design operations: creating catalog entries and layouts, and erasing, finding,
 * getting and importing them from catalog files. Each method makes a result and wraps it in a
 * BCCommonOutputDesignMethodContext that writes errors into that same result. It then opens the
 * system session, with a transaction for writes, and sets the targets and MethodCode. Next it runs
 * the constraints it added and, when they pass, hands the real work to the method context. A
 * failed check returns the result early. The attributes supply logging, session handling and
 * exception wrapping, and SetOpLogSummary fills the @ placeholders of the log templates after the
 * work is done.
 */
using System.Collections.Generic;
using System.IO;
using TORMETO.BaseFramework.Configuration;
using TORMETO.CommonUtility.Framework.Application;
using TORMETO.OperationLog;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 出力デザイン情報に対する機能を提供するクラスです。
    /// </summary>
    [OperationLogContext]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [ExceptionContext("出力デザイン情報", "BCODE", ServerLayerType.BusinessComponent)]
    public class BCCommonOutputDesign : BusinessComponentBase
    {
        #region コンポーネントの各種定義

        /// <summary>
        /// スタックトレース操作時に一次メソッドコードを推論するために使用するコード
        /// </summary>
        internal const string Code = "BCODE";

        /// <summary>
        /// 例外情報のための subject と operationLogContext の summary
        /// </summary>
        internal const string Name = "出力デザイン情報";

        /// <summary>
        /// 例外生成時に進捗状態から付与する被修飾子
        /// </summary>
        internal const string ExpErrCode = "900";

        #region メソッドコード

        /// <summary> メソッドコード：出力デザイン作成 </summary>
        private const string MethodCode_Create = "BCODE010";

        /// <summary> メソッドコード：出力デザイン作成(デザイン情報) </summary>
        private const string MethodCode_CreateDesign = "BCODE015";

        /// <summary> メソッドコード：出力デザイン削除 </summary>
        private const string MethodCode_Erase = "BCODE030";

        /// <summary> メソッドコード：出力デザイン検索 </summary>
        private const string MethodCode_Find = "BCODE050";

        /// <summary> メソッドコード：出力デザインカタログ情報取得 </summary>
        private const string MethodCode_Get = "BCODE060";

        /// <summary> メソッドコード：デザイン情報取得 </summary>
        private const string MethodCode_GetDesign = "BCODE065";

        /// <summary> メソッドコード：出力デザイン一括登録 </summary>
        private const string MethodCode_Import = "BCODE300";

        /// <summary> メソッドコード：出力デザイン一括登録(Internal用) </summary>
        private const string MethodCode_Import_Internal = "BCODE310";

        #endregion

        #endregion コンポーネントの各種定義

        #region Methods

        /// <summary>
        /// 指定された出力デザインカタログ情報(BECommonOutputDesignCatalog)を作成します。
        /// </summary>
        /// <param name="beCatalog">作成対象の出力デザインカタログ情報</param>
        /// <returns>作成した出力デザインカタログ情報を含む BusinessEntityResult(BusinessResult を継承<出力デザインカタログ情報>)</returns>
        [WithoutCallerId]
        [OperationLogEntry(OperationLogType.C, "出力デザイン[@DesignName]を作成", SystemArea = true)]
        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_Create + ExpErrCode)]
        public BusinessEntityResult<BECommonOutputDesignCatalog> Create(BECommonOutputDesignCatalog beCatalog)
        {
            // 0. 各情報を用意
            var blResult = new BusinessEntityResult<BECommonOutputDesignCatalog>();
            // The context receives blResult, so any error it records during checks or creation is
            // reported through the value this method returns.
            var methodContext = new BCCommonOutputDesignMethodContext(blResult);
            var ctx = CallContextAccessor.GetBPContext();

            // 1. データベースへ接続する。
            this.OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, BusinessComponentBase.TransactionBehavior.Begin);

            methodContext.Target = beCatalog;
            // MethodCode drives the error codes; together with the MethodException attribute, a
            // failure here carries MethodCode_Create + ExpErrCode, that is "BCODE010" + "900" =
            // "BCODE010900".
            methodContext.MethodCode = MethodCode_Create;

            // 2. チェック
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());

            // A failed check returns the result as it is; nothing is created and no log summary is
            // set.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
                return blResult;

            blResult.Target = methodContext.Create();
            // Fills @DesignName in the operation-log template from the created entity's Name, so
            // Target must be non-null at this point.
            ctx.SetOpLogSummary("@DesignName", blResult.Target.Name);

            return blResult;
        }

        /// <summary>
        /// 指定された出力デザインレイアウト情報(BECommonOutputDesign)を作成します。
        /// </summary>
        /// <param name="beDesign">作成対象の出力デザイン情報</param>
        /// <returns>作成した出力デザイン情報を含む BusinessEntityResult(BusinessResult を継承<出力デザイン情報>)</returns>
        [WithoutCallerId]
        [OperationLogEntry(OperationLogType.C, "出力デザインレイアウト[@DesignName]を作成", SystemArea = true)]
        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_CreateDesign + ExpErrCode)]
        public BusinessEntityResult<BECommonOutputDesign> CreateDesign(BECommonOutputDesign beDesign)
        {
            // 0. 各情報を用意
            var blResult = new BusinessEntityResult<BECommonOutputDesign>();
            var methodContext = new BCCommonOutputDesignMethodContext(blResult);
            var ctx = CallContextAccessor.GetBPContext();

            // 1. データベースへ接続する。
            this.OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, BusinessComponentBase.TransactionBehavior.Begin);

            methodContext.Target = beDesign;
            methodContext.MethodCode = MethodCode_CreateDesign;

            // 2. チェック
            methodContext.Constraints.Add(new ExceptionConstraintNotNull());
            methodContext.Constraints.Add(new ExceptionConstraintSpec());

            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
                return blResult;

            // Same steps as Create, but the layout entity is created and reported under
            // MethodCode_CreateDesign.
            blResult.Target = methodContext.CreateDesign();
            ctx.SetOpLogSummary("@DesignName", blResult.Target.Name);

            return blResult;
        }

        /// <summary>
        /// 指定された名前の出力デザイン情報を削除します。
        /// </summary>
        /// <param name="name">削除対象の出力デザイン名称</param>
        /// <returns>true = 成功、false = 失敗</returns>
        [OperationLogEntry(OperationLogType.D, "出力デザイン[@DesignName][@ProgramId]を削除", SystemArea = true)]
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_Erase + ExpErrCode)]
        public BusinessResult Erase(string name, string programId)
        {
            // 0. 各情報を用意
            var _result = new BusinessResult();
            var methodContext = new BCCommonOutputDesignMethodContext(_result);
            var ctx = CallContextAccessor.GetBPContext();

            // 1. データベースへ接続する。
            this.OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, BusinessComponentBase.TransactionBehavior.Begin);

            // Erase runs no constraint check; name and programId go straight to the method
            // context, null included.
            methodContext.TargetName = name;
            methodContext.TargetProgramId = programId;
            methodContext.MethodCode = MethodCode_Erase;

            methodContext.Erase();
            // Nulls are logged as empty strings, so the log text never carries a null placeholder
            // value.
            ctx.SetOpLogSummary("@DesignName", name == null ? string.Empty : name);
            ctx.SetOpLogSummary("@ProgramId", programId == null ? string.Empty : programId);

            return _result;
        }

        /// <summary>
        /// 指定された情報に一致する出力デザイン情報を検索します。
        /// </summary>
        /// <param name="beCondition">検索条件を含んだ出力デザインカタログ情報</param>
        /// <returns>検索された出力デザインカタログ情報のリストを含む BusinessEntityResult(BusinessResult を継承<出力デザインカタログ情報のリスト>)</returns>
        [MethodException(ExceptionVerbType.Find, Subject = "出力デザインのカタログ情報", ErrCode = MethodCode_Find + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonOutputDesignCatalog>> Find(BECommonOutputDesignCondition beCondition)
        {
            // 0. 各情報を用意
            var blResult = new BusinessEntityResult<List<BECommonOutputDesignCatalog>>();
            // Read-only methods open the session without beginning a transaction.
            var methodContext = new BCCommonOutputDesignMethodContext(blResult);

            // 1. データベースへ接続する。
            this.OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

            methodContext.Condition = beCondition;
            methodContext.MethodCode = MethodCode_Find;

            // 2. チェック
            methodContext.Constraints.Add(new ExceptionConstraintConditionSpec());

            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
                return blResult;

            // Runs only when the condition passed ExceptionConstraintConditionSpec; otherwise
            // Target stays unset.
            blResult.Target = methodContext.Find();

            return blResult;
        }

        /// <summary>
        /// ログオン中のアプリケーションにおける、最上位の出力デザインのカタログ情報を取得します。
        /// </summary>
        /// <param name="name">取得したい出力デザイン名称</param>
        /// <returns>取得した出力デザインカタログ情報を含む BusinessEntityResult(BusinessResult を継承<出力デザインカタログ情報>)</returns>
        [MethodException(ExceptionVerbType.Get, Subject = "出力デザインのカタログ情報", ErrCode = MethodCode_Get + ExpErrCode)]
        public BusinessEntityResult<BECommonOutputDesignCatalog> Get(string name, string programId)
        {
            // 0. 各情報を用意
            var blResult = new BusinessEntityResult<BECommonOutputDesignCatalog>();
            var methodContext = new BCCommonOutputDesignMethodContext(blResult);

            // 1. データベースへ接続する。
            this.OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

            // Both name and program ID are set because the catalog lookup in the existence
            // constraint reads them from this context.
            methodContext.TargetName = name;
            methodContext.TargetProgramId = programId;
            methodContext.MethodCode = MethodCode_Get;

            // 2. チェック
            methodContext.Constraints.Add(new OutputDesignExceptionConstraintNameNotNull());
            methodContext.Constraints.Add(new OutputDesignExceptionConstraintCatalogExist());

            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
                return blResult;

            // No further query is made: the value comes from methodContext.Source after
            // OutputDesignExceptionConstraintCatalogExist has called RetrieveCatalog during the
            // checks.
            blResult.Target = methodContext.Source as BECommonOutputDesignCatalog;

            return blResult;
        }

        /// <summary>
        /// ログオン中のデータ領域における、出力デザイン情報を取得します。
        /// </summary>
        /// <param name="name">取得したい出力デザイン名称</param>
        /// <returns>取得した出力デザイン情報を含む BusinessEntityResult(BusinessResult を継承<出力デザイン情報>)</returns>
        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_GetDesign + ExpErrCode)]
        public virtual BusinessEntityResult<BECommonOutputDesign> GetDesign(string name)
        {
            // 0. 各情報を用意
            var blResult = new BusinessEntityResult<BECommonOutputDesign>();
            var methodContext = new BCCommonOutputDesignMethodContext(blResult);

            // 1. データベースへ接続する。
            this.OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot);

            // Unlike Get, no program ID is set, so the lookup uses the name alone.
            methodContext.TargetName = name;
            methodContext.MethodCode = MethodCode_GetDesign;

            // 2. チェック
            methodContext.Constraints.Add(new OutputDesignExceptionConstraintNameNotNull());
            methodContext.Constraints.Add(new OutputDesignExceptionConstraintDesignExist());

            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
                return blResult;

            // Taken from Source after OutputDesignExceptionConstraintDesignExist has called
            // RetrieveDesign; a failed check returns before this line.
            blResult.Target = methodContext.Source as BECommonOutputDesign;

            return blResult;
        }

        /// <summary>
        /// 指定されたカタログ設定ファイルを読み込んで、システム領域に登録します。
        /// </summary>
        /// <param name="catalogFile">読み込むカタログ設定ファイルの名称</param>
        /// <param name="appAlias">出力デザインを登録するアプリケーションの別名</param>
        /// <returns>true = 成功、false = 失敗</returns>
        [WithoutCallerId]
        [OperationLogEntry(OperationLogType.NotApplicable, "[@AppName]の出力デザインを登録", SystemArea = true)]
        [MethodException(ExceptionVerbType.Execute, Subject = "出力デザインの登録", ErrCode = MethodCode_Import + ExpErrCode)]
        public BusinessResult Import(string catalogFile, string appAlias)
        {
            // 0. 各情報を用意
            var blResult = new BusinessResult();
            var methodContext = new BCCommonOutputDesignMethodContext(blResult);
            var ctx = CallContextAccessor.GetBPContext();

            // The inputs are set before the checks because
            // OutputDesignExceptionConstraintCatalogFile reads CatalogFile from this context.
            methodContext.CatalogFile = catalogFile;
            methodContext.AppAlias = appAlias;
            methodContext.MethodCode = MethodCode_Import;

            // 1. チェック
            methodContext.Constraints.Add(new OutputDesignExceptionConstraintCatalogFile());

            // PCA様式ファイルチェック
            methodContext.Constraints.Add(new ExceptionConstraintPublicSystemInfo());

            // The checks run before the session is opened, so a missing directory or catalog file
            // fails without touching the database.
            if (methodContext.CheckConstraints().Status == BusinessStatus.Error)
                return blResult;

            // 2. データベースへ接続する。
            this.OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, BusinessComponentBase.TransactionBehavior.Begin);

            // カタログファイル、レイアウトファイルをインポートして、登録する。
            methodContext.ImportCatalogs();
            // @AppName is taken from methodContext.PublicSystemInfo, which
            // ExceptionConstraintPublicSystemInfo checks above.
            ctx.SetOpLogSummary("@AppName", methodContext.PublicSystemInfo.AppName);

            return blResult;
        }

        /// <summary>
        /// 指定されたカタログ設定ファイルを読み込んで、システム領域に登録します。
        /// </summary>
        /// <param name="catalogFile">読み込むカタログ設定ファイルの名称</param>
        /// <param name="appAlias">出力デザインを登録するアプリケーションの別名</param>
        /// <returns>true = 成功、false = 失敗</returns>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "出力デザインの登録", ErrCode = MethodCode_Import_Internal + ExpErrCode)]
        internal BusinessResult Import_Internal(string catalogFile, string appAlias)
        {
            // 0. 各情報を用意
            var blResult = new BusinessResult();
            // Internal variant with no constraints and no operation-log entry; the catalog file is
            // not checked before ImportCatalogs runs.
            var methodContext = new BCCommonOutputDesignMethodContext(blResult);

            methodContext.CatalogFile = catalogFile;
            methodContext.AppAlias = appAlias;
            methodContext.MethodCode = MethodCode_Import_Internal;

            // 1. データベースへ接続する。
            this.OpenSystemSession(BusinessComponentBase.SessionBehavior.OpenIfNot, BusinessComponentBase.TransactionBehavior.Begin);

            // カタログファイル、レイアウトファイルをインポートして、登録する。
            methodContext.ImportCatalogs();

            return blResult;
        }

        #endregion Methods
    }
}
