namespace TORMETO.Reminder.BusinessComponent
{
	/// <summary>
	/// BCReminderSystemInfo 接口
	/// </summary>
	public interface IBCReminderSystemInfo
	{
        /// <summary>
        /// 查询备忘录系统中公用的键值对信息
        /// 目前备忘录用于确定任务的唯一性的视图版本号。
        /// </summary>
        /// <returns></returns>
        TORMETO.BaseFramework.BusinessEntityResult<BEReminderSystemInfo> Get();
	}
}
