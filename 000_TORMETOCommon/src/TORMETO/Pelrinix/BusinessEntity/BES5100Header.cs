using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細書の支払先の見出し（前月残高、精算期間の仕入・支払、差引残高）です。
    /// </summary>
    [Serializable]
    public class BES5100Header : BusinessEntityBase
    {
        /// <summary>支払先の情報</summary>
        public BES5100ShiresakiInfo S5100ShiharaisakiInfo { get; set; } = new BES5100ShiresakiInfo();

        /// <summary>期間の仕入の集計</summary>
        public BES5100NYKInfo S5100NYKInfo { get; set; } = new BES5100NYKInfo();

        /// <summary>期間の支払の集計</summary>
        public BES5100SKNInfo S5100SKNInfo { get; set; } = new BES5100SKNInfo();

        /// <summary>前月残高（精算期間の初めの前日の残高）</summary>
        public decimal ZengetsuZandaka { get; set; }

        /// <summary>支払先の明細書のページ数</summary>
        public int PageTotal { get; set; }

        /// <summary>差引残高（前月残高－期間の支払＋期間の仕入（税込））</summary>
        public decimal SashihikiZandaka { get; set; }
    }
}
