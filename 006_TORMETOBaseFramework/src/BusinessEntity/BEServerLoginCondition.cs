using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEServerLoginCondition : BusinessEntityBase
    {
        /// <summary>Windows 認証のログインだけ（true）・SQL Server 認証だけ（false）。null なら絞り込みません。</summary>
        public bool? WindowsCertification { get; set; }
    }
}
