using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// BCReminderSchedule 接口
    /// </summary>
    public interface IBCReminderSchedule
    {
        /// <summary>
        /// 创建提醒问题项目
        /// </summary>
        /// <param name="beReminderSchedule"></param>
        /// <returns></returns>
        BusinessEntityResult<BEReminderSchedule> Create(BEReminderSchedule beReminderSchedule);

        /// <summary>
        /// 修改提醒问题项目
        /// </summary>
        /// <param name="beReminderSchedule"></param>
        /// <returns></returns>
        BusinessEntityResult<BEReminderSchedule> Modify(BEReminderSchedule beReminderSchedule);

        /// <summary>
        /// 删除提醒问题项目
        /// </summary>
        /// <param name="beReminderSchedule"></param>
        /// <returns></returns>
        BusinessResult Erase(BEReminderSchedule beReminderSchedule);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="beReminderSchedules"></param>
        /// <returns></returns>
        BusinessResult BatchErase(List<BEReminderSchedule> beReminderSchedules);

        /// <summary>
        /// 查询满足指定条件的数据列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        BusinessEntityResult<List<BEReminderSchedule>> Find(BEReminderScheduleCondition condition);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="forUpdate"></param>
        /// <returns></returns>
        ReminderScheduleWithLockResult Get(int id, bool forUpdate);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="withLockResult"></param>
        /// <returns></returns>
        BusinessResult Unlock(ReminderScheduleWithLockResult withLockResult);

        /// <summary>
        /// 单据和插件导入备忘录时，批量生成
        /// </summary>
        /// <param name="beReminderSchedules"></param>
        /// <returns></returns>
        BusinessEntityResult<List<BEReminderSchedule>> Import(List<BEReminderSchedule> beReminderSchedules);
    }
}
