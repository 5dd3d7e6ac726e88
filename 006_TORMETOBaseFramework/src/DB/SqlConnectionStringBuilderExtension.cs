/*
 * Sets the TransparentNetworkIPResolution option on a SQL Server connection string builder through
 * reflection, so the call works with builder types that do not declare that property.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;

namespace TORMETO.BaseFramework.DB
{
    [System.Diagnostics.DebuggerStepThrough]
    public static class SqlConnectionStringBuilderExtension
    {
        public static void SetTransparentNetworkIPResolution(this SqlConnectionStringBuilder builder, bool value)
        {
            if (builder == null)
                throw new ArgumentNullException("builder");
            PropertyInfo targetPropertyInfo = builder.GetType().GetProperty("TransparentNetworkIPResolution");
            // When the property is absent, the call does nothing.
            if (targetPropertyInfo != null)
                targetPropertyInfo.SetValue(builder, value);
        }
    }
}
