/*
 * Declares an internal interface that extends IBCSyncProcess and adds no members of its own.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IBCSyncProcessInternal : IBCSyncProcess
    {

    }
}
