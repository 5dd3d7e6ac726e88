using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積入力の見積書１件の合計（明細の金額・外税の合計と端数の補正）です。
    /// </summary>
    [Serializable]
    public partial class BEInputMITT : BusinessEntityBase
    {
        /// <summary>金額合計（税抜）</summary>
        public decimal KingakuGokei { get; set; }

        /// <summary>外税合計</summary>
        public decimal SotoZeiGokei { get; set; }

        /// <summary>補正額</summary>
        public decimal Hosei { get; set; }
    }
}
