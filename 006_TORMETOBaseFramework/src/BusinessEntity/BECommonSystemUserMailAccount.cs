/*
 * Holds a system user's outgoing mail account: sender address and name, reply-to, SMTP server,
 * port, account and password, the authentication and encryption settings, and a status with
 * timestamps. GetInvalidMessage checks the string fields against their column lengths in a fixed
 * order and returns the first message, and Validate turns that into a yes or no.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserMailAccount : BusinessEntityBase, IBusinessEntityBase
    {
        public string Address { get; set; }
        public DateTime CreateTime { get; set; }
        public int Id { get; set; }
        public int MaxAddressCountPerMail { get; set; }
        public string Name { get; set; }
        public string ReplyTo { get; set; }
        public string SmtpAccount { get; set; }
        public SmtpAuthMethod SmtpAuthMethod { get; set; }
        public SmtpAuthMode SmtpAuthMode { get; set; }
        public SmtpConnectionEncryptType SmtpConnectionEncryptType { get; set; }
        public string SmtpPassword { get; set; }
        public int SmtpPort { get; set; }
        public string SmtpServer { get; set; }
        public SystemUserMailAccountStatus Status { get; set; }
        public string StatusMessage { get; set; }
        public string SystemUserId { get; set; }
        public string SystemUserName { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only strings are checked, and a null string always passes; numeric fields such as
            // SmtpPort and MaxAddressCountPerMail get no range check here.
            if (this.Address != null && 254 < this.Address.Length) return "Address は 254 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            // ReplyTo allows up to 1000 characters against 254 for Address, so a 300-character
            // value passes as ReplyTo but fails as Address.
            if (this.ReplyTo != null && 1000 < this.ReplyTo.Length) return "ReplyTo は 1000 文字以内で指定してください。";
            if (this.SmtpAccount != null && 254 < this.SmtpAccount.Length) return "SmtpAccount は 254 文字以内で指定してください。";
            if (this.SmtpPassword != null && 128 < this.SmtpPassword.Length) return "SmtpPassword は 128 文字以内で指定してください。";
            if (this.SmtpServer != null && 256 < this.SmtpServer.Length) return "SmtpServer は 256 文字以内で指定してください。";
            if (this.SystemUserId != null && 90 < this.SystemUserId.Length) return "SystemUserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
