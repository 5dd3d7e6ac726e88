/*
 * Extends the line accessor with a bank transfer state and a tax Kmk id.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public interface IInputSlipDataAllAccessor : 
        IInputSlipDataAccessor
    {
        BankTransferState BankTransferState { get; set; }
        int TaxKmkId { get; set; }
    }
}
