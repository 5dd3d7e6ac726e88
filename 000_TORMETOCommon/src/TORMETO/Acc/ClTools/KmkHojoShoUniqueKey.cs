/*
 * Wraps four integer IDs in a PTupleBase, passed to the base in the order KmkId, HojoId, ShoId,
 * TaxClassId, and each property reads its value back from Items by position.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 科目・補助（中科目）・小科目と税区分の組で一意になるキーです。税区分を指定しないときは 0 です。
    /// </summary>
    public class KmkHojoShoUniqueKey : PTupleBase
    {
        /// <summary>
        /// Fills TaxClassId with 0, so (1, 2, 3) and (1, 2, 3, 0) hold the same four items.
        /// </summary>
        public KmkHojoShoUniqueKey(int kmkId, int hojoId, int shoId)
            : this(kmkId, hojoId, shoId, 0)
        {
        }

        public KmkHojoShoUniqueKey(int kmkId, int hojoId, int shoId, int taxClassId)
            : base(kmkId, hojoId, shoId, taxClassId)
        {
        }

        public int KmkId
        {
            // Unboxes slot 0. The slot order of these getters must match the order of the base
            // call.
            get { return (int)Items[0]; }
        }

        public int HojoId
        {
            get { return (int)Items[1]; }
        }

        public int ShoId
        {
            get { return (int)Items[2]; }
        }

        public int TaxClassId
        {
            get { return (int)Items[3]; }
        }

        /// <summary>科目・補助・小科目のどれも指定していないか</summary>
        public bool IsEmpty
        {
            // TaxClassId is not checked, so a key of (0, 0, 0, 5) still counts as empty.
            get { return KmkId == 0 && HojoId == 0 && ShoId == 0; }
        }

        public override string ToString()
        {
            return "KmkId=" + KmkId.ToString()
                + " HojoId=" + HojoId.ToString()
                + " ShoId=" + ShoId.ToString()
                + " TaxClassId=" + TaxClassId.ToString();
        }
    }
}
