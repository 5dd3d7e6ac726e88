/*
 * A serializable list of lock records. One constructor starts empty; the other copies the given
 * sequence, and List<T> throws ArgumentNullException if that sequence is null.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 排他レコードの並びです。
    /// </summary>
    [Serializable]
    public class BEExclusiveRecordCollection : List<BEExclusiveRecord>
    {
        public BEExclusiveRecordCollection()
        {
        }

        public BEExclusiveRecordCollection(IEnumerable<BEExclusiveRecord> records)
            : base(records)
        {
        }
    }
}
