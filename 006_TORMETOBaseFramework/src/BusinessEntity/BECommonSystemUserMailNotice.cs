using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserMailNotice : BusinessEntityBase
    {
        public string AppId { get; set; }
        public BECommonSystemUserMailAccount MailAccount { get; set; }
        public int MailId { get; set; }
        public string Name { get; set; }
        public string NoticeType { get; set; }
        public List<string> ProgramIds { get; set; } = new List<string>();
    }
}
