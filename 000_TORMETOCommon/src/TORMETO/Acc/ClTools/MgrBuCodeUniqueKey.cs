/*
 * Holds two code strings, MgrCode first and BuCode second, in a PTupleBase, and each property
 * casts its slot of Items back to string.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 業務管理区分コードと部門コードの組で一意になるキーです。並べるときは照合順序でコードを比べます。
    /// </summary>
    public class MgrBuCodeUniqueKey : PTupleBase
    {
        public MgrBuCodeUniqueKey(string mgrCode, string buCode)
            : base(mgrCode, buCode)
        {
        }

        public string MgrCode
        {
            get { return (string)Items[0]; }
        }

        public string BuCode
        {
            get { return (string)Items[1]; }
        }
    }
}
