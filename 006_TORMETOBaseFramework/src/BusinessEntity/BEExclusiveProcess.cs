using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEExclusiveProcess : BusinessEntityBase
    {
        public string AppId { get; set; }
        public string ClearSecureValues { get; set; }
        public string ComputerName { get; set; }
        public string DataArea { get; set; }
        public DataAreaLockMode DataAreaLockMode { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string ProgramId { get; set; }
        public ProgramLockMode ProgramLockMode { get; set; }
        public string ProgramName { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
    }
}
