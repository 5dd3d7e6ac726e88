using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECache : BusinessEntityBase
    {
        public byte[] Data { get; set; }
        public System.Guid Key { get; set; }
        public string Name { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
