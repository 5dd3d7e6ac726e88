using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserMailAccountCondition : BusinessEntityBase
    {
        public int Id { get; set; }
        public BECommonSystemUserMailNoticeCondition NoticeCondition { get; set; }
        public short Status { get; set; }
        public BECommonSystemUserCondition SystemUserCondition { get; set; }
        public Common.BEConditionString SystemUserId { get; set; }
    }
}
