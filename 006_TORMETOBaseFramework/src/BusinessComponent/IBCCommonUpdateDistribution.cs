/*
 * Declares creating, erasing and searching update distribution entries, and Deploy, which takes
 * one entry and returns a string result.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonUpdateDistribution
    {
        BusinessEntityResult<BECommonUpdateDistribution> Create(BECommonUpdateDistribution beUpdateDistribution);

        BusinessResult Erase(BECommonUpdateDistribution beUpdateDistribution);

        BusinessEntityResult<List<BECommonUpdateDistribution>> Find(BECommonUpdateDistributionCondition beCondition);

        BusinessStringResult Deploy(BECommonUpdateDistribution beUpdateDistribution);
    }
}
