/*
 * Carries a failed electronic invoice API call as a DbException, adding the HTTP status, an error
 * code, a detail message, an HTTP-error flag and the response headers. Each constructor call, the
 * message-only overload included, writes an error entry through the shared logger straight away,
 * whether or not the instance is thrown.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Net;

namespace TORMETO.EITool {
    /// <summary>
    /// 電子インボイスAPIをコールした時の例外クラス
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("StatusCode = {StatusCode}, ErrorCode = {ErrorCode}, Message = {Message}, DetailMessage = {DetailMessage}, IsHttpError = {IsHttpError}")]
    public sealed class EInvoiceApiException : DbException {
        /// <summary>
        /// ロガー
        /// </summary>
        static readonly EInvoiceLogger Logger = EInvoiceLogger.GetInstance();

        /// <summary>
        /// HTTPのレスポンスコードの取得
        /// </summary>
        public HttpStatusCode? StatusCode {
            // Null unless the caller passes a status; the message-only constructor always leaves
            // it null and IsHttpError false.
            get;
            private set;
        }

        /// <summary>
        /// エラーコードの取得
        /// </summary>
        public string ErrorCode {
            get;
            private set;
        }

        /// <summary>
        /// 詳細メッセージの取得
        /// </summary>
        public string DetailMessage {
            get;
            private set;
        }

        /// <summary>
        /// HTTPエラーか否かの取得
        /// </summary>
        public bool IsHttpError {
            get;
            private set;
        }

        /// <summary>
        /// レスポンスヘッダーの取得
        /// </summary>
        public IDictionary<string, string> ResponseHeaders {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EInvoiceApiException(HttpStatusCode? statusCode, string errorCode, string message, string detailMessage = null, System.Exception innerException = null, bool isHttpError = false, IDictionary<string, string> responseHeaders = null)
            : base(message, innerException) {
            StatusCode = statusCode;
            ErrorCode = errorCode;
            DetailMessage = detailMessage;
            IsHttpError = isHttpError;
            ResponseHeaders = responseHeaders;
            // Logging happens at construction, so even an instance created only for inspection
            // writes a log entry.
            Logger.Error(this, "");
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EInvoiceApiException(string message)
            : this(null, null, message, null, null, false, null) { }
    }
}
