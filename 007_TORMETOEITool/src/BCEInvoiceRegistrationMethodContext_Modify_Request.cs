/*
 * Submits the registration request. The constructor registers, in order, null, spec, existence,
 * unchanged-field and update constraints against the given target. Execute sets the target's state
 * to Reception, saves it through the data-access layer, and writes an Other1 operation log with
 * old and new values. The existence constraint loads the stored record into Source, which the
 * unchanged-field check and the detail log both read, so it must stay ahead of them.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Data;
using TORMETO.BaseFramework.TransactionControl;

namespace TORMETO.EITool
{
    class BCEInvoiceRegistrationMethodContext_Modify_Request : BCEInvoiceRegistrationMethodContextBase<BusinessEntityResult<BEEInvoiceRegistration>>
    {
        #region インスタンス変数

        #endregion インスタンス変数

        #region コンストラクタ

        #region デフォルトコンストラクタ（基底クラスのデフォルトコンストラクタの直接呼出禁止）

        #endregion デフォルトコンストラクタ（基底クラスのデフォルトコンストラクタの直接呼出禁止）

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode">methodCode を指定してください。</param>
        /// <param name="target">BEEInvoiceRegistration を指定してください。</param>
        public BCEInvoiceRegistrationMethodContext_Modify_Request(string methodCode, BEEInvoiceRegistration target)
            : base(new BusinessEntityResult<BEEInvoiceRegistration>(), methodCode)
        {
            this.Target = target;

            // 整合性制約
            this.Constraints.Add(new ExceptionConstraintNotNull());
            this.Constraints.Add(new ExceptionConstraintSpec());
            this.Constraints.Add(new ExceptionConstraintEInvoiceRegistrationExist());
            this.Constraints.Add(new ExceptionConstraintEInvoiceRegistrationInvalidChange());
            this.Constraints.Add(new ConstraintUpdate());
        }

        #endregion コンストラクタ

        #region 相関チェック制約
        /// <summary>
        /// 相関チェック制約クラス
        /// </summary>
        /// <remarks>
        /// チェック内容<para/>
        /// 更新対象外の項目（アクセス情報、ワンタイムキー、ワンタイムキーID、試行回数）が変更されていないことをチェックします。
        /// </remarks>
        internal sealed class ExceptionConstraintEInvoiceRegistrationInvalidChange : IBusinessConstraint
        {
            /// <summary>
            /// エラーメッセージ
            /// </summary>
            private const string ErrorMessage = "更新対象外の項目を変更することはできません。";

            /// <summary>
            /// チェック実行
            /// </summary>
            /// <param name="methodContext">BCMethodContext を指定します。</param>
            public void Check(BCMethodContext methodContext)
            {
                BCMasterMethodContext context = methodContext as BCMasterMethodContext;
                if (context != null)
                {
                    // Source is non-null here only because the existence constraint ran first;
                    // without it these comparisons would fail with NullReferenceException.
                    BEEInvoiceRegistration target = (BEEInvoiceRegistration)context.Target;
                    BEEInvoiceRegistration source = (BEEInvoiceRegistration)context.Source;
                    // Ordinal String.Equals treats two nulls as equal but null and an empty string
                    // as different; OneTimeKeyId is compared with != instead.
                    if (!String.Equals(target.PeppolAccessInfo, source.PeppolAccessInfo, StringComparison.Ordinal)
                        || !String.Equals(target.OneTimeKey, source.OneTimeKey, StringComparison.Ordinal)
                        || target.OneTimeKeyId != source.OneTimeKeyId
                        || !String.Equals(target.TryCount, source.TryCount, StringComparison.Ordinal))
                    {
                        throw new TormetoBCException(ErrorMessage);
                    }
                }
            }
        }
        #endregion 相関チェック制約

        #endregion コンストラクタ

        #region 入力チェック
        /// <summary>
        /// 新しい状態への保存
        /// </summary>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        public override BusinessEntityResult<BEEInvoiceRegistration> Execute()
        {
            BusinessEntityResult<BEEInvoiceRegistration> result = (BusinessEntityResult<BEEInvoiceRegistration>)BusinessResult;

            //申請状態変更
            Target.RegistrationState = BEEInvoiceRegistration.State.Reception;

            int rowCount;
            // The state is set on Target before Update, so the stored row and the new value in the
            // detail log both carry Reception; rowCount is not checked.
            result.Target = DAFactory.Instance.CreateDAEInvoiceRegistration().Update(this.Target, out rowCount);

            //操作ログ記録
            WriteLogWithDetail();

            // The log was written just before this return; a logging failure appears only as a
            // constraint error, not as an exception.
            return result;
        }
        #endregion 入力チェック

        #region 履歴出力

        /// <summary>
        /// 操作ログ記録種別
        /// </summary>
        protected override OperationLogType GetLogType
        {
            get { return OperationLogType.Other1; }
        }

        /// <summary>
        /// ログテキスト作成
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>String を返します。</returns>
        protected override string CreateLogSummary(BEEInvoiceRegistration target)
        {
            // The format string has no placeholders, so the fixed text is returned unchanged.
            return string.Format("新規申請を実行");
        }
        #endregion 履歴出力
    }
}
