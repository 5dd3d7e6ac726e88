/*
 * Resubmits an e-invoice registration application by setting its state to Reception and writing it
 * back. The constructor stores Target and adds five constraints, with the nested field-freeze
 * check fourth and the update constraint last. Execute sets the state and calls the data-access
 * Update. It keeps the returned entity in BusinessResult and writes a detailed log of type
 * ExecuteApplication. The nested check freezes only RegistrationState, OneTimeKey, OneTimeKeyId
 * and PeppolAccessInfo, so company, contact, numbering and activation fields can be corrected in
 * the same call.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// 申請再送信用
    /// </summary>
    internal class BCEInvoiceRegistrationMethodContext_Modify_Retry : BCEInvoiceRegistrationMethodContextBase<BusinessEntityResult<BEEInvoiceRegistration>>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="target">ターゲット</param>
        public BCEInvoiceRegistrationMethodContext_Modify_Retry(string methodCode, BEEInvoiceRegistration target)
            : base(new BusinessEntityResult<BEEInvoiceRegistration>(), methodCode)
        {
            // Target is what the nested check reads back via context.Target.
            this.Target = target;
            // 制約を生成して登録
            this.Constraints.Add(new ExceptionConstraintNotNull());
            this.Constraints.Add(new ExceptionConstraintSpec());
            this.Constraints.Add(new ExceptionConstraintEInvoiceRegistrationExist());
            this.Constraints.Add(new ExceptionConstraintEInvoiceRegistrationInvalidChange());
            this.Constraints.Add(new ConstraintUpdate());
        }

        /// <summary>
        /// 処理実行メソッド
        /// </summary>
        /// <returns>ビジネスエンティティ結果</returns>
        public override BusinessEntityResult<BEEInvoiceRegistration> Execute()
        {
            var result = this.BusinessResult;
            // The caller's RegistrationState must still equal Source for the nested check, but
            // Update always writes Reception because of this assignment.
            this.Target.RegistrationState = BEEInvoiceRegistration.State.Reception;
            // 更新処理
            result.Target = DAFactory.Instance.CreateDAEInvoiceRegistration().Update(this.Target, out _);
            //ログ記録
            this.WriteLogWithDetail();
            return result;
        }

        /// <summary>
        /// ログ区分
        /// </summary>
        protected override OperationLogType GetLogType
        {
            get
            {
                // Company-info edits use this same ExecuteApplication type.
                return OperationLogType.ExecuteApplication;
            }
        }

        /// <summary>
        /// ログ摘要作成
        /// </summary>
        /// <param name="target">ターゲット</param>
        /// <returns>ログ摘要</returns>
        protected override string CreateLogSummary(BEEInvoiceRegistration target)
        {
            // The company-info context uses this same summary and log type, so a log entry alone
            // does not tell a retry from a company-info edit.
            return "申請内容を修正";
        }

        /// <summary>
        /// 制約：電子インボイス登録情報 情報の射影とデータベースの値が異なる場合例外
        /// </summary>
        internal sealed class ExceptionConstraintEInvoiceRegistrationInvalidChange : IBusinessConstraint
        {
            /// <summary>
            /// エラーメッセージ
            /// </summary>
            private const string ErrorMessage = @"更新対象外の項目を変更することはできません。";

            /// <summary>
            /// 制約を検査します。
            /// </summary>
            /// <param name="methodContext">検査対象のメソッドコンテキスト</param>
            public void Check(BCMethodContext methodContext)
            {
                // A context that is not a BCMasterMethodContext passes without any comparison.
                var context = methodContext as BCMasterMethodContext;
                if (context != null)
                {
                    // Precondition: Target and Source must both be non-null BEEInvoiceRegistration
                    // objects when Check runs.
                    var target = context.Target as BEEInvoiceRegistration;
                    var source = context.Source as BEEInvoiceRegistration;

                    // 更新対象外の項目 の最新化の状態が異なる場合NGとする。
                    if (target.RegistrationState != source.RegistrationState
                        || !string.Equals(target.OneTimeKey, source.OneTimeKey, System.StringComparison.Ordinal)
                        || target.OneTimeKeyId != source.OneTimeKeyId
                        || !string.Equals(target.PeppolAccessInfo, source.PeppolAccessInfo, System.StringComparison.Ordinal))
                    {
                        // The message is the same whichever of the four fields differed.
                        throw new TormetoBCException(ErrorMessage);
                    }
                }
            }
        }
    }
}
