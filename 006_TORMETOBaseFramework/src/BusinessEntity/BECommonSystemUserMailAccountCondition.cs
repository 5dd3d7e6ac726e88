using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserMailAccountCondition : BusinessEntityBase
    {
        public int Id { get; set; }
        public string NoticeCondition { get; set; }
        public short Status { get; set; }
        public string SystemUserCondition { get; set; }
        public string SystemUserId { get; set; }
    }
}
