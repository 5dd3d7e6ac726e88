using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserMailNoticeCondition : BusinessEntityBase
    {
        public Common.BEConditionString AppId { get; set; }
        public BECommonSystemUserMailAccountCondition MailAccountCondition { get; set; }
        public Common.BEConditionParameter<int> MailId { get; set; }
        public Common.BEConditionString NoticeType { get; set; }
        public bool WithMailAccount { get; set; }
        public bool WithUpdateLock { get; set; }
    }
}
