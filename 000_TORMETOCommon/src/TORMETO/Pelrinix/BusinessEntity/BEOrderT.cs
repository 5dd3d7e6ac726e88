using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注伝票（注文書）の合計です。発注の金額は税抜で、消費税は外税として合計します。
    /// </summary>
    [Serializable]
    public class BEOrderT : BusinessEntityBase
    {
        /// <summary>金額の合計</summary>
        public decimal KingakuGokei { get; set; }

        /// <summary>内税の合計</summary>
        public decimal UchiZeiGokei { get; set; }

        /// <summary>外税の合計</summary>
        public decimal SotoZeiGokei { get; set; }
    }
}
