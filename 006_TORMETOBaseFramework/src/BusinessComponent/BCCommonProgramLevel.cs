/*
 * Business component for program levels and their permissions: modify, find, get with an optional
 * lock, permission lookups and schema info, plus internal copy, import and clear. Each public
 * method follows one pattern: create a result, bind a method context to it, open a data or system
 * session, set the context's inputs and MethodCode, register constraints, and return the result
 * early when CheckConstraints reports Error. Otherwise it runs the context operation and stores
 * its output in the result. Method codes are Code plus a three-digit suffix, and each
 * MethodException error code appends ExpErrCode, so Modify maps to "BCPRL020900". None of the
 * internal methods register any constraints.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 処理レベル情報クラスです。
    /// </summary>
    [ExceptionContext(Name, Code, ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    //処理レベル情報を扱うビジネスコンポーネントです。
    public class BCCommonProgramLevel : BusinessComponentBase, IBCCommonProgramLevel, IBCCommonProgramLevelInternal
    {
        #region 名称コード
        /// <summary>
        /// ビジネスコンポーネントのコードを示します。
        /// </summary>
        internal const string Code = "BCPRL";

        /// <summary>
        /// ビジネスコンポーネントの名称を示します。
        /// </summary>
        internal const string Name = "処理レベル情報";

        /// <summary>
        /// 例外対象を示すエラーコードを示します。
        /// </summary>
        internal const string ExpErrCode = "900";

        /// <summary>
        /// Modify メソッドのコードを示します。
        /// </summary>
        private const string MethodCode_Modify = Code + "020";

        /// <summary>
        /// Find メソッドのコードを示します。
        /// </summary>
        private const string MethodCode_Find = Code + "050";

        /// <summary>
        /// "BCPRL051", used by FindWithoutPerms_Internal.
        /// </summary>
        private const string MethodCode_FindWithoutPerms_Internal = Code + "051";

        /// <summary>
        /// Get メソッドのコードを示します。
        /// </summary>
        private const string MethodCode_Get = Code + "060";

        /// <summary>
        /// GetProgramPermissons メソッドのコードを示します。
        /// </summary>
        private const string MethodCode_GetProgramPermissons = Code + "065";

        /// <summary>
        /// GetMultiProgramPermissions メソッドのコードを示します。
        /// </summary>
        private const string MethodCode_GetMultiProgramPermissions = Code + "066";

        /// <summary>
        /// GetSchemas メソッドのコードを示します。
        /// </summary>
        private const string MethodCode_GetSchemas = Code + "300";

        /// <summary>
        /// "BCPRL310", used by CopyAll_Internal.
        /// </summary>
        private const string MethodCode_CopyAll_Internal = Code + "310";

        /// <summary>
        /// "BCPRL400", used by Import_Internal.
        /// </summary>
        private const string MethodCode_Import_Internal = Code + "400";

        /// <summary>
        /// "BCPRL410", used by Clear_Internal.
        /// </summary>
        private const string MethodCode_Clear_Internal = Code + "410";
        #endregion

        #region メソッド
        /// <summary>
        /// 処理レベル情報を修正します。
        /// </summary>
        /// <param name="beProgramLevel">処理レベルエンティティ</param>
        /// <returns>処理結果</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [OperationLogEntry(OperationLogType.Modify, "処理レベル[@Level @Name]を修正")]
        public BusinessEntityResult<BECommonProgramLevel> Modify(BECommonProgramLevel beProgramLevel)
        {
            // Runs in a data session with a transaction begun, since the update and its lock
            // belong to one unit of work.
            var result = new BusinessEntityResult<BECommonProgramLevel>();
            var context = CallContextAccessor.GetBPContext();
            var methodCxt = new BCCommonProgramLevelMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            methodCxt.Target = beProgramLevel;
            methodCxt.MethodCode = MethodCode_Modify;

            // 制約チェック
            methodCxt.Constraints.Add(new ExceptionConstraintNotNull());
            methodCxt.Constraints.Add(new ExceptionConstraintSpec());
            methodCxt.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            methodCxt.Constraints.Add(new ConstraintAreaAdminAuthority());
            methodCxt.Constraints.Add(new ConstraintBeginLock());
            methodCxt.Constraints.Add(new ConstraintExist());
            methodCxt.Constraints.Add(new ConstraintUpdate());
            // On Error the result already carries the failure, so it is returned without calling
            // Modify.
            if (methodCxt.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Unlock is reached only after Modify returns normally.
            result.Target = methodCxt.Modify();
            methodCxt.Unlock();

            // 必要な場合は操作ログ書き込み時の置き換え文字列を指定する
            if (result.Target != null)
            {
                // Fills the @Level and @Name placeholders of the OperationLogEntry template from
                // the context's Source; the level is zero-padded to two digits, so level 5 is
                // logged as "05".
                context.SetOpLogSummary("@Level", string.Format("{0:D2}", methodCxt.Source.Level));
                context.SetOpLogSummary("@Name", methodCxt.Source.Name);
            }
            return result;
        }

        /// <summary>
        /// 処理レベル情報を検索します。
        /// </summary>
        /// <param name="beCondition">抽出条件エンティティ</param>
        /// <returns>処理結果</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find + ExpErrCode)]
        public BusinessEntityResult<List<BECommonProgramLevel>> Find(
            BECommonProgramLevelCondition beCondition)
        {
            // Read-only: the data session is opened without a transaction, and admin authority is
            // required.
            var result = new BusinessEntityResult<List<BECommonProgramLevel>>();
            var methodCxt = new BCCommonProgramLevelMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            methodCxt.Condition = beCondition;
            methodCxt.MethodCode = MethodCode_Find;

            // 制約チェック
            methodCxt.Constraints.Add(new ExceptionConstraintConditionSpec());
            methodCxt.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            methodCxt.Constraints.Add(new ConstraintAreaAdminAuthority());
            if (methodCxt.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            result.Target = methodCxt.Find();
            return result;
        }

        /// <summary>
        /// 処理権限情報を除いた処理レベル情報を検索します。
        /// </summary>
        /// <returns>処理結果</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_FindWithoutPerms_Internal + ExpErrCode)]
        internal List<BECommonProgramLevel> FindWithoutPerms_Internal()
        {
            // Uses the parameterless context, so no BusinessResult collects errors; it opens no
            // session and registers no constraints, and the WithoutPerms condition asks Find to
            // leave out permission data.
            var methodCxt = new BCCommonProgramLevelMethodContext
            {
                Condition = new BECommonProgramLevelCondition { WithoutPerms = true },
                MethodCode = MethodCode_FindWithoutPerms_Internal
            };
            return methodCxt.Find();
        }

        /// <summary>
        /// 処理レベル情報を取得します。
        /// </summary>
        /// <param name="programLevel">処理レベル</param>
        /// <param name="forUpdate">更新時かどうか</param>
        /// <returns>処理結果</returns>
        //処理レベルに対する階層処理レベルエンティティを取得します。
        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_Get + ExpErrCode)]
        public BusinessEntityWithLockResult<BECommonProgramLevel> Get(
            int programLevel, bool forUpdate)
        {
            // A transaction is begun only when forUpdate is true; otherwise the read runs without
            // one.
            var result = new BusinessEntityWithLockResult<BECommonProgramLevel>();
            var methodCxt = new BCCommonProgramLevelMethodContext(result);
            this.OpenDataSession(
                SessionBehavior.OpenIfNot, forUpdate ? TransactionBehavior.Begin : TransactionBehavior.None);
            methodCxt.TargetLevel = programLevel;
            methodCxt.MethodCode = MethodCode_Get;

            // 制約チェック
            methodCxt.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            // Admin authority and the lock are required only for an update read; a plain read
            // needs only a logged-on area.
            if (forUpdate)
            {
                methodCxt.Constraints.Add(new ConstraintAreaAdminAuthority());
                methodCxt.Constraints.Add(new ConstraintBeginLock());
            }
            methodCxt.Constraints.Add(new ConstraintExist(false));
            if (methodCxt.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The entity comes from the context's Source once constraints pass, and
            // ExclusiveRecord is copied alongside it into the result.
            result.Target = methodCxt.Source;
            result.ExclusiveRecord = methodCxt.ExclusiveRecord;
            return result;
        }

        /// <summary>
        /// 処理権限情報を取得します。
        /// </summary>
        /// <param name="programId">処理または機能ID</param>
        /// <returns>処理結果</returns>
        //指定した処理または機能IDの処理権限エンティティのリストを取得します。
        [MethodException(ExceptionVerbType.Get, Subject = "処理権限", ErrCode = MethodCode_GetProgramPermissons + ExpErrCode)]
        public virtual BusinessEntityResult<List<BECommonProgramLevelPerm>> GetProgramPermissons(string programId)
        {
            // Puts the single id into ProgramIds, which ProgramLevelExceptionConstraintExist then
            // validates before permissions are read.
            var result = new BusinessEntityResult<List<BECommonProgramLevelPerm>>();
            var methodCxt = new BCCommonProgramLevelMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            methodCxt.ProgramIds.Add(programId);
            methodCxt.MethodCode = MethodCode_GetProgramPermissons;

            // 制約チェック
            methodCxt.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            methodCxt.Constraints.Add(new ProgramLevelExceptionConstraintExist());
            if (methodCxt.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            result.Target = methodCxt.GetProgramPermissions();
            return result;
        }

        /// <summary>
        /// 複数の処理権限情報を取得します。
        /// </summary>
        /// <param name="programIds">処理または機能IDのリスト</param>
        /// <returns>処理結果</returns>
        [MethodException(ExceptionVerbType.Get, Subject = "複数処理権限", ErrCode = MethodCode_GetMultiProgramPermissions + ExpErrCode)]
        public BusinessEntityResult<List<BECommonProgramLevelPerm>> GetMultiProgramPermissions(List<string> programIds)
        {
            var result = new BusinessEntityResult<List<BECommonProgramLevelPerm>>();
            var methodCxt = new BCCommonProgramLevelMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            // List.AddRange throws ArgumentNullException for a null list; an empty list, empty ids
            // or duplicates are rejected by the constraint below.
            methodCxt.ProgramIds.AddRange(programIds);
            methodCxt.MethodCode = MethodCode_GetMultiProgramPermissions;

            // 制約チェック
            methodCxt.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            methodCxt.Constraints.Add(new ProgramLevelExceptionConstraintExist());
            if (methodCxt.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            result.Target = methodCxt.GetProgramPermissions();
            return result;
        }

        /// <summary>
        /// 処理権限構成のスキーマ情報を取得します。
        /// </summary>
        /// <returns>処理結果</returns>
        //処理権限構成のスキーマ情報を取得する機能を提供します。
        [MethodException(ExceptionVerbType.Get, Subject = "処理権限構成", ErrCode = MethodCode_GetSchemas + ExpErrCode)]
        public BIProgramPermSchemaResult GetSchemas()
        {
            var result = new BIProgramPermSchemaResult();
            var methodCxt = new BCCommonProgramLevelMethodContext(result);
            // Unlike the other lookups this opens a system session, not a data session.
            this.OpenSystemSession(SessionBehavior.OpenIfNot);

            methodCxt.MethodCode = MethodCode_GetSchemas;

            // 制約チェック
            methodCxt.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            methodCxt.Constraints.Add(new
                ConstraintAreaAdminAuthority());
            if (methodCxt.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Both lookups run only after the logged-on and admin checks pass.
            result.PermTypes = methodCxt.GetPermTypes();
            result.PermSchemas = methodCxt.GetPermSchemas();
            return result;
        }

        /// <summary>
        /// Reads all program levels from sourceDataArea and writes them with BatchUpdate, which
        /// runs after that scope has ended. The success message is set only when BatchUpdate
        /// returns true; otherwise BusinessValue is left unset.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute, Subject = "処理レベルのコピー", ErrCode = MethodCode_CopyAll_Internal + ExpErrCode)]
        internal BusinessStringResult CopyAll_Internal(string sourceDataArea)
        {
            var result = new BusinessStringResult();
            var context = CallContextAccessor.GetBPContext();
            var methodContext = new BCCommonProgramLevelMethodContext(result);
            methodContext.MethodCode = MethodCode_CopyAll_Internal;

            List<BECommonProgramLevel> beSource = null;
            // The read runs in an ad hoc session on sourceDataArea with no transaction; the lambda
            // stores the list in beSource and returns true.
            BusinessComponentBase.AdhocSessionScope(
                TransactionBehavior.None,
                sourceDataArea,
                () =>
                {
                    beSource = methodContext.Find();
                    return true;
                });
            if (methodContext.BatchUpdate(beSource))
            {
                result.BusinessValue = "すべての処理レベルをコピーしました。";
            }
            return result;
        }

        /// <summary>
        /// ローカルファイルの情報を参照して処理権限構成の登録を行います。
        /// </summary>
        /// <param name="configFile">構築情報ファイルパス</param>
        /// <param name="beNewProgram">処理エンティティリスト</param>
        /// <param name="addin">アドインかどうか</param>
        /// <returns>処理結果</returns>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "処理権限構成の登録", ErrCode = MethodCode_Import_Internal + ExpErrCode)]
        internal BusinessResult Import_Internal(string configFile, List<BEProgram> beNewProgram, bool addin)
        {
            // Registers permission settings from configFile for the given programs inside a system
            // session with a transaction begun; no constraints are checked first.
            var result = new BusinessResult();
            var methodCxt = new BCCommonProgramLevelMethodContext(result);
            methodCxt.ConfigFile = configFile;
            methodCxt.MethodCode = MethodCode_Import_Internal;
            this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            methodCxt.ImportProgramPerms(beNewProgram, addin);
            return result;
        }

        /// <summary>
        /// 処理権限構成の情報を削除します。
        /// </summary>
        /// <returns>処理結果</returns>
        [WithoutCallerId]
        [MethodException(ExceptionVerbType.Execute, Subject = "処理権限構成のクリア", ErrCode = MethodCode_Clear_Internal + ExpErrCode)]
        internal BusinessResult Clear_Internal()
        {
            // Clears the permission settings inside a system session with a transaction begun,
            // again without constraint checks.
            var result = new BusinessResult();
            var methodCxt = new BCCommonProgramLevelMethodContext(result);
            methodCxt.MethodCode = MethodCode_Clear_Internal;
            this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            methodCxt.ClearProgramPerms();
            return result;
        }

        #endregion
    }
}
