/*
 * Wraps a deal-data header with checked and exists flags, and starts BEHeader as a new BEDealData
 * rather than null.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.AI40
{
    internal class BETransferImplementHeader
    {
        public BEDealData BEHeader { get; set; }
        public bool Checked { get; set; }

		public bool IsExistFlag;

		public BETransferImplementHeader()
        {
            this.BEHeader = new BEDealData();
        }
    }
}
