/*
 * Records a deletion request on an e-invoice registration by initializing the entity and writing
 * it back. The constructor stores Target and adds four constraints with no field-freeze check, so
 * the supplied entity may differ from the stored one in any field. Execute calls
 * Target.Initialize, passes Target to the data-access Update and keeps the returned entity in
 * BusinessResult. It then writes a plain log of type DeleteApplication.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// 削除申請用
    /// </summary>
    internal class BCEInvoiceRegistrationMethodContext_Modify_DeletionRequest : BCEInvoiceRegistrationMethodContextBase<BusinessEntityResult<BEEInvoiceRegistration>>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <param name="target">ターゲット</param>
        public BCEInvoiceRegistrationMethodContext_Modify_DeletionRequest(string methodCode, BEEInvoiceRegistration target)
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
            // Order matters below: Initialize runs before Update, so the values it sets on Target,
            // not the ones the caller supplied, are what gets written.
            var result = this.BusinessResult;
            // 電子インボイス情報のデフォルト値作成
            this.Target.Initialize();
            // 更新処理
            result.Target = DAFactory.Instance.CreateDAEInvoiceRegistration().Update(this.Target, out _);
            //ログ記録
            this.WriteLog();
            // The log written just above uses plain WriteLog, not the WriteLogWithDetail that most
            // of these contexts call.
            return result;
        }

        /// <summary>
        /// ログ区分
        /// </summary>
        protected override OperationLogType GetLogType
        {
            get
            {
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
            return "申請内容を削除";
        }
    }
}
