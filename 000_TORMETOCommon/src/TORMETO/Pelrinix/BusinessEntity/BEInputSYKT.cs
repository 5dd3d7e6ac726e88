using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上伝票の合計です。
    /// </summary>
    [Serializable]
    public class BEInputSYKT : BusinessEntityBase
    {
        /// <summary>売上の合計（明細の金額の合計。内税なら税を含みます）</summary>
        public decimal UriageGokei { get; set; }

        /// <summary>外税の合計</summary>
        public decimal SotoZeiGokei { get; set; }

        /// <summary>内税の合計</summary>
        public decimal UchiZeiGokei { get; set; }

        /// <summary>外税の端数の補正</summary>
        public decimal Hosei { get; set; }

        /// <summary>内税の端数の補正</summary>
        public decimal UchiZeiHosei { get; set; }
    }
}
