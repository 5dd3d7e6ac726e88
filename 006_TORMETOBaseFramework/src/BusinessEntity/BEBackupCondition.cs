using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEBackupCondition : BusinessEntityBase
    {
        public bool IsNecessaryEncryption { get; set; }
        public bool UseAutoEncryption { get; set; }
    }
}
