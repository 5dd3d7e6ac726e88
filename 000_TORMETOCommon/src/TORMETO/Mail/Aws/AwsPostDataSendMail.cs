using System.Collections.Generic;

namespace TORMETO.Mail.Aws
{
    /// <summary>
    /// メール送信サービスに渡す1通のメールです。
    /// </summary>
    public class AwsPostDataSendMail
    {
        /// <summary>件名</summary>
        public string Title { get; set; }

        /// <summary>本文</summary>
        public string Message { get; set; }

        /// <summary>差出人（アドレスのローカル部）</summary>
        public string SenderName { get; set; }

        /// <summary>差出人の表示名</summary>
        public string FriendlyName { get; set; }

        /// <summary>宛先</summary>
        public List<string> ToAddresses { get; } = new List<string>();
    }
}
