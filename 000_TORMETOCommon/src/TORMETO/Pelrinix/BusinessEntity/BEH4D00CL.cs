using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上行列表の計算結果（列と行）です。
    /// </summary>
    [Serializable]
    public class BEH4D00CL : BusinessEntityBase
    {
        /// <summary>列</summary>
        public List<BEH4D00Column> Columns { get; set; } = new List<BEH4D00Column>();

        /// <summary>行</summary>
        public List<BEH4D00> EntityData { get; set; } = new List<BEH4D00>();
    }
}
