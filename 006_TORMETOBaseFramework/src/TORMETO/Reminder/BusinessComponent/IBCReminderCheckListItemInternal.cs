using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// 待办事项Item 的 BC 接口
    /// </summary>
    internal interface IBCReminderCheckListItemInternal
        : IBCReminderCheckListItem
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="beReminderCheckListItems"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderCheckListItem>> BatchCreate_Internal(List<BEReminderCheckListItem> beReminderCheckListItems);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessResult BatchEraseByCondition_Internal(BEReminderCheckListItemCondition beCondition);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderCheckListItem>> Find_Internal(BEReminderCheckListItemCondition condition);
    }
}
