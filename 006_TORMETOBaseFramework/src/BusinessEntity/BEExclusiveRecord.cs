using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEExclusiveRecord : BusinessEntityBase
    {
        public string ComputerName { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string ProgramDetails { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public int TargetId { get; set; }
        public MultipleKey TargetMultipleKey { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
    }
}
