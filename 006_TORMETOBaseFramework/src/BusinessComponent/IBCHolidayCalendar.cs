/*
 * Declares holiday calendar maintenance: create, modify, erase, and a ChangeCode call separate
 * from Modify. Search and count share one condition type, and Get takes an integer id with a
 * forUpdate flag.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCHolidayCalendar
    {
        BusinessEntityResult<BEHolidayCalendar> Create(BEHolidayCalendar beHolidayCalendar);

        BusinessEntityResult<BEHolidayCalendar> Modify(BEHolidayCalendar beHolidayCalendar);

        BusinessResult Erase(BEHolidayCalendar beHolidayCalendar);

        BusinessEntityResult<BEHolidayCalendar> ChangeCode(BEHolidayCalendar beHolidayCalendar);

        BusinessEntityResult<List<BEHolidayCalendar>> Find(BEHolidayCalendarCondition beCondition);

        BusinessEntityWithLockResult<BEHolidayCalendar> Get(int id, bool forUpdate);

        BusinessIntResult GetCount(BEHolidayCalendarCondition beCondition);
    }
}
