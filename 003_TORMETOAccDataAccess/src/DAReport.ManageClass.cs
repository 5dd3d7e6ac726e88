/*
 * Turns a set of management-class flags into a list of column values. Bit N-1 becomes the value N.
 * The result is in ascending order, and no flags give an empty list.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAReport
    {
        /// <summary>
        /// 管理区分の指定（複数選択のフラグ）を、仕訳の管理区分列（<see cref="ManageClass"/> の値）の一覧にします。
        /// フラグの管理区分N（0x1 &lt;&lt; (N-1)）が ManageClass.ManageClassN になります。指定なしは空の一覧です。
        /// </summary>
        internal static List<short> GetManageClassFlags(ManageClassTypeFlags manageClassType)
        {
            var result = new List<short>();
            // The loop stops at the value of ManageClass.ManageClass11, so flag bits above that
            // position are ignored.
            for (int n = 1; n <= (int)ManageClass.ManageClass11; n++)
            {
                // Example: flags 0x5 have bits 0 and 2 set, so n is 1 and 3 and the list is [1,
                // 3].
                if (((int)manageClassType & (1 << (n - 1))) != 0)
                {
                    result.Add((short)n);
                }
            }
            return result;
        }
    }
}
