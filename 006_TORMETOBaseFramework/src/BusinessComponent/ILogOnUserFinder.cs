/*
 * Pairs a system user property with a Retrieve call returning bool; internal to this assembly.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface ILogOnUserFinder
    {
        BECommonSystemUser LogOnUser { get; }
        bool RetrieveLogOnUser();
    }
}
