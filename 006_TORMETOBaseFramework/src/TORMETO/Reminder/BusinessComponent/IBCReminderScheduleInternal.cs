/*
 * Internal interface extending IBCReminderSchedule; it adds no members and is visible only within
 * this assembly.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework;

namespace TORMETO.Reminder.BusinessComponent
{
    internal interface IBCReminderScheduleInternal : IBCReminderSchedule
    {

    }
}
