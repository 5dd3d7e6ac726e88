/*
 * Holds a five-part key (account, sub-account, department, tax class and fund-trade flag) for
 * allocation lines, kept by position in the base tuple's Items. It can be built from raw values,
 * from a BEInputAllocation, or from a BEZanCalc. The typed properties read those positions back.
 */
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A280
{
    public class AllocationKmkUniqueKey : PTupleBase
    {
        public int KmkId
        {
            get
            {
                // Items positions follow the argument order passed to the base constructor: 0
                // KmkId, 1 HojoId, 2 ShoId, 3 TaxClassId, 4 FundTradeMode, so reordering either
                // side breaks these casts.
                return (int)Items[0];
            }
        }

        public int HojoId
        {
            get
            {
                return (int)Items[1];
            }
        }

        public int ShoId
        {
            get
            {
                return (int)Items[2];
            }
        }

        public int TaxClassId
        {
            get
            {
                return (int)Items[3];
            }
        }

        public bool FundTradeMode
        {
            get
            {
                return (bool)Items[4];
            }
        }

        /// <summary>
        /// The default key is (0, 0, 0, 0, false), for which IsEmpty is true.
        /// </summary>
        public AllocationKmkUniqueKey()
            : this(0, 0, 0, 0, false)
        {
        }

        public AllocationKmkUniqueKey(
            int kmkId,
            int hojoId,
            int shoId,
            int taxClassId,
            bool fundTradeMode)
            : base(
                kmkId,
                hojoId,
                shoId,
                taxClassId,
                fundTradeMode)
        {
        }

        public AllocationKmkUniqueKey(BEInputAllocation inputAllocation)
            : base(
                inputAllocation.KmkId,
                inputAllocation.HojoId,
                inputAllocation.ShoId,
                inputAllocation.TaxClassId,
                inputAllocation.FundTradeMode)
        {
        }

        /// <summary>
        /// BEZanCalc supplies no fund-trade flag here, so position 4 is always false; such a key
        /// differs from one built from an input allocation with FundTradeMode true.
        /// </summary>
        public AllocationKmkUniqueKey(BEZanCalc zanCalc)
            : base(
                zanCalc.KmkId,
                zanCalc.HojoId,
                zanCalc.ShoId,
                zanCalc.TaxClassId,
                false)
        {
        }

        public override string ToString()
        {
            return
                "KmkId=" + KmkId.ToString()
                + " HojoId=" + HojoId.ToString()
                + " ShoId=" + ShoId.ToString()
                + " TaxClassId=" + TaxClassId.ToString()
                + " FundTradeMode=" + FundTradeMode.ToString();
        }

        /// <summary>
        /// このオブジェクトが空かどうか。
        /// </summary>
        public bool IsEmpty
        {
            // FundTradeMode is not checked, so (0, 0, 0, 0, true) also counts as empty.
            get { return KmkId == 0 && HojoId == 0 && ShoId == 0 && TaxClassId == 0; }
        }
    }
}
