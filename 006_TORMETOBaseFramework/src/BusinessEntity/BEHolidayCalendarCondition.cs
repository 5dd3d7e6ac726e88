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
        /// <summary>並び順の項目。</summary>
        public enum OrderBys
        {
            CODE = 0,
            NAME = 1,
        }

        /// <summary>並び順の項目（既定はコード順）。</summary>
        public OrderBys OrderBy { get; set; }
        /// <summary>昇順なら true（既定）、降順なら false。</summary>
        public bool OrderByDirection { get; set; } = true;
    }
}
