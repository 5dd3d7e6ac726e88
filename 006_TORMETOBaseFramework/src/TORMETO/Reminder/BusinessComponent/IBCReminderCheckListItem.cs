/*
 * Declares a public interface for reminder checklist-item business components; it declares no
 * members, so implementing it requires nothing.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.BusinessComponent.Utility;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.Reminder.DataAccess;

namespace TORMETO.Reminder.BusinessComponent
{
    public interface IBCReminderCheckListItem
    {
    }
}
