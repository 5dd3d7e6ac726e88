/*
 * Gives each DealDataSource value its Japanese display text through an extension method; any value
 * outside the four listed cases throws an invalid-enum exception.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.AI40
{
    internal static class DealDataSourceExtension
    {
        public static string GetDisplayText(this DealDataSource source)
        {
            switch (source)
            {
                case DealDataSource.GenericDataOrEdoc: return "汎用データまたはeDOC";
                case DealDataSource.Text: return "汎用データ";
                case DealDataSource.ElectronicInvoice: return "デジタルインボイス";
                case DealDataSource.eDOC: return "TORMETO Hub eDOC";
                default: throw AccExceptionFactory.CreateInvalidEnumException(nameof(DealDataSource));
            }
        }
    }
}
