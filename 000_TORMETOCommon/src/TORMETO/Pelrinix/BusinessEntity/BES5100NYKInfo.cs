using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細書の精算期間の仕入の集計（税込・外税・端数の調整・伝票の数）です。
    /// </summary>
    [Serializable]
    public class BES5100NYKInfo : BusinessEntityBase
    {
        /// <summary>期間の仕入（税込）</summary>
        public decimal KikanShireZeikomi { get; set; }

        /// <summary>期間の仕入の外税</summary>
        public decimal KikanShireSotozei { get; set; }

        /// <summary>期間の仕入の税の端数の調整額</summary>
        public decimal KikanShireHasu { get; set; }

        /// <summary>期間の仕入伝票の数</summary>
        public int KikanShireDenpyosu { get; set; }
    }
}
