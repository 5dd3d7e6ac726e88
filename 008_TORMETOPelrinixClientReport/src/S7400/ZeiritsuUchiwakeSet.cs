/*
 * Holds one purchase tax rate and its tax kind. The Excel layout editor uses a list of these only
 * for its count and order, producing one breakdown column set for each entry.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    public class ZeiritsuUchiwakeSet
    {
        #region プロパティ
        private decimal m_ShireZeiRitsu;
        /// <summary>
        /// 仕入れ時の税率を取得、設定します。
        /// </summary>
        public decimal ShireZeiRitsu
        {
            get
            {
                return m_ShireZeiRitsu;
            }
            set
            {
                m_ShireZeiRitsu = value;
            }
        }
        private TaxKind m_ShireZeiSyubetsu;
        /// <summary>
        /// 仕入れ時の税種別を取得、設定します。
        /// </summary>
        public TaxKind ShireZeiSyubetsu
        {
            get
            {
                return m_ShireZeiSyubetsu;
            }
            set
            {
                m_ShireZeiSyubetsu = value;
            }
        }
        #endregion
    }
}
