/*
 * Orders slips by header date, then header number, then Id, and places null slips after all
 * non-null ones.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 出納帳の行（伝票）を伝票日付、伝票番号、伝票ID の順に並べます。まだ読んでいない行（null）は後ろです。
    /// </summary>
    public class InputSlipCompare : IComparer<BEInputSlip>
    {
        public int Compare(BEInputSlip x, BEInputSlip y)
        {
            if (x == null || y == null)
            {
                // For example, a null x with a non-null y returns 1, so x sorts after y, and two
                // nulls return 0.
                return x == null ? (y == null ? 0 : 1) : -1;
            }
            int result = ((int)x.Header.Date).CompareTo((int)y.Header.Date);
            if (result == 0)
            {
                result = x.Header.Number.CompareTo(y.Header.Number);
            }
            return result != 0 ? result : x.Header.Id.CompareTo(y.Header.Id);
        }
    }
}
