/*
 * Declares an internal-only interface that extends IBCOperationLog and adds no members of its own.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Services.ServerRuntime;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IBCOperationLogInternal : IBCOperationLog
    {

    }
}
