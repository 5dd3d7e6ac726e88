using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserMailNoticeCondition : BusinessEntityBase
    {
        public string AppId { get; set; }
        public string MailAccountCondition { get; set; }
        public int MailId { get; set; }
        public string NoticeType { get; set; }
        public string WithMailAccount { get; set; }
        public string WithUpdateLock { get; set; }
    }
}
