using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonProgramPermSchema : BusinessEntityBase
    {
        public List<BECommonProgramPermSchema> Children { get; set; } = new List<BECommonProgramPermSchema>();
        public short Order { get; set; }
        public string ParentProgramId { get; set; }
        public BEProgram Program { get; set; }
        public string ProgramId { get; set; }
        /// <summary>このプログラムで設定できる権限の種類。</summary>
        public List<BECommonProgramPermType> ProgramPermTypes { get; set; } = new List<BECommonProgramPermType>();
        public string ReferenceProgramId { get; set; }
        public bool ReferredBy { get; set; }

        /// <summary>子のプログラムがあるとき true。</summary>
        public bool HasChild()
        {
            return this.Children != null && this.Children.Count != 0;
        }
    }
}
