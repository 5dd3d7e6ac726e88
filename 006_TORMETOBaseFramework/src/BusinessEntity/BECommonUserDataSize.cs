using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUserDataSize : BusinessEntityBase
    {
        public UserDataType DataType { get; set; }
        public string DatabaseName { get; set; }
        public long Size { get; set; }
    }
}
