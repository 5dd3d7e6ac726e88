/*
 * Declares an internal-only interface that extends IBCCommonSystemUserMailAccount without adding
 * any members of its own.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.SaasClient2;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IBCCommonSystemUserMailAccountInternal : IBCCommonSystemUserMailAccount
    {

    }
}
