using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// BCReminderTask 接口
    /// </summary>
    public interface IBCReminderTask
    {
        /// <summary>
        /// 新增一条提醒任务
        /// </summary>
        /// <param name="beReminderTask"></param>
        /// <returns></returns>
        BusinessEntityResult<BEReminderTask> Create(BEReminderTask beReminderTask);

        /// <summary>
        /// ConnectWise 接收到相关异常时生成的消息。
        /// 相关异常包括字段权限异常，单据的Approve或者是Reject操作 等等
        /// </summary>
        /// <param name="beReminderTask"></param>
        /// <returns></returns>
        BusinessEntityResult<List<BEReminderTask>> CreateNotice(BEReminderTask beReminderTask);

        /// <summary>
        /// 修改当前的提醒记录
        /// </summary>
        /// <param name="beReminderTask"></param>
        /// <returns></returns>
        BusinessEntityResult<BEReminderTask> Modify(BEReminderTask beReminderTask);

        /// <summary>
        /// 批量修改提醒相关的内容
        /// </summary>
        /// <param name="beReminderTasks"></param>
        /// <returns></returns>
        BusinessEntityResult<List<BEReminderTask>> BatchModify(List<BEReminderTask> beReminderTasks);

        /// <summary>
        /// （逻辑）删除当前指定Id的提醒记录
        /// </summary>
        /// <param name="beReminderTask"></param>
        /// <returns></returns>
        BusinessResult Erase(BEReminderTask beReminderTask);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="beReminderTasks"></param>
        /// <returns></returns>
        BusinessResult BatchErase(List<BEReminderTask> beReminderTasks);

        /// <summary>
        /// 物理删除备忘录数据库中」已经完成&已经失效「的备忘录。
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        BusinessResult ErasePhysical(BEReminderTaskEraseCondition condition);

        /// <summary>
        /// 查询满足指定条件的数据列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        BusinessEntityResult<List<BEReminderTask>> Find(BEReminderTaskCondition condition);

        /// <summary>
        /// 返回ExclusiveId对应的请求数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="forUpdate"></param>
        BusinessEntityWithLockResult<BEReminderTask> Get(int id, bool forUpdate);

        /// <summary>
        /// 查询满足指定条件的数据计数
        /// 如果错误，则GetCount() == -1
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        BusinessIntResult GetCount(BEReminderTaskCondition condition);

        /// <summary>
        /// 批量锁定提醒记录
        /// </summary>
        /// <param name="beReminderTaskBatchLockCondition"></param>
        /// <returns></returns>
        ReminderTaskBatchLockResult BatchLock(BEReminderTaskBatchLockCondition beReminderTaskBatchLockCondition);

        /// <summary>
        /// 解锁提醒记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        BusinessResult Unlock(int id);

        /// <summary>
        /// 批量解锁提醒记录
        /// </summary>
        /// <param name="beExclusiveRecords"></param>
        /// <returns></returns>
        BusinessResult BatchUnlock(List<BEExclusiveRecord> beExclusiveRecords);

        /// <summary>
        /// 单据和插件导入备忘录时，批量生成
        /// </summary>
        /// <param name="beReminderTasks"></param>
        /// <returns></returns>
        BusinessEntityResult<List<BEReminderTask>> Import(List<BEReminderTask> beReminderTasks);
    }

    /// <summary>
    /// 
    /// </summary>
    public interface IBCReminderTaskInternal
        : IBCReminderTask
    {
        /// <summary>
        /// 
        /// </summary>
        bool IgnoreUnchangedTask
        {
            // Returns whether unchanged tasks are ignored; the flag lives on the instance, so a
            // value set by one caller stays in effect for later calls on the same object.
            get;
            // Sets the unchanged-task flag; set it before the batch call it should affect, and
            // reset it afterwards if the instance is shared.
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        bool EraseScheduleIfNeed
        {
            // Returns whether schedules may be erased together with tasks; like the flag above, it
            // is per-instance state, not a call argument.
            get;
            // Sets the schedule-erase flag before the operation it should govern; a stale value
            // from an earlier caller carries over otherwise.
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="beReminderTasks"></param>
        /// <returns></returns>
        BusinessEntityResult<List<BEReminderTask>> BatchCreate_Internal(List<BEReminderTask> beReminderTasks);
    }
}
