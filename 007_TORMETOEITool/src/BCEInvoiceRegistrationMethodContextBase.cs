/*
 * Generic base for the digital-invoice registration method contexts, with T as the result type
 * Execute returns. It gives typed Target (new values) and Source (stored values) views over the
 * master-context base and loads the registration row through the data-access layer for retrieval
 * and the existence constraint. It writes operation logs whose type, summary and detail list
 * subclasses can override. Helpers load the database collation and the logged-on user, turning
 * failures into a constraint error and a false return. IsUpdate compares Target with Source, and
 * Execute throws here, so each subclass must override it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.TransactionControl;

namespace TORMETO.EITool
{
    class BCEInvoiceRegistrationMethodContextBase<T> : BCMasterMethodContext
    {
        #region インスタンス変数(public)

        /// <summary>
        /// デジタルインボイス登録情報情報名
        /// </summary>
        public override string EntityName
        {
            // Reused as TargetEntityName in every entry written by WriteLog and
            // WriteLogWithDetail.
            get { return BCEInvoiceRegistration.Info; }
        }
        /// <summary>
        /// ロック名
        /// </summary>
        public override string LockName
        {
            // A fixed name, so every context derived from this class uses the same lock key.
            get { return "EInvoiceRegistration"; }
        }
        /// <summary>
        /// デジタルインボイス登録情報情報(更新値)
        /// </summary>
        public new BEEInvoiceRegistration Target
        {
            // Hides the untyped base property; a Target of any other type throws
            // InvalidCastException when read.
            get { return (BEEInvoiceRegistration)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// デジタルインボイス登録情報情報(比較値)
        /// </summary>
        public new BEEInvoiceRegistration Source
        {
            // Filled by Retrieve or RetrieveHelper with the stored row, and read by IsUpdate,
            // CreateDetails and subclass constraints that compare it with Target.
            get { return (BEEInvoiceRegistration)base.Source; }
            set { base.Source = value; }
        }

        /// <summary>
        /// 処理結果(Execute の戻り値の型)
        /// </summary>
        public new T BusinessResult
        {
            // Goes through object because C# allows no direct cast from a class type to an
            // unconstrained type parameter; a mismatched T throws InvalidCastException at run
            // time.
            get { return (T)(object)base.BusinessResult; }
        }

        /// <summary>
        /// Set only by RetrieveLogOnUser; stays null until that call succeeds.
        /// </summary>
        public BECommonAreaUser LogOnUser { get; set; }

        /// <returns>DatabaseCollationType 列挙を返します。</returns>
        /// <summary>
        /// 照合順序
        /// </summary>
        public DatabaseCollationType CollationType { get; set; }

        #endregion インスタンス変数(public)

        #region コンストラクタ

        #region デフォルトコンストラクタ（基底クラスのデフォルトコンストラクタの直接呼出禁止）
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BCEInvoiceRegistrationMethodContextBase()
        {
        }
        #endregion デフォルトコンストラクタ（基底クラスのデフォルトコンストラクタの直接呼出禁止）

        #region BusinessResultを指定するコンストラクタ（インスタンス生成時に直接呼出禁止）
        /// <summary>
        /// BusinessResultを指定するコンストラクタ（インスタンス生成時に直接呼出禁止）
        /// </summary>
        /// <param name="result">BusinessResult を指定してください。</param>
        public BCEInvoiceRegistrationMethodContextBase(BusinessResult result)
            : base(result)
        {
        }
        #endregion BusinessResultを指定するコンストラクタ

        #region BusinessResult, MethodCodeを指定するコンストラクタ
        /// <summary>
        /// BusinessResult, MethodCodeを指定するコンストラクタ
        /// </summary>
        /// <param name="result">BusinessResult を指定してください。</param>
        /// <param name="methodCode">methodCode を指定してください。</param>
        public BCEInvoiceRegistrationMethodContextBase(BusinessResult result, string methodCode)
            : base(result)
        {
            // Assigned after base(result) has run, since that base constructor takes only the
            // result.
            this.MethodCode = methodCode;
        }
        #endregion BusinessResult, MethodCodeを指定するコンストラクタ

        #endregion コンストラクタ

        #region インナークラス


        #region 存在チェック制約
        /// <summary>
        /// 存在チェック制約クラス
        /// </summary>
        internal sealed class ExceptionConstraintEInvoiceRegistrationExist : IBusinessConstraint
        {
            /// <summary>
            /// エラーメッセージ
            /// </summary>
            private const string ErrorMessage = "デジタルインボイス登録情報が存在しません。";

            /// <summary>
            /// チェック実行
            /// </summary>
            /// <param name="methodContext">BCMethodContext を指定します。</param>
            public void Check(BCMethodContext methodContext)
            {
                // A context that is not a BCMasterMethodContext passes this check without any
                // lookup.
                BCMasterMethodContext context = methodContext as BCMasterMethodContext;
                // Calls Retrieve with the dummy id 0 and forUpdate true; on success this also
                // loads Source, which later constraints, Execute and the detail log read.
                if (context != null && !context.Retrieve(0, true))
                {
                    throw new TormetoBCException(ErrorMessage);
                }
            }
        }
        #endregion 存在チェック制約
        #endregion インナークラス

        #region IDのみを指定して取得するメソッド

        /// <param name="forUpdate">bool を指定します。</param>
        /// <returns>bool を返します。</returns>
        /// <summary>
        /// IDのみを指定して取得するメソッド
        /// </summary>
        /// <param name="id">Target の ID を指定します。</param>
        public override bool Retrieve(int id, bool forUpdate)
        {
            // デジタルインボイス登録情報は、IDを持たないが、
            // 再取得時に引数に指定されるダミーのIDは0固定であるためそれをキーに取得する。
            List<BEEInvoiceRegistration> targets = DAFactory.Instance.CreateDAEInvoiceRegistration().Select(forUpdate);
            // An empty list means not found, and Source keeps whatever value it had before.
            if (targets.Count <= 0)
            {
                return false;
            }
            // Only the first row is used; any further rows are ignored.
            this.Source = targets[0];
            return true;
        }

        #endregion IDのみを指定して取得するメソッド

        #region 入力チェック
        /// <summary>
        /// 新しい状態への保存
        /// </summary>
        /// <typeparam name="T">BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</typeparam>
        /// <returns>型引数である T 型を返します。</returns>
        public virtual T Execute()
        {
            // Every concrete context must override this; calling it on one that does not throws
            // EInvoiceException.
            throw new EInvoiceException("機能が未実装です。");
        }
        #endregion 入力チェック

        #region 取得メソッド（DAをコールするもの）
        /// <summary>
        /// Loads exactly as Retrieve does, with the same first-row rule, just without an id
        /// parameter.
        /// </summary>
        protected internal override bool RetrieveHelper(bool forUpdate)
        {
            List<BEEInvoiceRegistration> targets = DAFactory.Instance.CreateDAEInvoiceRegistration().Select(forUpdate);
            if (targets.Count <= 0)
            {
                return false;
            }

            this.Source = targets[0];
            return true;
        }
        #endregion 取得メソッド（DAをコールするもの）

        #region ロックメソッド
        /// <summary>
        /// ロック情報
        /// </summary>
        /// <remarks>
        /// 排他メッセージに使用される文字列を取得します。
        /// </remarks>
        /// <returns>ロック詳細情報を示す文字列。</returns>
        public override string GetLockDetails()
        {
            // Fixed text, the same for every operation on this record.
            return "デジタルインボイス利用申請";
        }
        #endregion ロックメソッド

        #region 履歴出力

        /// <summary>
        /// 操作ログ記録
        /// </summary>
        protected void WriteLog()
        {
            // The summary comes from CreateLogSummary, which is empty unless a subclass overrides
            // it.
            WriteLogCore(new BEOperationLog
            {
                TargetEntityName = EntityName,
                Type = GetLogType,
                Summary = CreateLogSummary(this.Target),
            });
        }

        /// <summary>
        /// 明細付操作ログ記録
        /// </summary>
        protected void WriteLogWithDetail()
        {
            // CreateDetails dereferences both Source and Target, so Source must already be loaded,
            // for example by the existence constraint.
            WriteLogCore(new BEOperationLog
            {
                TargetEntityName = EntityName,
                Type = GetLogType,
                Summary = CreateLogSummary(this.Target),
                Details = CreateDetails(this.Source, this.Target)
            });
        }

        private void WriteLogCore(BEOperationLog target)
        {
            // A logging failure is not thrown; it is recorded through SetConstraintError and the
            // caller carries on.
            var entryResult = BCCommonFactory.Instance.CreateBCOperationLog().Entry(target);
            if (entryResult.Status == BusinessStatus.Error)
            {
                // Keeps three characters from index 8, so BCREG020900 yields 900; a code shorter
                // than 11 characters throws ArgumentOutOfRangeException.
                SetConstraintError(
                    entryResult.ErrorCode.Substring(8, 3),
                    entryResult.ErrorMessage);
                return;
            }
        }

        /// <summary>
        /// 操作ログ記録種別
        /// </summary>
        protected virtual OperationLogType GetLogType
        {
            // Default when a subclass does not override it; Modify_Request overrides it with
            // Other1.
            get { return OperationLogType.Other0; }
        }

        /// <summary>
        /// ログテキスト作成
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>String を返します。</returns>
        protected virtual string CreateLogSummary(BEEInvoiceRegistration target)
        {
            // Empty by default, so entries from subclasses that do not override it carry no
            // summary text.
            return string.Empty;
        }

        /// <summary>
        /// 明細作成
        /// </summary>
        /// <param name="source">BEEInvoiceRegistration を指定します。</param>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BEOperationLogDetail を返します。</returns>
        protected virtual List<BEOperationLogDetail> CreateDetails(BEEInvoiceRegistration source, BEEInvoiceRegistration target)
        {
            // Nine fixed items, each pairing the stored value from source with the new value from
            // target; every item is listed even when its value did not change.
            return new List<BEOperationLogDetail>
            {
                new BEOperationLogDetail
                {
                    ItemName = "社名",
                    OldValue = source.CompanyName,
                    NewValue = target.CompanyName
                },
                new BEOperationLogDetail
                {
                    ItemName = "社名(英語)",
                    OldValue = source.EnglishCompanyName,
                    NewValue = target.EnglishCompanyName
                },
                new BEOperationLogDetail
                {
                    ItemName = "担当部署",
                    OldValue = source.Department,
                    NewValue = target.Department
                },
                new BEOperationLogDetail
                {
                    ItemName = "担当者名",
                    OldValue = source.Name,
                    NewValue = target.Name
                },
                new BEOperationLogDetail
                {
                    ItemName = "担当者名(英語)",
                    OldValue = source.EnglishName,
                    NewValue = target.EnglishName
                },
                new BEOperationLogDetail
                {
                    ItemName = "担当者メールアドレス",
                    OldValue = source.MailAddress,
                    NewValue = target.MailAddress
                },
                new BEOperationLogDetail
                {
                    ItemName = "担当者電話番号",
                    OldValue = source.Tel,
                    NewValue = target.Tel
                },
                new BEOperationLogDetail
                {
                    ItemName = "法人番号",
                    OldValue = source.LegalNumber,
                    NewValue = target.LegalNumber
                },
                new BEOperationLogDetail
                {
                    ItemName = "事業者登録番号",
                    OldValue = source.RegistrationNumber,
                    NewValue = target.RegistrationNumber
                }
            };
        }
        #endregion 履歴出力

        #region DB照合順序取得処理

        /// <summary>
        /// DB照合順序取得
        /// </summary>
        public bool RetrieveCollationType()
        {
            // The database name comes from the BP context held in the current call context.
            BPContext bpContext = CallContextAccessor.GetBPContext();
            var collationResult = new BCDatabaseManager().GetDatabaseCollation(bpContext.DatabaseName);
            if (collationResult.Status == BusinessStatus.Error)
            {
                // On failure, CollationType keeps its earlier value, and the error code is cut the
                // same way as in WriteLogCore.
                this.SetConstraintError(
                    collationResult.ErrorCode.Substring(8, 3),
                    collationResult.ErrorMessage);
                return false;
            }
            this.CollationType = collationResult.BusinessValue;
            return true;
        }
        #endregion DB照合順序取得処理

        #region ログオンユーザ情報取得
        public bool RetrieveLogOnUser()
        {
            BECommonAreaUser logOnUser = new BCCommonAreaUser().GetLogOnUser_Internal();
            // A null user becomes a constraint error with a fixed code and message, and LogOnUser
            // keeps its previous value.
            if (logOnUser == null)
            {
                this.SetConstraintError("BCREC900", "現在ログオン中の領域ユーザーを取得できませんでした。");
                return false;
            }
            this.LogOnUser = logOnUser;
            return true;
        }
        #endregion ログオンユーザ情報取得
        
        
        /// <returns>Boolean 値を返します。</returns>
        /// <summary>
        /// 差分有無
        /// </summary>
        public virtual bool IsUpdate
        {
            get
            {
                // A missing Target or Source counts as no change.
                if (Target == null || Source == null)
                {
                    return false;
                }
                // Whether anything changed is decided by BEEInvoiceRegistration.Equals, called on
                // Target with Source.
                return !Target.Equals(Source);
            }
        }
    }
}
