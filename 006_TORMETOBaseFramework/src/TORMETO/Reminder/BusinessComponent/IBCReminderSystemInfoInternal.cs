/*
 * Internal interface extending IBCReminderSystemInfo; it adds no members and is visible only
 * within this assembly.
 */
using System.Linq;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Condition;
using TORMETO.BaseFramework;
using TORMETO.Reminder.DataAccess;

namespace TORMETO.Reminder.BusinessComponent
{
    internal interface IBCReminderSystemInfoInternal : IBCReminderSystemInfo
    {

    }
}
