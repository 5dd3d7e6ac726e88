/*
 * Updates the company and contact details of an e-invoice registration. The constructor stores
 * Target and adds five constraints, with the nested field-freeze check fourth and the update
 * constraint last. Execute writes Target through the data-access Update without touching its
 * state, keeps the returned entity in BusinessResult and writes a detailed log of type
 * ExecuteApplication. The nested check freezes only RegistrationState, PeppolAccessInfo,
 * OneTimeKey, OneTimeKeyId and ActivationCode, so names, department, phone, mail, legal and
 * registration numbers and ManagementId may all change.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// 会社情報更新用
    /// </summary>
    internal class BCEInvoiceRegistrationMethodContext_Modify_CompanyInfo : BCEInvoiceRegistrationMethodContextBase<BusinessEntityResult<BEEInvoiceRegistration>>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="target">ターゲット</param>
        public BCEInvoiceRegistrationMethodContext_Modify_CompanyInfo(string methodCode, BEEInvoiceRegistration target)
            : base(new BusinessEntityResult<BEEInvoiceRegistration>(), methodCode)
        {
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
            // Unlike the activation, key, retry and usage contexts, this Execute assigns no
            // RegistrationState, so the value written is the one the nested check found equal to
            // Source.
            var result = this.BusinessResult;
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
                        || !string.Equals(target.PeppolAccessInfo, source.PeppolAccessInfo, System.StringComparison.Ordinal)
                        || !string.Equals(target.OneTimeKey, source.OneTimeKey, System.StringComparison.Ordinal)
                        || target.OneTimeKeyId != source.OneTimeKeyId
                        || !string.Equals(target.ActivationCode, source.ActivationCode, System.StringComparison.Ordinal))
                    {
                        // The condition short-circuits at the first differing frozen field, and
                        // the message is the same for every field, so it does not name which one
                        // changed.
                        throw new TormetoBCException(ErrorMessage);
                    }
                }
            }
        }
    }
}
