/*
 * Builds and caches, once for each type T, a compiled delegate that calls T's parameterless
 * constructor.
 */
using System.Linq.Expressions;

namespace TORMETO.Acc.BusinessEntity
{
    public static class InstanceFactory<T>
    {
        public static System.Func<T> Create
        {
            get { return s_Create; }
        }

        private static System.Func<T> s_Create = Expression.Lambda<System.Func<T>>(Expression.New(typeof(T))).Compile();
    }
}
