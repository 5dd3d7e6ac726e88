/*
 * Declares a public interface that extends IBCCommonUpdateDistribution and adds no members.
 */
using System.Collections.Generic;
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCCommonUpdateDistributionInternal : IBCCommonUpdateDistribution
    {

    }
}
