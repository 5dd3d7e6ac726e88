/*
 * Holds the outcome of a business operation: a status plus error code, message, inner result and
 * lazily built error-code details. Status is partly derived: a stored Success reads as Error
 * whenever a message is present, and setting a non-empty code on a successful result stores Error,
 * so filling in only code or message still gives a failing result. ErrorLevel is the same value
 * under another name.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務処理の結果です。状態とエラー情報を保持します。
    /// </summary>
    [Serializable]
    public class BusinessResult : IBusinessConstraintResult
    {
        private BusinessStatus m_Status;

        /// <summary>
        /// 結果状態を取得/設定します。既定は正常終了（None）で、状態を設定せずに
        /// エラーメッセージだけを設定した結果はエラーです。
        /// </summary>
        public BusinessStatus Status
        {
            // Example: with the stored status left at Success and ErrorMessage set to "x", Status
            // reads Error; a stored Warning stays Warning whatever the message.
            get { return m_Status == BusinessStatus.Success && !string.IsNullOrEmpty(this.ErrorMessage) ? BusinessStatus.Error : m_Status; }
            set { m_Status = value; }
        }

        /// <summary>エラーの程度（結果状態）を取得/設定します。結果を別の結果へ写すときに使います。</summary>
        public BusinessStatus ErrorLevel
        {
            get { return this.Status; }
            set { this.Status = value; }
        }

        private string m_ErrorCode;

        /// <summary>
        /// エラーコードを取得/設定します。正常終了の結果にエラーコードを設定すると、状態はエラーになります
        /// （メソッドコンテキストはエラーコードとメッセージだけを設定して失敗を伝えます）。
        /// </summary>
        public string ErrorCode
        {
            get { return m_ErrorCode; }
            set
            {
                m_ErrorCode = value;
                // The check reads the derived Status, so only a result still reporting Success is
                // switched; Warning, Abort and the others are kept.
                if (!string.IsNullOrEmpty(value) && this.Status == BusinessStatus.Success)
                {
                    this.Status = BusinessStatus.Error;
                }
            }
        }

        /// <summary>エラーメッセージを取得/設定します。</summary>
        public string ErrorMessage { get; set; }

        /// <summary>エラーの原因となった内部処理の結果を取得/設定します。</summary>
        public BusinessResult InnerResult { get; set; }

        private BusinessErrorCodeInfo m_ErrorCodeInfo;

        /// <summary>エラーコードの内訳を取得します。</summary>
        public BusinessErrorCodeInfo ErrorCodeInfo
        {
            // Built on first access and kept, so later reads return the same object bound to this
            // result.
            get { return m_ErrorCodeInfo ?? (m_ErrorCodeInfo = new BusinessErrorCodeInfo(this)); }
        }

        /// <summary>エラー情報を設定し、状態をエラーにします。</summary>
        public void SetErrorInfo(string errorCode, string errorMessage)
        {
            this.Status = BusinessStatus.Error;
            this.ErrorCode = errorCode;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>状態がエラーであるかを返します。</summary>
        public bool IsError()
        {
            // Only the value 1 counts, whichever alias set it; Warning, Abort, Lock and
            // SystemError are not errors here.
            return this.Status == BusinessStatus.Error;
        }
    }
}
