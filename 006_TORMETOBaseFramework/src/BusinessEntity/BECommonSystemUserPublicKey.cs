using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserPublicKey : BusinessEntityBase
    {
        public string ComputerId { get; set; }
        public bool Excluded { get; set; }
        public string KeyName { get; set; }
        public string PublicKey { get; set; }
        public string Sid { get; set; }
        public string SystemUserId { get; set; }
        public string MultipleKey { get; set; }
    }
}
