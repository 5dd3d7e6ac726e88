/*
 * Orders BEInputSlipData entries by their debit or credit BuId, with the side fixed when the
 * comparer is built, so slips can be sorted by unit.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A280
{
    public class ComparerByBuId
        : IComparer<BEInputSlipData>
    {
        private DrCrMode m_TargetDrCr = DrCrMode.Dr;

        public ComparerByBuId(
            DrCrMode drcr)
        {
            m_TargetDrCr = drcr;
        }

        public int Compare(BEInputSlipData x, BEInputSlipData y)
        {
            int result = 0;
            switch (m_TargetDrCr)
            {
                case DrCrMode.Dr:
                    // The sign of the difference gives the order: DrBuId 5 against 3 gives 2, so x
                    // sorts after y.
                    result = x.DrBuId - y.DrBuId;
                    break;
                case DrCrMode.Cr:
                    result = x.CrBuId - y.CrBuId;
                    break;
                // Any other mode leaves result at 0, so all entries compare equal.
                default:
                    break;
            }
            return result;
        }
    }
}
