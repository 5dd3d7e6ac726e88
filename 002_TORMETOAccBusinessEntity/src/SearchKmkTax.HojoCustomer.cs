namespace TORMETO.Acc.BusinessEntity
{
    public partial class SearchKmkTax
    {
        /// <summary>取引先（補助の共通 ID）です。</summary>
        public int HojoCustomer { get; set; }
    }
}
