using System.Collections;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 
    /// </summary>
    internal interface IWhereQueryBuilder
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="values"></param>
        void AppendCollection(string columnName, IEnumerable values);
        /// <summary>
        /// 
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="values"></param>
        /// <param name="equal"></param>
        void AppendCollection(string columnName, IEnumerable values, bool equal);
        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="columnName"></param>
        /// <param name="values"></param>
        void AppendCollection<T>(string columnName, IEnumerable<T> values);
        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="columnName"></param>
        /// <param name="nullables"></param>
        void AppendCollection<T>(string columnName, IEnumerable<T?> nullables) where T : struct;

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="columnName"></param>
        /// <param name="values"></param>
        /// <param name="equal"></param>
        void AppendCollection<T>(string columnName, IEnumerable<T> values, bool equal);

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="columnName"></param>
        /// <param name="nullables"></param>
        /// <param name="equal"></param>
        void AppendCollection<T>(string columnName, IEnumerable<T?> nullables, bool equal) where T : struct;

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="columnName"></param>
        /// <param name="values"></param>
        /// <param name="maxPossibleCount"></param>
        /// <param name="equal"></param>
        void AppendCollectionSafe<T>(string columnName, IEnumerable<T> values, int maxPossibleCount, bool equal = true);

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="columnName"></param>
        /// <param name="nullables"></param>
        /// <param name="maxPossibleCount"></param>
        /// <param name="equal"></param>
        void AppendCollectionSafe<T>(string columnName, IEnumerable<T?> nullables, int maxPossibleCount, bool equal = true) where T : struct;
    }
}
