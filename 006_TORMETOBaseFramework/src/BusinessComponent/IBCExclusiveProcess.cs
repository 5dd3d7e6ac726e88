/*
 * Declares the lifecycle of exclusive processes. Start and Lock_Internal return a process result,
 * and End and Unlock_Internal release by the integer process id. The internal lock and unlock take
 * an optional opLog flag that defaults to false.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCExclusiveProcess
    {
        /// <summary>
        /// 指定したプログラムIDの排他プロセスを開始する。
        /// </summary>
        /// <param name="programId">プログラムID</param>
        /// <returns>排他プロセス</returns>
        BIExclusiveProcessResult Start(string programId);

        BIExclusiveProcessResult VerifyStart_Internal(string programId);
        BIExclusiveProcessResult Lock_Internal(BEExclusiveProcess beLockTarget, bool opLog = false);

        BusinessResult End(int exclusiveProcessId);
        BusinessResult Unlock_Internal(int exclusiveProcessId, bool opLog = false);

        BusinessEntityResult<List<BEExclusiveProcess>> Find(BEExclusiveProcessCondition beCondition);
        BusinessEntityResult<BEProgram> GetProgram(string programId);
    }
}
