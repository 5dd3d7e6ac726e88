/*
 * Writes an imported e-invoice registration back through the data-access Update. The constructor
 * stores Target and adds four constraints with no field-freeze check, so every field, state and
 * keys included, may differ from the stored record. Execute performs the update, keeps the
 * returned entity in BusinessResult and writes a detailed log. Unlike the deletion request, it
 * neither calls Initialize nor sets a state, so the imported values are written as supplied.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// EInvoice情報インポート用メソッドコンテキスト
    /// </summary>
    internal class BCEInvoiceRegistrationMethodContext_Modify_Import : BCEInvoiceRegistrationMethodContextBase<BusinessEntityResult<BEEInvoiceRegistration>>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="target">ターゲット</param>
        public BCEInvoiceRegistrationMethodContext_Modify_Import(string methodCode, BEEInvoiceRegistration target)
            : base(new BusinessEntityResult<BEEInvoiceRegistration>(), methodCode)
        {
            this.Target = target;
            // 制約を生成して登録
            this.Constraints.Add(new ExceptionConstraintNotNull());
            this.Constraints.Add(new ExceptionConstraintSpec());
            this.Constraints.Add(new ExceptionConstraintEInvoiceRegistrationExist());
            this.Constraints.Add(new ConstraintUpdate());
        }

        /// <summary>
        /// 処理実行メソッド
        /// </summary>
        /// <returns>ビジネスエンティティ結果</returns>
        public override BusinessEntityResult<BEEInvoiceRegistration> Execute()
        {
            // Target goes to Update exactly as the caller built it, because nothing in Execute
            // changes it first.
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
                // Import entries are logged with the DeleteApplication type, the same one the
                // deletion request returns.
                return OperationLogType.DeleteApplication;
            }
        }

        /// <summary>
        /// ログ摘要作成
        /// </summary>
        /// <param name="target">ターゲット</param>
        /// <returns>ログ摘要</returns>
        protected override string CreateLogSummary(BEEInvoiceRegistration target)
        {
            return "デジタルインボイス情報のインポートを実行";
        }
    }
}
