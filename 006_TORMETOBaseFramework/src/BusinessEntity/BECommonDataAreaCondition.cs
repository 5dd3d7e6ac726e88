using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataAreaCondition : BusinessEntityBase
    {
        public byte[] CompanyChainId { get; set; }
        public byte[] GroupCompanyGroupId { get; set; }
        public string GroupCompanyGroupName { get; set; }
        public byte[] GroupCompanyId { get; set; }
        public string GroupCompanyTypeList { get; set; }
        public string IdentityName { get; set; }
        public byte[] IntegrationId { get; set; }
        public string Name { get; set; }
        public List<string> NameList { get; set; }
        public System.Data.DbType Status { get; set; }
    }
}
