using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>Windows のドメインの一覧です。</summary>
    [Serializable]
    public class BEWindowsDomainCollection : List<BEWindowsDomain>
    {
    }
}
