/*
 * Holds a backup condition and script conditions as settable state. Execute takes a table name and
 * backup file and returns an integer result, and DataHash is get-only.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.DB
{
    public interface IDatabaseBackup
    {
        BEBackupCondition Condition { get; set; }

        List<BEDatabaseScriptCondition> ScriptConditions { get; set; }

        BusinessIntResult Execute(string tableName, string backupFile);

        string DataHash { get; }
    }
}
