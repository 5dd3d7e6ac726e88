/*
 * Declares an internal interface that extends IBCCommonProgramLevel and adds no members.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IBCCommonProgramLevelInternal : IBCCommonProgramLevel
    {

    }
}
