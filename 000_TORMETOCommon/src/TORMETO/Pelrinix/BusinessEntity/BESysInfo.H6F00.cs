/*
 * Gives the payment-company code width, which always equals the customer code width.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>決済会社コードの桁数（決済会社は得意先の台帳に登録するので得意先コードの桁数）</summary>
        public int KessaikaisyaKeta
        {
            get { return this.TokuisakiKeta; }
        }
    }
}
