using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataArea : BusinessEntityBase
    {
        public string AddinId { get; set; }
        public DatabaseCollationType Collation { get; set; }
        public Guid CompanyChainId { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyDescription { get; set; }
        public int CompanyInt1 { get; set; }
        public int CompanyInt2 { get; set; }
        public int CompanyInt3 { get; set; }
        public int CompanyInt4 { get; set; }
        public int CompanyInt5 { get; set; }
        public string CompanyKana { get; set; }
        public KoyomiMode? CompanyKoyomi { get; set; }
        public string CompanyName { get; set; }
        public string CompanyString1 { get; set; }
        public string CompanyString2 { get; set; }
        public string CompanyString3 { get; set; }
        public string CompanyString4 { get; set; }
        public string CompanyString5 { get; set; }
        public int CompanyTerm { get; set; }
        public int CompanyTermEnd { get; set; }
        public int CompanyTermStart { get; set; }
        public short CompanyType { get; set; }
        public int Count { get; set; }
        public string DataVersion { get; set; }
        public Guid GroupCompanyGroupId { get; set; }
        public string GroupCompanyGroupName { get; set; }
        public Guid GroupCompanyId { get; set; }
        public int GroupCompanyInt1 { get; set; }
        public int GroupCompanyInt2 { get; set; }
        public int GroupCompanyInt3 { get; set; }
        public string GroupCompanyString1 { get; set; }
        public string GroupCompanyString2 { get; set; }
        public string GroupCompanyString3 { get; set; }
        public GroupCompanyType GroupCompanyType { get; set; }
        public int Id { get; set; }
        public string IdentityName { get; set; }
        public Guid IntegrationId { get; set; }
        public string Key { get; set; }
        public Guid LocalDbId { get; set; }
        public string Name { get; set; }
        public string SetGroupCompanyValues { get; set; }
        public DataAreaStatus Status { get; set; }
        public string StatusDescription { get; set; }
        public string UnitId { get; set; }
        public DateTime UpdateTime { get; set; }
        public string ValidateGroupCompanyValues { get; set; }

        private static readonly System.Text.RegularExpressions.Regex s_SystemAreaName =
            new System.Text.RegularExpressions.Regex(@"^\w*C\d{3}SYS$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        /// <summary>名前がシステム領域の名前（"{系列}C{顧客番号3桁}SYS"）のとき true。</summary>
        public static bool IsSystemAreaName(string areaName)
        {
            return !string.IsNullOrEmpty(areaName) && s_SystemAreaName.IsMatch(areaName);
        }
    }
}
