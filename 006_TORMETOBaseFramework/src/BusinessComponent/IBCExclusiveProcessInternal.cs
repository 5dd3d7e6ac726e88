/*
 * An internal interface that extends IBCExclusiveProcess with three _Internal methods: one checks
 * a program id before it starts, one locks a target and one unlocks by the exclusive process id.
 * The lock and unlock methods take an opLog flag that defaults to false.
 */
using System.Reflection;
using System.Security.Permissions;
using System;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.BusinessObject;
using TORMETO.BaseFramework.DAO.CustomDbAccess;
using TORMETO.CustomHubServiceCenter;
using TORMETO.TransactionManager;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IBCExclusiveProcessInternal : IBCExclusiveProcess
    {
        BIExclusiveProcessResult VerifyStart_Internal(string programId);

        BIExclusiveProcessResult Lock_Internal(BEExclusiveProcess beLockTarget, bool opLog = false);

        BusinessResult Unlock_Internal(int exclusiveProcessId, bool opLog = false);
    }
}
