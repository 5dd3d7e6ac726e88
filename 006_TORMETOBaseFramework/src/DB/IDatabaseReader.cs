using System.Data;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 
    /// </summary>
    public interface IDatabaseReader
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="query"></param>
        /// <param name="behavior"></param>
        /// <returns></returns>
        IDataReader ExecuteReader(string query, CommandBehavior behavior);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <param name="behavior"></param>
        /// <returns></returns>
        IDataReader ExecuteReader(string query, IDbDataParameter[] parameters, CommandBehavior behavior);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        object ExecuteScalar(string query);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        object ExecuteScalar(string query, IDbDataParameter[] parameters);
    }
}
