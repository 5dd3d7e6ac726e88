/*
 * Declares listing and removing three kinds of operational state: logon info, exclusive processes
 * and exclusive records. Logon info is erased by its Guid id, while the other two are erased by
 * passing the entity itself.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonOperationStatus
    {
        BusinessEntityResult<List<BECommonLogOnInfo>> FindLogOnInfos();
        BusinessEntityResult<List<BEExclusiveProcess>> FindExclusiveProcesses();
        BusinessEntityResult<List<BEExclusiveRecord>> FindExclusiveRecords();

        BusinessResult EraseLogOnInfo(Guid logOnId);
        BusinessResult EraseExclusiveProcess(BEExclusiveProcess beExclusiveProcess);
        BusinessResult EraseExclusiveRecord(BEExclusiveRecord beExclusiveRecord);
    }
}
