/*
 * Declares recording one data fix history entry and searching entries across data areas by a
 * condition object.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonDataFixHistory
    {
        BusinessEntityResult<BECommonDataFixHistory> Create(BECommonDataFixHistory beDataFixHistory);

        BusinessEntityResult<List<BECommonDataFixHistory>> FindAcrossDataArea(BECommonDataFixHistoryCondition beCondition);
    }
}
