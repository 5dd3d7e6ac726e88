/*
 * Declares an internal-only interface that extends IBCCommonSystemUserBackupCode without adding
 * any members of its own.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BusinessComponent;
using TORMETO.COM.BaseListCommon;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IBCCommonSystemUserBackupCodeInternal : IBCCommonSystemUserBackupCode
    {

    }
}
