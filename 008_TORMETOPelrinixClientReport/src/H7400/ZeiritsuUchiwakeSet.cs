/*
 * Holds one tax rate and its tax kind for the per-rate breakdown, with a typed Clone.
 */
using System;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// XMLに出力される内訳情報に含めるクラスです。
    /// </summary>
    public class ZeiritsuUchiwakeSet : ICloneable
    {
        private decimal m_UriageZeiRitsu;
        private TaxKind m_UriageZeiSyubetsu;

        /// <summary>
        /// 税率（%は含めません）
        /// </summary>
        public decimal UriageZeiRitsu
        {
            get
            {
                return m_UriageZeiRitsu;
            }
            set
            {
                m_UriageZeiRitsu = value;
            }
        }

        /// <summary>
        /// 軽減税率
        /// </summary>
        public TaxKind UriageZeiSyubetsu
        {
            get
            {
                return m_UriageZeiSyubetsu;
            }
            set
            {
                m_UriageZeiSyubetsu = value;
            }
        }

        /// <summary>
        /// MemberwiseClone copies both fields into a new instance, so setting the copy's rate or
        /// kind leaves the original unchanged.
        /// </summary>
        public ZeiritsuUchiwakeSet Clone()
        {
            return (ZeiritsuUchiwakeSet)MemberwiseClone();
        }

        /// <summary>
        /// The explicit ICloneable member forwards to the typed Clone, so both paths return the
        /// same kind of copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
