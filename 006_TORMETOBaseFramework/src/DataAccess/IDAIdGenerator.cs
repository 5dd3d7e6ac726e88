using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// ID生成组件接口
    /// </summary>
    public interface IDAIdGenerator
    {

        /// <summary>
        /// 获取指定TableName的最大ID
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int Peek(string tableName);

        /// <summary>
        /// 获取新IDの信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int New(string tableName);

        /// <summary>
        /// 获取新IDの信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="newIdCount"></param>
        /// <returns></returns>
        int New(string tableName, int newIdCount);

        /// <summary>
        /// 获取新IDの信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int NewInCurrentSession(string tableName);

        /// <summary>
        /// 获取新IDの信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="newIdCount"></param>
        /// <returns></returns>
        int NewInCurrentSession(string tableName, int newIdCount);

        /// <summary>
        /// Reset对应表的自增ID信息。
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        bool Reset(string tableName);

        /// <summary>
        /// 在当前事务内获取Reset对应表的自增ID信息。
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        bool ResetInCurrentSession(string tableName);
    }
}
