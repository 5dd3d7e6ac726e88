using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEHolidayRule : BusinessEntityBase
    {
        public int Date { get; set; }
        public HolidayRuleDateType DateType { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public string DisplayEntity { get; set; }
        public int EndDate { get; set; }
        public string HolidayCode { get; set; }
        public HolidayType HolidayType { get; set; }
        public int Id { get; set; }
        public bool IsLegal { get; set; }
        public bool IsMember { get; set; }
        public string Name { get; set; }
        public int StartDate { get; set; }
        public HolidaySubstituteType Substitute { get; set; }
        public DateTime UpdateTime { get; set; }
        public WeekIndex WeekIndex { get; set; }
    }
}
