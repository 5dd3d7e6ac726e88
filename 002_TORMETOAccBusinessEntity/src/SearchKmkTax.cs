/*
 * Plain holder for four integer IDs, each zero until set.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public partial class SearchKmkTax
    {
        public int KmkId { get; set; }
        public int CyuId { get; set; }
        public int ShoId { get; set; }
        public int TaxId { get; set; }
    }
}
