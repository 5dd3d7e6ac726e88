using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上帳（H7600）の伝票ごと・日ごとの１行です：税の区分ごとの売上額、税額と合計。
    /// </summary>
    [Serializable]
    public class BEH7600Gokei : BEH7600
    {
        /// <summary>免税売上</summary>
        public decimal MenZeiUriage { get; set; }

        /// <summary>外税売上</summary>
        public decimal SotoZeiUriage { get; set; }

        /// <summary>内税売上</summary>
        public decimal UchiZeiUriage { get; set; }

        /// <summary>非課税売上</summary>
        public decimal HiKazeiUriage { get; set; }
    }
}
