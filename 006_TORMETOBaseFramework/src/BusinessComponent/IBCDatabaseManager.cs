/*
 * Declares database administration: creating, attaching, dropping and detaching databases,
 * configuration, logins and owners, table maintenance, and running script files, streams and
 * command files. Most members return result wrappers, but the existence checks,
 * IsIntegratedSecurityOnly_Internal and FindScriptFiles_Internal return plain values. The internal
 * sub-interface adds state and size queries.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCDatabaseManager
    {
        BusinessResult CreateDatabase_Internal(BEDatabase beDatabase);
        BusinessResult AttachDatabase(string databaseName, string[] fileNames);
        BusinessResult DropDatabase_Internal(string databaseName);
        BusinessResult DetachDatabase_Internal(string databaseName);
        /// <summary>
        /// Returns a plain bool, so a failure to check cannot be told apart from a missing database
        /// through the return value.
        /// </summary>
        bool ExistDatabase_Internal(string databaseName);

        /// <summary>
        /// Returns the collation through a generic result rather than a plain value.
        /// </summary>
        BusinessResult<DatabaseCollationType> GetDatabaseCollation(string databaseName);
        
        BusinessStringResult GetDatabaseFilePath_Internal(string databaseName);

        BusinessEntityResult<List<string>> GetAllDatabases_Internal();

        //SQLServerのみ
        bool IsIntegratedSecurityOnly_Internal();

        //SQLServerのみ
        BusinessResult Configure_Internal(string configName, int configValue);

        /// <summary>
        /// Differs from Configure_Internal by targeting one named database and returning an integer
        /// result.
        /// </summary>
        BusinessIntResult ConfigureDatabase_Internal(string database, string configName, int configValue);

        //SQLServerのみ
        BusinessResult CleanupResources_Internal();

        // PostgreSQLのみ
        BIServerLoginResult FindServerLogins(BEServerLoginCondition beCondition);
        /// <summary>
        /// CreateServerLogin and DropServerLogin take the same login entity.
        /// </summary>
        BusinessResult CreateServerLogin(BEServerLogin beServerLogin);
        BusinessResult DropServerLogin(BEServerLogin beServerLogin);

        BusinessStringResult GetDatabaseOwner_Internal(string databaseName);
        BusinessResult ChangeDatabaseOwner_Internal(string databaseName, string serverLoginName);

        /// <summary>
        /// DropAllTables_Internal and DropTables_Internal take a database name, but
        /// DropTable_Internal and the two existence checks below take no database name.
        /// </summary>
        BusinessResult DropAllTables_Internal(string databaseName);
        BusinessResult DropTables_Internal(string databaseName, List<string> targetTableNames);
        BusinessResult DropTable_Internal(string tableName);
        bool ExistTable_Internal(string tableName);
        bool ExistTables_Internal(List<string> tableNames);

        BusinessResult ReindexTable(string databaseName, string tableName);
        BusinessResult UpdateTableStatistics(string databaseName, string tableName);

        /// <summary>
        /// Returns an integer result for a search-pattern replacement in one column of one table.
        /// </summary>
        BusinessIntResult ReplaceColumnValue_Internal(string tableName, string columnName, string searchPattern, string replaceValue);

        BusinessResult ShrinkTable(string databaseName, string tableName);
        BusinessResult ShrinkTransactionLog(string databaseName);

        // スクリプトファイル関連
        BusinessIntResult FindScriptCount_Internal(string catalogFilePath, string filter);
        /// <summary>
        /// Returns a plain list of script conditions, the same condition type that
        /// ExecuteScriptFile_Internal and ExecuteScriptStream_Internal accept.
        /// </summary>
        List<BEDatabaseScriptCondition> FindScriptFiles_Internal(BEDatabaseScriptFindCondition beCondition);
        BusinessResult ExecuteScriptFiles_Internal(string databaseName, string catalogFilePath, string oldFilter, string newFilter);
        BusinessIntResult ExecuteScriptFile_Internal(string scriptFileName, BEDatabaseScriptCondition beCondition);

        /// <summary>
        /// Same condition as ExecuteScriptFile_Internal, but the script is read from a TextReader
        /// the caller supplies instead of a file name.
        /// </summary>
        BusinessIntResult ExecuteScriptStream_Internal(System.IO.TextReader scriptReader, BEDatabaseScriptCondition beCondition);

        // DBコマンドファイル連携
        BusinessResult ExecuteDbCommands_Internal(string dbCommandFileName, string targetOperation);
        /// <summary>
        /// Takes an explicit server name, unlike TestDatabaseAccess_Internal in the sub-interface.
        /// </summary>
        BITestAccessResult TestDatabaseAccess(string serverName, bool windowsCertification, string loginName, string password);
    }

    internal interface IBCDatabaseManagerInternal : IBCDatabaseManager
    {
        // 取得結果、description は「起動時に自動削除されたDBが存在する」など特殊な場合の情報
        int GetDatabaseState_Internal(string databaseName, out string description);

        /// <summary>
        /// Keys states by database name with integer values, the same value type
        /// GetDatabaseState_Internal returns, but without the description.
        /// </summary>
        Dictionary<string, int> GetAllDatabaseStates_Internal();

        /// <summary>
        /// Both size calculations return a long.
        /// </summary>
        long CalculateSize_Internal();
        long CalculateTotalSize_Internal();
        void CalculateSizeList_Internal(List<BECommonUserDataSize> beUserDataList, bool explicitDataArea);

        BITestAccessResult TestDatabaseAccess_Internal(bool windowsCertification, string loginName, string password);
    }
}
