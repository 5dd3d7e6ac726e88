/*
 * Adds the shipping-destination code width, which is tied to the customer code width through
 * TokuisakiKeta. It also adds the purchase-item totalling flags and the supplier category code
 * width.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 出荷先（得意先のマスタから選びます）の桁数と、仕入項目の合計・仕入先区分の桁数です。
    /// </summary>
    public partial class BESysInfo
    {
        /// <summary>出荷先コードの桁数（得意先コードの桁数）</summary>
        public int SyukasakiKeta
        {
            get { return this.TokuisakiKeta; }
        }

        /// <summary>仕入項目１を合計するなら On</summary>
        public OnOffType ShireKomoku1Gokei { get; set; }

        /// <summary>仕入項目２を合計するなら On</summary>
        public OnOffType ShireKomoku2Gokei { get; set; }

        /// <summary>仕入項目３を合計するなら On</summary>
        public OnOffType ShireKomoku3Gokei { get; set; }

        /// <summary>仕入先区分コードの桁数</summary>
        public int ShireKubunKeta { get; set; }
    }
}
