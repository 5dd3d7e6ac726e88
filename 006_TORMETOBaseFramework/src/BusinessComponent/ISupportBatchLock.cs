/*
 * IBatchLockMethodContext builds on this single member that returns multiple-part keys.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface ISupportBatchLock
    {
        // このBusinessComponentのロック対象キーを返す
        List<MultipleKey> GetLockTargetKeys();
    }
}
