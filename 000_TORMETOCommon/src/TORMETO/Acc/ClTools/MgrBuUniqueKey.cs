/*
 * Holds two integer IDs, MgrId first and BuId second, in a PTupleBase, and each property unboxes
 * its slot of Items.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 業務管理区分と部門の組で一意になるキーです。
    /// </summary>
    public class MgrBuUniqueKey : PTupleBase
    {
        public MgrBuUniqueKey(int mgrId, int buId)
            : base(mgrId, buId)
        {
        }

        public int MgrId
        {
            get { return (int)Items[0]; }
        }

        public int BuId
        {
            get { return (int)Items[1]; }
        }

        public override string ToString()
        {
            // Debug text, for example MgrId=2 BuId=5.
            return "MgrId=" + MgrId.ToString() + " BuId=" + BuId.ToString();
        }
    }
}
