/*
 * Defines the business constraints run by data area operations. Each one checks a single condition
 * about the target area, the areas chained to a company, their databases, or backup data. Shared
 * state flows through the method context: RetrieveTargetDataArea and
 * RetrieveTargetChainedCompanies load the area or the company's areas, which Source,
 * ChainedCompanies and ChainedHealthyCompanies then expose. Several constraints take settings
 * through a constructor or a property, and these must be in place before Check runs.
 */
#region using ...
using System.Linq;
#endregion

namespace TORMETO.BaseFramework.BusinessComponent
{
    #region １．異常系のチェック(Exception)

    #region 共通入力項目チェック

    // 対象名チェック(必須入力＋書式チェック)
    internal class DataAreaExceptionConstraintTargetName
        : IBusinessConstraint
    {
        /// <summary>
        /// Exception-type checks like this one throw TormetoBCException at once. The other
        /// constraints here only record a coded error through SetConstraintError and return.
        /// </summary>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // The cast throws InvalidCastException if this constraint is run with any other method
            // context type; all but one constraint in this file cast the same way.
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string areaName = context.TargetName;
            if (string.IsNullOrEmpty(areaName))
            {
                throw new TormetoBCException
                    (string.Format("データ領域名が指定されていません。({0})",
                    methodContext.ExceptionErrorCode));
            }

            // The empty-name case is handled first, so the format check only ever sees a non-empty
            // name.
            if (!BECommonDataArea.ValidateName(areaName, false))
            {
                throw new TormetoBCException
                    (string.Format("{0}の書式が正しくありません。({1})",
                    "データ領域名",
                    methodContext.ExceptionErrorCode));
            }
        }
    }

    // 会社識別IDチェック
    internal class DataAreaExceptionConstraintTargetCompanyChainId
       : IBusinessConstraint
    {
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            // Guid.Empty counts as not given. Any other value passes without a check that the
            // company exists.
            if (context.TargetCompanyChainId == System.Guid.Empty)
            {
                throw new TormetoBCException
                    (string.Format("会社識別IDが指定されていません。({0})", methodContext.ExceptionErrorCode));
            }
        }
    }

    #endregion

    #region データ領域情報チェック

    // 指定したデータ領域の情報が存在すること
    internal class DataAreaExceptionConstraintExist
        : IBusinessConstraint
    {
        /// <summary>
        /// {0} takes the area name and {1} the context's exception error code.
        /// </summary>
        private const string ErrorMessage =
            "データ領域 '{0}' に対するデータ領域情報の取得に失敗しました。({1})";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string areaName = context.TargetName;
            // The return value tells whether the area information could be loaded into the
            // context. Here a failure throws, while DataAreaConstraintExist records error 300 for
            // the same condition.
            if (!context.RetrieveTargetDataArea())
            {
                throw new TormetoBCException
                    (string.Format(ErrorMessage, areaName,
                    methodContext.ExceptionErrorCode));
            }
        }
    }

    // 指定したデータ領域の情報が存在すること
    internal class DataAreaConstraintExist
        : IBusinessConstraint
    {
        /// <summary>
        /// Recorded codes are strings: 300 to 313 for checks on existing areas, 500 to 502 for
        /// creating a new area, and 600 and 601 for backups.
        /// </summary>
        private const string ErrorCode = "300";

        /// <summary>
        /// Formatted once at type initialization. The doubled braces come out as a {0} placeholder
        /// and the inner {0} becomes Environment.NewLine, so Check later supplies only the area
        /// name, e.g. A01 goes into the first sentence before the line break.
        /// </summary>
        private static readonly string ErrorMessage =
            string.Format("データ領域 '{{0}}' に対するデータ領域情報が存在しませんでした。{0}他のユーザーによってこのデータ領域が削除された可能性があります。",
            System.Environment.NewLine);

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string areaName = context.TargetName;
            if (!context.RetrieveTargetDataArea())
            {
                string msg = string.Format(ErrorMessage, areaName);
                // Records code 300 and returns without throwing.
                context.SetConstraintError(ErrorCode, msg);
            }
        }
    }

    // 指定したデータ領域の状態が？であること
    internal class DataAreaConstraintStatus
        : IBusinessConstraint
    {
        private const string ErrorCode = "301";

        private static readonly string ErrorMessage =
            string.Format("データ領域 '{{0}}' は「{{1}}」の状態ではありませんでした。{0}他のユーザーによってこのデータ領域の状態を変更された可能性があります。",
            System.Environment.NewLine);

        /// <summary>
        /// The status the area must have, fixed at construction.
        /// </summary>
        private DataAreaStatus m_Status;

        public DataAreaConstraintStatus(DataAreaStatus status)
        {
            m_Status = status;
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string areaName = context.TargetName;
            bool success = false;

            // Short-circuits: if the area cannot be loaded, Source is not read, and the same error
            // 301 is recorded as for a wrong status.
            if (context.RetrieveTargetDataArea()
                && (context.Source.Status == m_Status))
            {
                success = true;
            }

            if (!success)
            {
                // The message names the expected status, not the one that was found.
                string msg = string.Format(ErrorMessage, areaName, GetDisplayStatus(m_Status));
                context.SetConstraintError(ErrorCode, msg);
            }
        }

        #region ヘルパー
        /// <summary>
        /// Maps the four handled statuses to display text. Any other value returns null, which
        /// string.Format inserts as an empty string.
        /// </summary>
        internal static string GetDisplayStatus(DataAreaStatus status)
        {
            string displayStatus = null;
            switch (status)
            {
                case DataAreaStatus.Healthy:
                    displayStatus = "通常運用";
                    break;
                case DataAreaStatus.Creating:
                    displayStatus = "作成中";
                    break;
                case DataAreaStatus.Removing:
                    displayStatus = "削除中";
                    break;
                case DataAreaStatus.Locked:
                    displayStatus = "ロック中";
                    break;
            }
            return displayStatus;
        }
        #endregion
    }

    // 指定したデータ領域が使用されていないこと
    // ログオンしているユーザー・待機時間
    internal class DataAreaConstraintAreaNotUsed
        : IBusinessConstraint
    {
        private const string ErrorCode = "302";

        private const string ErrorMessage = 
            "指定したデータ領域 '{0}' には、現在使用しているユーザーが存在しています。";

        /// <summary>
        /// Passed as the third argument of ExistsLoggedOnUser_Internal, and false unless set.
        /// </summary>
        public bool AllowLogOnUser { get; set; }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string name = context.TargetName;
            // The second argument is null here; a true result records error 302.
            if (BCCommonFactory.Instance.CreateBCCommonSessionInternal()
                    .ExistsLoggedOnUser_Internal(name, null, AllowLogOnUser))
            {
                string msg = string.Format(ErrorMessage, name);
                context.SetConstraintError(ErrorCode, msg);
            }
        }
    }

    // 指定したデータ領域の責任者であること
    internal class DataAreaConstraintAreaAdminAuthority
        : IBusinessConstraint
    {
        private const string ErrorCode = "303";

        private const string ErrorMessage = "データ領域 '{0}' に対して領域責任者としての権限がないので、この操作を実行することができません。";

        public string DataArea { get; set; }

        public DataAreaConstraintAreaAdminAuthority()
        {
        }

        public DataAreaConstraintAreaAdminAuthority(string dataArea)
        {
            DataArea = dataArea;
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string areaName = context.TargetName;

            // A non-empty DataArea replaces the context's target name, so the authority can be
            // checked against an area other than the one the operation targets.
            if (!string.IsNullOrEmpty(DataArea))
            {
                areaName = DataArea;
            }

            // データベースにアクセスできるか検証するためにステータスを取得する
            string status;
            // If the database state cannot be read with Success, the constraint returns without
            // recording anything, so such an area passes this check.
            if (BCCommonFactory.Instance.CreateBCDatabaseManagerInternal()
                    .GetDatabaseState_Internal(areaName,out status) 
                != BaseBizErrorCode.Success)
            {
                return;
            }

            BECommonAreaUser beCommonAreaUser 
                = BCCommonFactory.Instance.CreateBCCommonAreaUserInternal()
                    .GetByUserId_Internal(areaName, bpContext.LogOnUserId);

            bool success = false;

            // All three conditions must hold: a membership row for the logged-on user, status
            // UseAvailable, and the area admin flag. A null row fails the check.
            if (beCommonAreaUser != null
                && beCommonAreaUser.Status == AreaUserStatus.UseAvailable
                && beCommonAreaUser.IsAreaAdmin)
            {
                success = true;
            }

            if (!success)
            {
                var msg = string.Format(ErrorMessage, areaName);
                context.SetConstraintError(ErrorCode, msg);
            }
        }
    }

    // 指定した会社のデータ領域の情報が存在していること
    internal class DataAreaConstraintExistForCompany
        : IBusinessConstraint
    {
        private const string ErrorCode = "310";

        /// <summary>
        /// Built once when the type is first used. The text passes through
        /// Organization.ReplaceCompanyText before it is stored, and Check uses it without further
        /// formatting.
        /// </summary>
        private static readonly string ErrorMessage =
            TORMETO.BaseFramework.Menu.Organization.ReplaceCompanyText(
            string.Format("指定した会社のデータ領域情報が存在しませんでした。{0}他のユーザーによってこの会社のデータ領域が削除された可能性があります。",
            System.Environment.NewLine));

        /// <summary>
        /// When true only ChainedHealthyCompanies is counted; otherwise ChainedCompanies is
        /// counted.
        /// </summary>
        private bool m_HealthyOnly;

        public DataAreaConstraintExistForCompany(bool healthyOnly)
        {
            m_HealthyOnly = healthyOnly;
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            bool hasData = false;

            // If the lookup fails, hasData stays false, so a failed lookup and an empty list both
            // record error 310.
            if (context.RetrieveTargetChainedCompanies())
            {
                if (m_HealthyOnly)
                {
                    hasData = (0 < context.ChainedHealthyCompanies.Count);
                }
                else
                {
                    hasData = (0 < context.ChainedCompanies.Count);
                }
            }

            if (!hasData)
            {
                context.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }

    // 指定した会社のデータ領域が？ステータスであること
    internal class DataAreaConstraintStatusForCompany
        : IBusinessConstraint
    {
        private const string ErrorCode = "311";

        private static readonly string ErrorMessage =
            string.Format("データ領域 '{{0}}' は「{{1}}」の状態ではありませんでした。{0}他のユーザーによってこのデータ領域の状態を変更された可能性があります。",
            System.Environment.NewLine);

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            BECommonDataArea bean = null;
            // Fixed at Healthy; the query looks for the first chained area whose status differs
            // from it.
            DataAreaStatus status = DataAreaStatus.Healthy;

            if (context.RetrieveTargetChainedCompanies())
            {
                // 状態が通常でないデータ領域
                bean = context.ChainedCompanies.Where(comp 
                    => comp.Status != status).FirstOrDefault();
                }

            // Only the first non-healthy area is reported. Its name goes into {0} and the display
            // text of Healthy into {1}.
            if (bean != null)
            {
               string msg = string.Format(ErrorMessage, bean.Name,
                    DataAreaConstraintStatus.GetDisplayStatus(status));
                context.SetConstraintError(ErrorCode, msg);
            }
        }
    }

    // 指定した会社のデータ領域が使用されていないこと
    // ログオンしているユーザー・待機時間
    internal class DataAreaConstraintCompanyNotUsed
        : IBusinessConstraint
    {
        private const string ErrorCode = "312";

        private const string ErrorMessage = "データ領域 '{0}' には、現在使用しているユーザーが存在しています。";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            BECommonDataArea exception = null;

            // A failed company lookup leaves exception null and the check passes;
            // DataAreaConstraintExistForCompany is the one that reports missing areas.
            if (context.RetrieveTargetChainedCompanies())
            {
                IBCCommonSessionInternal bc = BCCommonFactory.Instance.CreateBCCommonSessionInternal();
                foreach (BECommonDataArea beDataArea in context.ChainedCompanies)
                {
                    // Unlike DataAreaConstraintAreaNotUsed, the third argument here is always
                    // false, and the loop stops at the first area in use.
                    if (bc.ExistsLoggedOnUser_Internal(beDataArea.Name, null, false))
                    {
                        exception = beDataArea;
                        break;
                    }
                }
            }

            if (exception != null)
            {
                string msg = string.Format(ErrorMessage, exception.Name);
                context.SetConstraintError(ErrorCode, msg);
            }
        }
    }

    // 指定した会社のデータ領域が処理実行中でないこと
    internal class DataAreaConstraintCompanyNotRunning
        : IBusinessConstraint
    {
        private const string ErrorCode = "313";

        private const string ErrorMessage = "データ領域 '{0}' に対して、処理 '{1}' が実行中です。";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BPContext bpContext = CallContextAccessor.GetBPContext();

            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            BEExclusiveProcess exception = null;
            if (context.RetrieveTargetChainedCompanies())
            {
                // Running processes are searched by the current application's AppId only; matching
                // them to areas happens in memory below.
                BEExclusiveProcessCondition condition
                    = new BEExclusiveProcessCondition
                    {
                        AppId = bpContext.AppId
                    };

                var result = BCCommonFactory.Instance.CreateBCExclusiveProcess().Find(condition);
                // If Find does not return Normal, no process is compared and the constraint
                // passes.
                if (result.Status == BusinessStatus.Normal)
                {
                    var beList = result.Target;
                    foreach (BECommonDataArea beDataArea in context.ChainedCompanies)
                    {
                        // Compares each chained area's name with the DataArea of the found
                        // processes. The first match ends the loop, and its ProgramName goes into
                        // the message for error 313.
                        exception = beList.Where(x => x.DataArea == beDataArea.Name).FirstOrDefault();
                    if (exception != null)
                    {
                            break;
                        }
                    }
                    }
                }

            if (exception != null)
            {
                string msg = string.Format(ErrorMessage, exception.DataArea, exception.ProgramName);
                context.SetConstraintError(ErrorCode, msg);
            }
        }
    }

    // 指定したデータ領域の情報が存在していないこと
    internal class DataAreaExceptionConstraintDatabaseDeleted
        : IBusinessConstraint
    {
        private const string ErrorMessage = 
            "削除対象のデータベース '{0}' がまだ存在しているのでデータ領域情報を削除することができません。({1})";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string name = context.TargetName;
            // Throws while a database under the target name still exists. BCDatabaseManager is
            // created directly here, not through BCCommonFactory.
            if (new BCDatabaseManager().ExistDatabase_Internal(name))
            {
                throw new TormetoBCException
                    (string.Format(ErrorMessage, name,
                    methodContext.ExceptionErrorCode));
            }
        }
    }

    // 指定したデータ領域のデータベースが存在していること
    internal class DataAreaExceptionConstraintDatabaseExist
        : IBusinessConstraint
    {
        private const string ErrorMessage = "処理対象のデータベース '{0}' が存在していません。({1})";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string name = context.TargetName;
            // The reverse of DataAreaExceptionConstraintDatabaseDeleted: this check throws when
            // the database is missing.
            if (!new BCDatabaseManager().ExistDatabase_Internal(name))
            {
                throw new TormetoBCException
                    (string.Format(ErrorMessage, name,
                    methodContext.ExceptionErrorCode));
            }
        }
    }

    // 指定したデータ領域が存在しているかの有無
    internal class DataAreaConstraintNotExist
        : IBusinessConstraint, IBusinessConstraintError
    {
        private const string ErrorCode = "500";

        private static readonly string ErrorMessage =
            string.Format("指定した新しいデータ領域 '{{0}}' は既に存在しています。{0}複数のクライアントで新しいデータ領域を同時に作成しようとした可能性があります。",
            System.Environment.NewLine);

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Fails when area information can already be loaded under the new name. The recording
            // lives in Fail, so callers holding only IBusinessConstraintError can raise the same
            // error 500.
            if (((BCCommonDataAreaMethodContext)methodContext).RetrieveTargetDataArea())
            {
                ((IBusinessConstraintError)this).Fail(methodContext);
            }
        }

        void IBusinessConstraintError.Fail(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string name = context.TargetName;
            string msg = string.Format(ErrorMessage, name);
            context.SetConstraintError(ErrorCode, msg);
        }
    }

    // 残りデータ領域数における正常性
    internal class DataAreaConstraintFreeArea
        : IBusinessConstraintError
    {
        private const string ErrorCode = "501";

        private static readonly string ErrorMessage = "これ以上新しいデータ領域を作成することができません。";

        /// <summary>
        /// This class has no Check. Error 501 is recorded only when something calls Fail, and the
        /// message takes no arguments.
        /// </summary>
        void IBusinessConstraintError.Fail(BCMethodContext methodContext)
        {
            // Called on the base BCMethodContext, so no cast is needed and any method context type
            // works.
            methodContext.SetConstraintError(ErrorCode, ErrorMessage);
        }
    }

    // データベースが存在しないことの確認
    internal class DataAreaConstraintDatabaseNotExist
        : IBusinessConstraint
    {
        private const string ErrorCode = "502";

        private static readonly string ErrorMessage =
            string.Format("作成対象のデータベース '{{0}}' が既に存在しているので新しいデータ領域を作成することができません。{0}データ領域の管理情報が破損している可能性があるため、『システムツール』 から ｢データ領域情報の再構築｣ または ｢領域の削除｣ を実行して下さい。",
            System.Environment.NewLine);

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            string name = context.TargetName;
            // The same database test as the exception check for deletion, but here an existing
            // database only records code 502.
            if (new BCDatabaseManager().ExistDatabase_Internal(name))
            {
                string msg = string.Format(ErrorMessage, name);
                context.SetConstraintError(ErrorCode, msg);
                }
            }
        }

    // 明示セットアップで指定した情報の書式に不正がないか
    internal class DataAreaExceptionConstraintSetupArgs
        : IBusinessConstraint
    {
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BPContext bpContext = CallContextAccessor.GetBPContext();

            BECommonDataAreaSetup beSetup
                = ((BCCommonDataAreaMethodContext)methodContext).SetupInfo;

            // The context's SetupInfo must be supplied before this constraint runs.
            if (beSetup == null)
            {
                throw new TormetoBCException
                    ("BCCommonDataArea.Createメソッドの引数 beSetup に null を指定することはできません。");
            }

            // The exception text is a fixed first line followed by the setup entity's own
            // GetInvalidMessage.
            if (!beSetup.Validate())
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("データ領域を作成のためのセットアップ情報に誤りがあります。");
                sb.Append(beSetup.GetInvalidMessage());
                throw new TormetoBCException(sb.ToString());
            }

            // An empty area needs no catalog files, so the file checks are skipped when EmptyArea
            // is true.
            if (!beSetup.EmptyArea)
            {
                // 設定ファイルフォルダのパス名を取得する
                string configDir = BCCommonSystemMethodContext.FindAppConfigDirectory
                    (null, bpContext.AppId);

                // FindAppConfigDirectory is called with null and the current AppId; a null or
                // empty result throws.
                if (string.IsNullOrEmpty(configDir))
                {
                    throw new TormetoBCException
                        ("データ領域を作成するためのスクリプトファイルのパスが見つかりません。");
                }

                // スクリプトファイルのパス名を算出する
                string tableCatalogFilePath = System.IO.Path.Combine(configDir, 
                    beSetup.TableCatalogFile);

                // スクリプトファイルの存在チェック
                if (!System.IO.File.Exists(tableCatalogFilePath))
                {
                    // Path.Combine returns TableCatalogFile unchanged when it is a rooted path; a
                    // relative name is resolved under configDir.
                    throw new TormetoBCException
                        (string.Format("データ領域のテーブルを作成するためのカタログファイル '{0}' が見つかりません。",
                        tableCatalogFilePath));
                }

                // The initial-data catalog is optional: an empty name skips the check, while a
                // given name must point to an existing file.
                if (!string.IsNullOrEmpty(beSetup.InitialDataCatalogFile))
                {
                    // 初期データスクリプトファイルのパス名を算出する
                    string initialDataCatalogFilePath = System.IO.Path.Combine(configDir,
                        beSetup.InitialDataCatalogFile);

                    if (!System.IO.File.Exists(initialDataCatalogFilePath))
                    {
                        throw new TormetoBCException
                            (string.Format("データ領域の初期データを作成するためのカタログファイル '{0}' が見つかりません。",
                             initialDataCatalogFilePath));
                    }
                }
            }
        }
    } 
    #endregion

    #region バックアップ

    // データ領域のバージョンがバックアップ可能か
    internal class DataAreaConstraintBackupDataVersion
        : IBusinessConstraint
    {
        private const string ErrorCode = "600";

        private static readonly string ErrorMessage =
            string.Format("このバックアップデータを現在のプログラムで扱うことはできません。{0}新しいバージョンのプログラムをご利用ください。",
            System.Environment.NewLine);

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context 
                = (BCCommonDataAreaMethodContext)methodContext;

            // The context decides whether the backup version can be handled; false records error
            // 600.
            if (!context.ValidateBackupDataVersion())
            {
                context.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }

    // リカバリ可能なデータ領域かの判定
    internal class DataAreaConstraintRecoveryTarget
        : IBusinessConstraint
    {
        private const string ErrorCode = "601";

        private static readonly string ErrorMessage =
            string.Format("このバックアップデータを指定したデータ領域にリカバリすることができません。{0}現在のプログラムが扱えるように、システム管理者がリカバリ先のデータ領域を更新する必要があります。",
            System.Environment.NewLine);

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonDataAreaMethodContext context
                = (BCCommonDataAreaMethodContext)methodContext;

            // The context decides whether the target area can take the backup; false records error
            // 601.
            if (!context.VerifyRecoveryTarget())
            {
                context.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }

    #endregion

    #endregion
}
