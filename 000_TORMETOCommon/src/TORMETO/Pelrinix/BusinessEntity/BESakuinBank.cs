using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 口座マスターの参照画面で選んだ口座です。
    /// </summary>
    [Serializable]
    public class BESakuinBank : BusinessEntityBase
    {
        /// <summary>口座コード</summary>
        public string KozaCode { get; set; }

        /// <summary>口座名</summary>
        public string KozaMei { get; set; }
    }
}
