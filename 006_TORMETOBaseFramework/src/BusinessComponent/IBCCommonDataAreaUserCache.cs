/*
 * Declares the per-data-area user cache: a search, and synchronize calls scoped to all areas, one
 * named area, the logged-on user, or a list of user ids. It also has an update for a changed
 * program level name. The internal sub-interface adds erasing a whole area's entries or one user's
 * entry.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonDataAreaUserCache
    {
        BusinessEntityResult<List<BECommonDataAreaUserCache>> Find(BECommonDataAreaUserCacheCondition beCondition);

        BusinessResult SynchronizeAll(bool force); // Forceはデバッグ用
        BusinessResult SynchronizeDataArea(string dataAreaName, bool force, bool ignoreDataAreaStatus = false);
        BusinessResult SynchronizeLogOnUser();
        BusinessResult SynchronizeAreaUsersForAllDataArea(List<string> userIds);
        BusinessResult SynchronizeAreaUsersForLogOnDataArea(List<string> userIds);

        BusinessResult ModifyByProgramLevelChanged(short programLevel, string programLevelName);
    }

    internal interface IBCCommonDataAreaUserCacheInternal : IBCCommonDataAreaUserCache
    {
        BusinessResult EraseDataArea_Internal(string dataAreaName);
        BusinessResult EraseDataAreaUser_Internal(string dataAreaName, string userId);
    }
}
