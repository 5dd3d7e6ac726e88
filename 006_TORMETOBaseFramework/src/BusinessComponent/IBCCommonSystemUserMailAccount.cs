/*
 * Declares create, modify, erase and search for system user mail accounts. Get and Unlock both
 * address an account by integer id, and Get's forUpdate flag selects the WithLock result.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonSystemUserMailAccount
    {
        BusinessEntityResult<BECommonSystemUserMailAccount> Create(BECommonSystemUserMailAccount beSystemUserMailAccount);

        BusinessEntityResult<BECommonSystemUserMailAccount> Modify(BECommonSystemUserMailAccount beSystemUserMailAccount);
        BusinessResult Erase(BECommonSystemUserMailAccount beSystemUserMailAccount);
        BusinessEntityResult<List<BECommonSystemUserMailAccount>> Find(BECommonSystemUserMailAccountCondition beCondition);
        BusinessEntityWithLockResult<BECommonSystemUserMailAccount> Get(int id, bool forUpdate);
        BusinessResult Unlock(int id);
    }
}
