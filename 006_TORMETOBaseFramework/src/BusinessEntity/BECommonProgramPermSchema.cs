using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonProgramPermSchema : BusinessEntityBase
    {
        public List<BECommonProgramPermSchema> Children { get; set; }
        public bool HasChild { get; set; }
        public short Order { get; set; }
        public string ParentProgramId { get; set; }
        public BEProgram Program { get; set; }
        public string ProgramId { get; set; }
        public string ProgramPermTypes { get; set; }
        public string ReferenceProgramId { get; set; }
        public bool ReferredBy { get; set; }
    }
}
