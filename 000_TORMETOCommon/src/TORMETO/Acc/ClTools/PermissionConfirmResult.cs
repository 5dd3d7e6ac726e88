/*
 * Pairs a success flag with an error message; both are set once in the constructor.
 */
namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 権限の確認の結果です。
    /// </summary>
    public class PermissionConfirmResult
    {
        public PermissionConfirmResult(bool success, string errorMessage)
        {
            this.Success = success;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>権限があるか</summary>
        public bool Success { get; private set; }

        /// <summary>権限がないときの理由</summary>
        public string ErrorMessage { get; private set; }
    }
}
