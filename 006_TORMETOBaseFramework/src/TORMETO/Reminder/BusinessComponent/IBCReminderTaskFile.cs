using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// 提醒文件 BC 接口
    /// </summary>
    public interface IBCReminderTaskFile
    {
        /// <summary>
        /// 查询备忘录附件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderTaskFile>> Find(BEReminderTaskFileCondition condition);
    }

    /// <summary>
    /// 提醒文件 BC 接口
    /// </summary>
    internal interface IBCReminderTaskFileInternal
        : IBCReminderTaskFile
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="beReminderTaskFiles"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderTaskFile>> BatchCreate_Internal(List<BEReminderTaskFile> beReminderTaskFiles);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessIntResult BatchEraseByCondition_Internal(BEReminderTaskFileCondition beCondition);
    }
}
