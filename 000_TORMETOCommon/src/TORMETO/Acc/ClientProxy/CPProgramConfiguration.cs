/*
 * Forwards program-configuration reads and updates to business components. Each call builds a
 * fresh BCProgramConfiguration and runs one method on it inside CPInProcess.Call, tagged with the
 * caller id. The methods are virtual, so a derived proxy can replace any of them.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [プログラム構成] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPProgramConfiguration
    {
        public virtual BusinessEntityResult<List<BEProgramConfiguration>> Find(string callerId, BEProgramConfigurationCondition beCondition)
        {
            return CPInProcess.Call(callerId, () => new BCProgramConfiguration().Find(beCondition));
        }

        /// <summary>
        /// Takes the same condition type as Find but invokes the component's FindPrevious; which
        /// rows count as previous is decided in BCProgramConfiguration.
        /// </summary>
        public virtual BusinessEntityResult<List<BEProgramConfiguration>> FindPrevious(string callerId, BEProgramConfigurationCondition beCondition)
        {
            return CPInProcess.Call(callerId, () => new BCProgramConfiguration().FindPrevious(beCondition));
        }

        public virtual BusinessEntityResult<BEProgramConfiguration> Modify(string callerId, BEProgramConfiguration beProgramConfiguration)
        {
            return CPInProcess.Call(callerId, () => new BCProgramConfiguration().Modify(beProgramConfiguration));
        }
    }
}
