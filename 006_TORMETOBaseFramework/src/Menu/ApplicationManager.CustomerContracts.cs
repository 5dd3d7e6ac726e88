/*
 * Loads the application's customer contracts from the server with the current caller ID; when the
 * call does not succeed, CustomerContracts becomes an empty list, so it is never left unset.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.ClientProxy;

namespace TORMETO.BaseFramework.Menu
{
    public partial class ApplicationManager
    {
        /// <summary>アプリケーションのお客様契約を読み込みます。読み込めないときは契約なしです。</summary>
        partial void LoadCustomerContracts()
        {
            var contracts = CPCommonCustomerContractFactory.Create().Find(this.CallerId,
                new BECommonCustomerContractCondition { AppId = ApplicationInfo.AppId, Alias = ApplicationInfo.AppAlias });
            this.CustomerContracts = contracts.Status == BusinessStatus.Success ? contracts.Target : new List<BECommonCustomerContract>();
        }
    }
}
