/*
 * Adds to BES6700 a read-only fee total that sums SenpoFutan and TohoFutan on every read.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BES6700
    {
        /// <summary>
        /// 振込手数料（振込依頼書の手数料の欄）：先方負担で支払から差し引いた手数料と当方負担の手数料の和です（振込１行ではどちらか一方、計の行では計）。
        /// </summary>
        public decimal FurikomiTesuryo
        {
            get { return this.SenpoFutan + this.TohoFutan; }
        }
    }
}
