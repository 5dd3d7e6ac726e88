/*
 * Sort key read by ZeiRitsuComparer, pairing a tax rate with a tax kind. Both values are set only
 * in the constructor, so a key cannot change while a list is being sorted.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 税率の内訳を並べるためのキー（税率と税の種類）です。
    /// </summary>
    public class ZeiRitsuComparerKey
    {
        /// <summary>コンストラクタ</summary>
        public ZeiRitsuComparerKey(decimal zeiRitsu, TaxKind zeiSyubetsu)
        {
            this.ZeiRitsu = zeiRitsu;
            this.ZeiSyubetsu = zeiSyubetsu;
        }

        /// <summary>税率</summary>
        public decimal ZeiRitsu { get; private set; }

        /// <summary>税の種類</summary>
        public TaxKind ZeiSyubetsu { get; private set; }
    }
}
