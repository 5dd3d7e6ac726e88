/*
 * Declares a public interface for reminder task-member business components; it has no members.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework;
using TORMETO.Reminder.DataAccess;

namespace TORMETO.Reminder.BusinessComponent
{
    public interface IBCReminderTaskMember
    {
    }
}
