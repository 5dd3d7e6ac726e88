using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework.MyNumber
{
    [Serializable]
    public class BEMyNumberChangeLogCondition : BusinessEntityBase
    {
        public int Id { get; set; }
        public List<int> IdCollection { get; set; }
        public WhereQueryOperator IdOperator { get; set; }
        public string OrderBy { get; set; }
        public bool OrderByDirection { get; set; }
        public short PersonType { get; set; }
        public List<short> PersonTypeCollection { get; set; }
        public WhereQueryOperator PersonTypeOperator { get; set; }
        public int StaffId { get; set; }
        public List<int> StaffIdCollection { get; set; }
        public WhereQueryOperator StaffIdOperator { get; set; }
    }
}
