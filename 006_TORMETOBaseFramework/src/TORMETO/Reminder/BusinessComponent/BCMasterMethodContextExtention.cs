/*
 * Resolves the entity name used in messages: a BCMasterMethodContext with a non-empty MasterName
 * supplies that name, and any other context falls back to its EntityName.
 */
using TORMETO.BaseFramework;
using BC = TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Reminder.BusinessComponent
{
    internal static class BCMasterMethodContextExtention
    {
        public static string GetEntityName(this BC.BCMethodContext methodContext)
        {
            var context = methodContext as BC.BCMasterMethodContext;
            if (context != null && !string.IsNullOrEmpty(context.MasterName))
                return context.MasterName;
            return methodContext.EntityName;
        }
    }
}
