/*
 * Lists what a reconciliation matches on: account, sub-account, department, or sub-account by
 * department, numbered 0 to 3.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 照合区分
    /// </summary>
    public enum ReconcileType
    {
        [EnumFieldText("科目")]
        Account = 0,
        [EnumFieldText("補助科目")]
        SubAccount = 1,
        [EnumFieldText("部門")]
        Department = 2,
        [EnumFieldText("部門別補助科目")]
        DepSubAccount = 3,
    }
}
