namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// このエディションに対するライセンスキーが登録されていない場合にエラーと
    /// なることを示す制約式です。
    /// </summary>
    internal class SessionConstraintLicenseAvailable : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "305";
        private const string ErrorMessage = "このエディションに対するライセンス情報が登録されていません。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// Administrator clients and web environments return at once. Any other logon needs edition
        /// info that loads and has Status Purchased, or error 305 is set.
        /// </summary>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var beContext = methodContext as BCCommonSessionMethodContext;

            if (beContext.Condition.ClientType == LogOnClientType.Admin)
            {
                return;
            }

            if (Services.ServiceEnvironment.IsWeb)
            {
                return;
            }

            bool available = false;
            // If the edition info fails to load, available stays false and the logon is treated
            // like one on an unpurchased edition.
            if (beContext.RetrieveEditionInfo())
            {
                available = beContext.EditionInfo.Status == EditionStatus.Purchased;
            }

            if (!available)
            {
                string errorMessage = ErrorMessage;

                // 業務エラーを設定
                beContext.SetConstraintError(ErrorCode, errorMessage);
            }
        }

        #endregion
    }
}
