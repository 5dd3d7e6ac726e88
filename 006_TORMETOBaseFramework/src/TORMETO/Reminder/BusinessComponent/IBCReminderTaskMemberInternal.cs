using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// 
    /// </summary>
    internal interface IBCReminderTaskMemberInternal
        : IBCReminderTaskMember
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="beReminderTaskMembers"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderTaskMember>> BatchCreate_Internal(List<BEReminderTaskMember> beReminderTaskMembers);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessResult BatchEraseByCondition_Internal(BEReminderTaskMemberCondition beCondition);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderTaskMember>> Find_Internal(BEReminderTaskMemberCondition condition);
    }
}
