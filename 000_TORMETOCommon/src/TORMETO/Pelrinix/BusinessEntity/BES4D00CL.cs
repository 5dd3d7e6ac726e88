using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入行列表の計算の結果（列と行）です。
    /// </summary>
    [Serializable]
    public class BES4D00CL : BusinessEntityBase
    {
        /// <summary>列</summary>
        public List<BES4D00Column> Columns { get; set; } = new List<BES4D00Column>();

        /// <summary>行</summary>
        public List<BES4D00> EntityData { get; set; } = new List<BES4D00>();
    }
}
