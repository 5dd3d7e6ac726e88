/*
 * Declares cleanup of a session keyed by its logon Guid. The internal extension filters data areas
 * for a system user and checks for a logged-on user in an area.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonSession
    {
        BusinessResult Cleanup(Guid logOnId);
    }

    // 外部開示にはしないが、このインターフェイスは見てわかるように切り出しておく
    internal interface IBCCommonSessionInternal : IBCCommonSession
    {
        List<BECommonDataArea> FindAvailableDataAreas_Internal(string systemUserId, List<BECommonDataArea> beDataAreas);
        bool ExistsLoggedOnUser_Internal(string dataArea, string userId, bool allowLogOnUser);
    }
}
