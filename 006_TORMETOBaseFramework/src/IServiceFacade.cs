/*
 * WCF service contract with two operations, Invoke and Invoke2, each taking its own request type
 * and returning a response; both LinkDemand the Infrastructure security permission from immediate
 * callers.
 */
using System.ServiceModel;
using System.Security.Permissions;

namespace TORMETO.BaseFramework
{
    [ServiceContract]
    public interface IServiceFacade
    {
        [OperationContract, SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
        OperationResponse Invoke(OperationRequest request);

        [OperationContract, SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
        OperationResponse2 Invoke2(OperationRequest2 request);
    }
}
