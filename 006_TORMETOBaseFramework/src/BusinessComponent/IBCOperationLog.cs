/*
 * Declares operation log storage in which every call except BatchEntry has a ForSystem twin taking
 * the same arguments. Erase takes a DateTime boundary and returns an integer result. FindIdList
 * returns ids as an int array instead of log entities.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCOperationLog
    {
        BusinessEntityResult<BEOperationLog> Entry(BEOperationLog beOperationLog);
        BusinessEntityResult<BEOperationLog> EntryForSystem(BEOperationLog beOperationLog);
        BusinessEntityResult<List<BEOperationLog>> BatchEntry(List<BEOperationLog> beOperationLogs);

        BusinessIntResult Erase(DateTime boundaryTime);
        BusinessIntResult EraseForSystem(DateTime boundaryTime);

        BusinessEntityResult<List<BEOperationLog>> Find(BEOperationLogCondition beCondition);
        BusinessEntityResult<List<BEOperationLog>> FindForSystem(BEOperationLogCondition beCondition);
        BusinessEntityResult<int[]> FindIdList(BEOperationLogCondition beCondition);
        BusinessEntityResult<int[]> FindIdListForSystem(BEOperationLogCondition beCondition);
        BusinessIntResult GetCount(BEOperationLogCondition beCondition);
        BusinessIntResult GetCountForSystem(BEOperationLogCondition beCondition);

        BusinessResult Shrink();
        BusinessResult ShrinkForSystem();
    }
}
