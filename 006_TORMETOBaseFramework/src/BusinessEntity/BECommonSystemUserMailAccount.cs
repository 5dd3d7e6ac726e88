using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserMailAccount : BusinessEntityBase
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
    }
}
