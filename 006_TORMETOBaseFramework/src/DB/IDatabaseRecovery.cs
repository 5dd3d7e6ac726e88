using System.Collections.Generic;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 
    /// </summary>
    public interface IDatabaseRecovery
    {
        /// <summary>
        /// 脚本备份条件
        /// </summary>
        BEBackupCondition BackupCondition { get; set; }

        /// <summary>
        /// 备份数据的Hash值
        /// </summary>
        string DataHash { get; set; }

        /// <summary>
        /// 脚本备份条件。
        /// </summary>
        List<BEDatabaseScriptCondition> ScriptConditions { get; set; }

        /// <summary>
        /// 验证备份文件是否可以用于恢复
        /// </summary>
        /// <param name="backupFile"></param>
        /// <returns></returns>
        BusinessBoolResult ValidateBackupFile(string backupFile);

        /// <summary>
        /// 执行恢复
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="backupFile"></param>
        /// <returns></returns>
        BusinessIntResult Execute(string tableName, string backupFile);

        /// <summary>
        /// 据恢复表复制到目标表中
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        BusinessIntResult Replicate(string tableName);
    }
}
