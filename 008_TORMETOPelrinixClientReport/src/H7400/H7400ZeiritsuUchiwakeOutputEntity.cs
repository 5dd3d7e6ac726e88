/*
 * Holds one row of tax-rate breakdown totals: a sales tax rate with its tax kind, the sales
 * amount, the consumption tax total and the tax-included sales amount. Each value is a plain field
 * behind a read-write property, with no validation or calculation. The one derived member,
 * UchiSyohizeiTo, returns whatever SyohizeiTo currently holds. Fields start at zero, or at the
 * TaxKind default, until a caller sets them.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 税率別内訳書の集計情報を保持するためのクラスです。
    /// </summary>
    public class H7400ZeiritsuUchiwakeOutputEntity
    {
        #region メンバ変数

        /// <summary>
        /// 売上税率
        /// </summary>
        private decimal m_UriageZeiRitsu;

        /// <summary>
        /// 売上税種別
        /// </summary>
        private TaxKind m_UriageZeiSyubetsu;

        /// <summary>
        /// 売上高
        /// </summary>
        private decimal m_Uriagedaka;

        /// <summary>
        /// 消費税額計
        /// </summary>
        private decimal m_SyohizeiTo;

        /// <summary>
        /// 税込売上額
        /// </summary>
        private decimal m_ZeikomiUriage;

        #endregion

        #region プロパティ

        /// <summary>
        /// 売上税率
        /// </summary>
        public decimal UriageZeiRitsu
        {
            get
            {
                return m_UriageZeiRitsu;
            }
            set
            {
                // Any decimal is accepted with no range check, and this class does not fix the
                // unit the rate is expressed in.
                m_UriageZeiRitsu = value;
            }
        }

        /// <summary>
        /// 売上税種別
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
        /// 売上高
        /// </summary>
        public decimal Uriagedaka
        {
            get
            {
                return m_Uriagedaka;
            }
            set
            {
                m_Uriagedaka = value;
            }
        }

        /// <summary>
        /// 消費税額計
        /// </summary>
        public decimal SyohizeiTo
        {
            get
            {
                return m_SyohizeiTo;
            }
            set
            {
                m_SyohizeiTo = value;
            }
        }

        /// <summary>
        /// 税込売上額
        /// </summary>
        public decimal ZeikomiUriage
        {
            get
            {
                return m_ZeikomiUriage;
            }
            set
            {
                // Stored on its own rather than computed, so nothing here ties it to Uriagedaka
                // plus SyohizeiTo; the caller decides whether they agree.
                m_ZeikomiUriage = value;
            }
        }

        /// <summary>
        /// 内消費税計
        /// </summary>
        public decimal UchiSyohizeiTo
        {
            get
            {
                // Read-only alias with no stored value of its own: after SyohizeiTo is set to 800,
                // UchiSyohizeiTo also reads 800.
                return this.SyohizeiTo;
            }
        }

        #endregion
    }
}
