/*
 * Declares an internal interface that extends IBCCommonDataFixHistory and adds no members.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IBCCommonDataFixHistoryInternal : IBCCommonDataFixHistory
    {

    }
}
