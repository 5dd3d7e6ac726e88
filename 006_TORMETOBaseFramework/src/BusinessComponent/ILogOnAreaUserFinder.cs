/*
 * Pairs an area user property with a Retrieve call returning bool; internal to this assembly.
 */
using TORMETO.Saas.Contract;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface ILogOnAreaUserFinder
    {
        BECommonAreaUser LogOnAreaUser { get; }

        bool RetrieveLogOnAreaUser();
    }
}
