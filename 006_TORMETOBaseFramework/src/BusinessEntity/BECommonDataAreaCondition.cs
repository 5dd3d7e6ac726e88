using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataAreaCondition : BusinessEntityBase
    {
        public Guid? CompanyChainId { get; set; }
        public Guid? GroupCompanyGroupId { get; set; }
        public string GroupCompanyGroupName { get; set; }
        public Guid? GroupCompanyId { get; set; }
        public string GroupCompanyTypeList { get; set; }
        public string IdentityName { get; set; }
        public Guid? IntegrationId { get; set; }
        public string Name { get; set; }
        public List<string> NameList { get; set; }
        public DataAreaStatus? Status { get; set; }
    }
}
