/*
 * Holds a mail service response and turns it into the user message for a given address.
 */
using System.Collections.Generic;

namespace TORMETO.Mail.Aws
{
    /// <summary>
    /// メール送信サービスの応答です。送れなかった宛先とその理由を持ちます。
    /// </summary>
    public class AwsSendMailResult
    {
        /// <summary>宛先ごとの送信できなかった理由</summary>
        public Dictionary<string, string> RejectedAddresses { get; } = new Dictionary<string, string>();

        /// <summary>宛先によらない失敗の理由（なければ空）</summary>
        public string FailureReason { get; set; } = string.Empty;

        /// <summary>
        /// 宛先に送れなかったときの利用者向けメッセージを返します。送れたときは空文字列です。
        /// </summary>
        /// <param name="address">宛先</param>
        /// <param name="unknownError">宛先によらない失敗のとき true</param>
        public string GetErrorMessage(string address, out bool unknownError)
        {
            // A general failure takes precedence: any non-empty FailureReason is reported for
            // every address, with unknownError set to true.
            unknownError = !string.IsNullOrEmpty(this.FailureReason);
            if (unknownError)
            {
                return "メールを送信できませんでした。" + this.FailureReason;
            }
            string reason;
            // A null address skips the lookup, because Dictionary throws on a null key.
            if (address != null && this.RejectedAddresses.TryGetValue(address, out reason))
            {
                return "メールアドレス[" + address + "]に送信できませんでした。" + reason;
            }
            // An empty string means the mail was sent to this address.
            return string.Empty;
        }
    }
}
