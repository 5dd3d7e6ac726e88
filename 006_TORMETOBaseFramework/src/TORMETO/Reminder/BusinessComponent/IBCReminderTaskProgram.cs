using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// 
    /// </summary>
    public interface IBCReminderTaskProgram
    {
        /// <summary>
        /// 根据应用程序的Id查询对应的应用程序名称
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<string> GetAppName(string appId);
    }

    /// <summary>
    /// 
    /// </summary>
    internal interface IBCReminderTaskProgramInternal
        : IBCReminderTaskProgram
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="beReminderTaskPrograms"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderTaskProgram>> BatchCreate_Internal(List<BEReminderTaskProgram> beReminderTaskPrograms);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessResult BatchEraseByCondition_Internal(BEReminderTaskProgramCondition beCondition);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<List<BEReminderTaskProgram>> Find_Internal(BEReminderTaskProgramCondition condition);
    }
}
