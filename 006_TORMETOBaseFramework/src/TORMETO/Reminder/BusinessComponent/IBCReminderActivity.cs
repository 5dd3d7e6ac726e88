using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// 
    /// </summary>
    public interface IBCReminderActivity
    {
        /// <summary>
        /// 创建一条提醒消费记录
        /// </summary>
        /// <param name="beReminderActivity"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<BEReminderActivity> Create(BEReminderActivity beReminderActivity);

        /// <summary>
        /// 批量删除记录
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessResult BatchEraseByCondition(BEReminderActivityCondition beCondition);

        /// <summary>
        /// 查询提醒消费记录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderActivity>> Find(BEReminderActivityCondition condition);

        /// <summary>
        /// 查询主键列表。
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<int>> FindIdList(BEReminderActivityCondition condition);
    }

    /// <summary>
    /// 
    /// </summary>
    internal interface IBCReminderActivityInternal
        : IBCReminderActivity
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="beReminderActivities"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderActivity>> BatchCreate_Internal(List<BEReminderActivity> beReminderActivities);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="beReminderActivities"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderActivity>> BatchModify_Internal(List<BEReminderActivity> beReminderActivities);
    }
}
