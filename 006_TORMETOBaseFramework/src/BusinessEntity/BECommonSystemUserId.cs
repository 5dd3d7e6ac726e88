using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserId : BusinessEntityBase
    {

        public string NewPasswordRequired { get; set; }
        public string Salt { get; set; }
        public int UserId { get; set; }
        public string ValidPasswordSpan { get; set; }
    }
}
