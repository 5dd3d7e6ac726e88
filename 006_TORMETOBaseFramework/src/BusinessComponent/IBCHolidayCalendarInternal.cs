/*
 * Declares an internal interface that extends IBCHolidayCalendar and adds no members, so code
 * inside the assembly can refer to the holiday calendar component through a type that code outside
 * it cannot see.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using TORMETO.ApplicationIntegrationService;
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.BaseFramework.BusinessManager;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.InternalService;
using TORMETO.BaseFramework.Service.AccessControl.DataAccess;
using TORMETO.BaseFramework.Service.AccessControl;
using TORMETO.DataSource.ObjectAccessor.Data;
using TORMETO.DataSource.ObjectAccessor;
using TORMETO.SLib;
using TORMETO.TrxLogManager;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal interface IBCHolidayCalendarInternal : IBCHolidayCalendar
    {

    }
}
