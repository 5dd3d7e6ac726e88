/*
 * Prepares and runs the activation update of an e-invoice registration. The constructor stores the
 * caller's entity as Target and adds five constraints to the list in a fixed order, with the
 * nested field-freeze check fourth and the update constraint last. Execute sets RegistrationState
 * to Activated and writes Target through the data-access Update. It keeps the returned entity in
 * the shared BusinessResult and writes a detailed operation log, whose type and summary come from
 * the overrides below. The nested check forbids changes to access info, company and contact
 * fields, legal and registration numbers, ManagementId and ActivationCode, but leaves
 * RegistrationState, OneTimeKey, OneTimeKeyId and TryCount free to differ.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// ステータス（アクティベート）登録用
    /// </summary>
    internal class BCEInvoiceRegistrationMethodContext_Modify_Activation : BCEInvoiceRegistrationMethodContextBase<BusinessEntityResult<BEEInvoiceRegistration>>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="target">ターゲット</param>
        public BCEInvoiceRegistrationMethodContext_Modify_Activation(string methodCode, BEEInvoiceRegistration target)
            : base(new BusinessEntityResult<BEEInvoiceRegistration>(), methodCode)
        {
            // Target has to be assigned here because the nested check reads it back through
            // context.Target and compares it with context.Source.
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
            // The nested check never compares RegistrationState, so any state the caller put on
            // Target is accepted and then replaced here by Activated before the write.
            this.Target.RegistrationState = BEEInvoiceRegistration.State.Activated;
            // 更新処理
            result.Target = DAFactory.Instance.CreateDAEInvoiceRegistration().Update(this.Target, out _);
            //ログ記録
            this.WriteLogWithDetail();
            // result.Target holds the entity that Update returned, which is not necessarily
            // this.Target itself; Update's out value is discarded.
            return result;
        }

        /// <summary>
        /// ログ区分
        /// </summary>
        protected override OperationLogType GetLogType
        {
            get
            {
                // The log type here is ExecuteApplication.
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
            return "アクティベートを実行";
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
                // A context that is not a BCMasterMethodContext skips every comparison and passes.
                var context = methodContext as BCMasterMethodContext;
                if (context != null)
                {
                    // Precondition: when Check is called, Target and Source must both be non-null
                    // BEEInvoiceRegistration objects, because the comparisons below read their
                    // properties directly.
                    var target = context.Target as BEEInvoiceRegistration;
                    var source = context.Source as BEEInvoiceRegistration;

                    // 更新対象外の項目 の最新化の状態が異なる場合NGとする。
                    if (!string.Equals(target.PeppolAccessInfo, source.PeppolAccessInfo, System.StringComparison.Ordinal)
                        || !string.Equals(target.CompanyName, source.CompanyName, System.StringComparison.Ordinal)
                        || !string.Equals(target.EnglishCompanyName, source.EnglishCompanyName, System.StringComparison.Ordinal)
                        || !string.Equals(target.Department, source.Department, System.StringComparison.Ordinal)
                        || !string.Equals(target.Name, source.Name, System.StringComparison.Ordinal)
                        || !string.Equals(target.EnglishName, source.EnglishName, System.StringComparison.Ordinal)
                        || !string.Equals(target.Tel, source.Tel, System.StringComparison.Ordinal)
                        || !string.Equals(target.MailAddress, source.MailAddress, System.StringComparison.Ordinal)
                        || !string.Equals(target.LegalNumber, source.LegalNumber, System.StringComparison.Ordinal)
                        || !string.Equals(target.RegistrationNumber, source.RegistrationNumber, System.StringComparison.Ordinal)
                        || target.ManagementId != source.ManagementId
                        || !string.Equals(target.ActivationCode, source.ActivationCode, System.StringComparison.Ordinal))
                    {
                        // Ordinal comparison is exact per character: "ABC" against "abc", or
                        // "03-1111" against "03-1111 ", differs and throws here. Two nulls count
                        // as equal, but null against "" does not.
                        throw new TormetoBCException(ErrorMessage);
                    }
                }
            }
        }
    }
}
