/*
 * Carries search criteria for data areas: optional ids and status, names, and lists of names and
 * group company types, and it length-checks three of its strings. The Guid and status properties
 * are nullable, so an unset value stays distinct from Guid.Empty or a default enum value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataAreaCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public Guid? CompanyChainId { get; set; }
        public Guid? GroupCompanyGroupId { get; set; }
        public string GroupCompanyGroupName { get; set; }
        public Guid? GroupCompanyId { get; set; }
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them or enumerate them on
        /// a new instance without a null check.
        /// </summary>
        public List<GroupCompanyType> GroupCompanyTypeList { get; set; } = new List<GroupCompanyType>();
        public string IdentityName { get; set; }
        public Guid? IntegrationId { get; set; }
        public string Name { get; set; }
        public List<string> NameList { get; set; } = new List<string>();
        public DataAreaStatus? Status { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only the first overflowing field is reported. For example, a 61-character
            // GroupCompanyGroupName together with a 17-character IdentityName yields only the
            // GroupCompanyGroupName message.
            if (this.GroupCompanyGroupName != null && 60 < this.GroupCompanyGroupName.Length) return "GroupCompanyGroupName は 60 文字以内で指定してください。";
            if (this.IdentityName != null && 16 < this.IdentityName.Length) return "IdentityName は 16 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
