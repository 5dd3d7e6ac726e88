/*
 * Adds an int OrgId to the IMasterIntId members.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public interface IAccIntId:IMasterIntId
    {
        /// <summary>
        /// 経理部門ID
        /// </summary>
        int OrgId { get; set; }

    }
}
