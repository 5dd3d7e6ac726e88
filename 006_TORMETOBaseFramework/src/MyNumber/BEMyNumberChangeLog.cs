using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework.MyNumber
{
    [Serializable]
    public class BEMyNumberChangeLog : BusinessEntityBase
    {
        public int AfterNum { get; set; }
        public string AfterStr1 { get; set; }
        public string AfterStr2 { get; set; }
        public int BirthDate { get; set; }
        public MyNumberChangeType ChangeType { get; set; }
        public string Code { get; set; }
        public int DeathDate { get; set; }
        public MyNumberFamilyType FamilyType { get; set; }
        public string FirstName { get; set; }
        public int Id { get; set; }
        public string LastName { get; set; }
        public string ManagementNo { get; set; }
        public MyNumberPersonType PersonType { get; set; }
        public int RetireDate { get; set; }
        public int StaffId { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
