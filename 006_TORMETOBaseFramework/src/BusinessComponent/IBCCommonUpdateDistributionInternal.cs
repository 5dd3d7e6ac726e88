using System.Collections.Generic;
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IBCCommonUpdateDistributionInternal : IBCCommonUpdateDistribution
    {

    }
}
