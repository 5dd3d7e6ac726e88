/*
 * Declares create, modify, erase and search for system user public keys. Get takes the key entity
 * and a forUpdate flag, and Unlock takes an integer id. The internal sub-interface adds
 * Find_Internal with the same condition type as Find.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonSystemUserPublicKey
    {
        BusinessEntityResult<BECommonSystemUserPublicKey> Create(BECommonSystemUserPublicKey beSystemUserPublicKey);

        BusinessEntityResult<BECommonSystemUserPublicKey> Modify(BECommonSystemUserPublicKey beSystemUserPublicKey);
        BusinessResult Erase(BECommonSystemUserPublicKey beSystemUserPublicKey);
        
        BusinessEntityResult<List<BECommonSystemUserPublicKey>> Find(BECommonSystemUserPublicKeyCondition beCondition);

        BusinessEntityWithLockResult<BECommonSystemUserPublicKey> Get(BECommonSystemUserPublicKey beSystemUserPublicKey, bool forUpdate);
        BusinessResult Unlock(int id);
    }

    internal interface IBCCommonSystemUserPublicKeyInternal : IBCCommonSystemUserPublicKey
    {
        BusinessEntityResult<List<BECommonSystemUserPublicKey>> Find_Internal(BECommonSystemUserPublicKeyCondition beCondition);
    }
}
