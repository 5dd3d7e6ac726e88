using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEHolidayCalendar : BusinessEntityBase
    {
        public string Code { get; set; }
        public string DisplayEntity { get; set; }
        public int Id { get; set; }
        public List<BEHolidayRule> LegalHolidays { get; set; }
        public string Name { get; set; }
        public int RuleId { get; set; }
        public DateTime UpdateTime { get; set; }
        public List<BEHolidayRule> UserHolidays { get; set; }
    }
}
