/*
 * Exposes a settable list of data area entities; the interface is internal to this assembly.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IDataAreaBufferingTargets
    {
        List<BECommonDataArea> DataAreaTargets { get; set; }
    }
}
