/*
 * Writes an e-invoice registration back through the data-access Update while freezing almost every
 * field. The constructor stores Target and adds five constraints, with the nested field-freeze
 * check fourth. Execute only performs the update and keeps the returned entity in BusinessResult.
 * It sets no state, writes no operation log, and this class overrides neither the log type nor the
 * log summary. Of all the fields compared in any of these contexts, the nested check leaves only
 * TryCount free to differ.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// カウント更新用
    /// </summary>
    internal class BCEInvoiceRegistrationMethodContext_Modify_Count : BCEInvoiceRegistrationMethodContextBase<BusinessEntityResult<BEEInvoiceRegistration>>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="target">ターゲット</param>
        public BCEInvoiceRegistrationMethodContext_Modify_Count(string methodCode, BEEInvoiceRegistration target)
            : base(new BusinessEntityResult<BEEInvoiceRegistration>(), methodCode)
        {
            // Target is what the nested check reads back via context.Target; without it, the
            // comparisons would have nothing to read.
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
            // No WriteLog or WriteLogWithDetail call follows, so an update through this context
            // leaves no operation log entry from this class.
            var result = this.BusinessResult;
            // 更新処理
            result.Target = DAFactory.Instance.CreateDAEInvoiceRegistration().Update(this.Target, out _);
            // The returned result carries the entity that Update gave back, and Update's out value
            // is discarded.
            return result;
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
                        // Because the condition short-circuits, the first differing field raises
                        // this exception, and the message is the same whichever field it was.
                        throw new TormetoBCException(ErrorMessage);
                    }
                }
            }
        }
    }
}
