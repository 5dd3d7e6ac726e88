/*
 * Extends IDatabaseReader with commands returning integer results, and a prepared-command group of
 * create, execute, buffered execute and clear.
 */
using System.Data;

namespace TORMETO.BaseFramework.DB
{
    public interface IDatabase : IDatabaseReader
    {
        int ExecuteCommand(string query);

        int ExecuteCommand(
            string query,
            IDbDataParameter[] parameters);

        int ExecuteCommand(
            CommandType commandType,
            string query,
            IDbDataParameter[] parameters);
        /// <summary>
        /// ExecutePreparedCommand takes only values and no query, so it depends on a command set up
        /// here beforehand.
        /// </summary>
        void CreatePreparedCommand(string query, IDbDataParameter[] parameters);
        int ExecutePreparedCommand(params object[] values);
        int ExecuteBufferingPreparedCommand();
        void ClearPreparedCommand();
    }
}
