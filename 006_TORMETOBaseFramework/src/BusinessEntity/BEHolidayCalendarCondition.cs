using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEHolidayCalendarCondition : BusinessEntityBase
    {
        public string Code { get; set; }
        public List<string> CodeCollection { get; set; }
        public WhereQueryOperator CodeOperator { get; set; }
        public int Id { get; set; }
        public List<int> IdCollection { get; set; }
        public WhereQueryOperator IdOperator { get; set; }
        public string OrderBy { get; set; }
        public string OrderByDirection { get; set; }
    }
}
