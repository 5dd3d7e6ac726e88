using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEStringRangeCondition : BusinessEntityBase
    {
        public bool EqualFrom { get; set; }
        public bool EqualTo { get; set; }
        public string From { get; set; }
        public bool IsEmpty { get; set; }
        public string To { get; set; }
    }
}
