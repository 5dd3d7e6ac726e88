using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求書の請求先の見出し（前回請求額、請求期間の入金・売上、差引残高、請求先の情報）です。
    /// </summary>
    [Serializable]
    public class BEH5100Header : BusinessEntityBase
    {
        /// <summary>請求先の情報</summary>
        public BEH5100TokuisakiInfo H5100SeikyusakiInfo { get; set; } = new BEH5100TokuisakiInfo();

        /// <summary>期間の売上の集計</summary>
        public BEH5100SYKInfo H5100SYKInfo { get; set; } = new BEH5100SYKInfo();

        /// <summary>期間の売上の税率ごとの集計</summary>
        public List<BEH5100SYKInfo> ZeiritsuBetsuSYKInfoCollection { get; set; } = new List<BEH5100SYKInfo>();

        /// <summary>期間の入金の集計</summary>
        public BEH5100NKNInfo H5100NKNInfo { get; set; } = new BEH5100NKNInfo();

        /// <summary>前回請求額</summary>
        public decimal ZenkaiSeikyugaku { get; set; }

        /// <summary>差引残高（今回請求額：前回請求額－入金＋税込売上）</summary>
        public decimal SashihikiZandaka { get; set; }

        /// <summary>請求日（請求期間の終わり）</summary>
        public IntDate Seikyubi { get; set; }

        /// <summary>請求先の請求書のページ数</summary>
        public int PageTotal { get; set; }
    }
}
