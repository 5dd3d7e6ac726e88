using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    public partial class CachedList<T>
    {
        /// <summary>空のキャッシュリストを作ります。</summary>
        public CachedList()
        {
        }

        /// <summary>項目を写したキャッシュリストを作ります。</summary>
        public CachedList(IEnumerable<T> collection)
            : base(collection)
        {
        }
    }
}
