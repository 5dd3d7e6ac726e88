/*
 * Declares create, erase and search for system user mail notices; this contract has no Modify or
 * Get.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonSystemUserMailNotice
    {
        BusinessEntityResult<BECommonSystemUserMailNotice> Create(BECommonSystemUserMailNotice beSystemUserMailNotice);

        BusinessResult Erase(BECommonSystemUserMailNotice beSystemUserMailNotice);

        BusinessEntityResult<List<BECommonSystemUserMailNotice>> Find(BECommonSystemUserMailNoticeCondition beCondition);
    }
}
