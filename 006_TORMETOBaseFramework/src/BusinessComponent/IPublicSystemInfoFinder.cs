/*
 * Pairs a public system info property with a Retrieve call returning bool; internal to this
 * assembly.
 */
using TORMETO.Saas.Contract;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IPublicSystemInfoFinder
    {
        BECommonPublicSystemInfo PublicSystemInfo { get; }
        bool RetrievePublicSystemInfo();
    }
}
