/*
 * Holds one summary row per ABC rank: the rank's count, its sales, and its share of each as a
 * percent, with running totals carried down through the ranks. By its summary, HeikinUriage is
 * period sales divided by count, so a rank of 3 items selling 900 in total averages 300.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣランキング表（得意先別・商品別）の１行（ランクごとの集計）です。
    /// </summary>
    [Serializable]
    public class BEHP400 : BusinessEntityBase
    {
        /// <summary>ランク</summary>
        public string Rank { get; set; }

        /// <summary>ランク条件（売上累計構成比の上限 %）</summary>
        public decimal RankJyoken { get; set; }

        /// <summary>件数</summary>
        public int Kensu { get; set; }

        /// <summary>件数の構成比 %</summary>
        public decimal KoseiRitsuKensu { get; set; }

        /// <summary>期間売上</summary>
        public decimal KikanUriage { get; set; }

        /// <summary>期間売上の構成比 %</summary>
        public decimal KoseiRitsuKikanUriage { get; set; }

        /// <summary>平均売上（期間売上÷件数）</summary>
        public decimal HeikinUriage { get; set; }

        /// <summary>最高売上</summary>
        public decimal SaikoUriage { get; set; }

        /// <summary>最低売上</summary>
        public decimal SaiteUriage { get; set; }

        /// <summary>件数累計</summary>
        public int KensuRuikei { get; set; }

        /// <summary>件数累計の構成比 %</summary>
        public decimal KoseiRitsuKensuRuikei { get; set; }

        /// <summary>売上累計</summary>
        public decimal UriageRuikei { get; set; }

        /// <summary>売上累計の構成比 %</summary>
        public decimal KoseiRitsuUriageRuikei { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEHP400 Clone()
        {
            // The new modifier hides the base Clone, so the typed copy comes back only through a
            // BEHP400 reference. The cast needs base.Clone to return an object of this runtime
            // type.
            return (BEHP400)base.Clone();
        }
    }
}
