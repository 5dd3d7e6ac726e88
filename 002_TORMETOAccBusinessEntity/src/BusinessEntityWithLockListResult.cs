/*
 * Result type adding exclusive-lock details: two lists of BEExclusiveRecord and a nullable
 * IsRepeatedLock flag. The constructor initializes none of them, so the lists start as null.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;

    public class BusinessEntityWithLockListResult<T> : BusinessEntityResult<T>
        where T : class
    {
        public BusinessEntityWithLockListResult()
        {
        }

        public List<BEExclusiveRecord> ExclusiveRecordList
        {
            get; set;
        }

        public List<BEExclusiveRecord> ExclusiveRecordListByNotRepeatedLock
        {
            get; set;
        }

        public Nullable<bool> IsRepeatedLock
        {
            get; set;
        }
    }
}
