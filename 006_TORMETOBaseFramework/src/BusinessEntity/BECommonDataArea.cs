/*
 * Describes a data area: its identity, status, company profile fields, group-company fields and
 * database settings. SetGroupCompanyValues copies the group-company subset from another instance,
 * and two validators check that subset's lengths. IsSystemAreaName and ValidateName test names
 * against two separate regular expressions. GetInvalidMessage checks nineteen string fields and
 * reports the first that is too long; Key and the Guid and int fields are not checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataArea : BusinessEntityBase, IBusinessEntityBase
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
        public DataAreaStatus Status { get; set; }
        public string StatusDescription { get; set; }
        public string UnitId { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>グループ会社機能の項目を <paramref name="source"/> の値にします。</summary>
        public void SetGroupCompanyValues(BECommonDataArea source)
        {
            // Copies exactly the ten group-company fields and leaves the company, status and ID
            // fields untouched. A null source throws NullReferenceException on this first read.
            this.GroupCompanyType = source.GroupCompanyType;
            this.GroupCompanyGroupId = source.GroupCompanyGroupId;
            this.GroupCompanyGroupName = source.GroupCompanyGroupName;
            this.GroupCompanyId = source.GroupCompanyId;
            this.GroupCompanyInt1 = source.GroupCompanyInt1;
            this.GroupCompanyInt2 = source.GroupCompanyInt2;
            this.GroupCompanyInt3 = source.GroupCompanyInt3;
            this.GroupCompanyString1 = source.GroupCompanyString1;
            this.GroupCompanyString2 = source.GroupCompanyString2;
            this.GroupCompanyString3 = source.GroupCompanyString3;
        }

        /// <summary>グループ名が 60 文字以内なら true。超えるときは例外（throwOnError）または false。</summary>
        public static bool ValidateGroupCompanyGroupName(string groupName, bool throwOnError, object tag)
        {
            // Null passes and the limit is inclusive, so 60 characters pass and 61 fail.
            bool valid = groupName == null || groupName.Length <= 60;
            if (!valid && throwOnError)
            {
                // Throws TormetoArgumentException, whereas ValidateName throws TormetoBEException.
                throw new TormetoArgumentException("グループ名は 60 文字以内で指定してください。");
            }
            return valid;
        }

        /// <summary>グループ会社機能の文字列項目が 64 文字以内なら true。超えるときは例外（throwOnError）または false。</summary>
        public bool ValidateGroupCompanyValues(bool throwOnError, object tag)
        {
            // Each of the three strings may be null or at most 64 characters, so 65 characters in
            // GroupCompanyString2 makes the result false. The group name is checked with
            // throwOnError false, so a failure throws only the combined message below, not the
            // group-name one.
            bool valid = new[] { this.GroupCompanyString1, this.GroupCompanyString2, this.GroupCompanyString3 }.All(x => x == null || x.Length <= 64)
                && ValidateGroupCompanyGroupName(this.GroupCompanyGroupName, false, tag);
            if (!valid && throwOnError)
            {
                throw new TormetoArgumentException("グループ会社機能の項目が長すぎます。");
            }
            return valid;
        }

        /// <summary>
        /// Built once and shared by all calls. It matches any run of word characters, possibly
        /// none, then C, three digits and SYS, ignoring case: "ABC001SYS" and "c123sys" match, but
        /// "ABCD12SYS" does not.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex s_SystemAreaName =
            new System.Text.RegularExpressions.Regex(@"^\w*C\d{3}SYS$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        /// <summary>名前がシステム領域の名前（"{系列}C{顧客番号3桁}SYS"）のとき true。</summary>
        public static bool IsSystemAreaName(string areaName)
        {
            // The empty test comes first because Regex.IsMatch throws on null.
            return !string.IsNullOrEmpty(areaName) && s_SystemAreaName.IsMatch(areaName);
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Limits are inclusive, null passes, and the first field over its limit decides the
            // message. Name may be up to 128 characters here, while ValidateName allows at most
            // 20.
            if (this.AddinId != null && 32 < this.AddinId.Length) return "AddinId は 32 文字以内で指定してください。";
            if (this.CompanyCode != null && 10 < this.CompanyCode.Length) return "CompanyCode は 10 文字以内で指定してください。";
            if (this.CompanyDescription != null && 128 < this.CompanyDescription.Length) return "CompanyDescription は 128 文字以内で指定してください。";
            if (this.CompanyKana != null && 50 < this.CompanyKana.Length) return "CompanyKana は 50 文字以内で指定してください。";
            if (this.CompanyName != null && 50 < this.CompanyName.Length) return "CompanyName は 50 文字以内で指定してください。";
            if (this.CompanyString1 != null && 64 < this.CompanyString1.Length) return "CompanyString1 は 64 文字以内で指定してください。";
            if (this.CompanyString2 != null && 64 < this.CompanyString2.Length) return "CompanyString2 は 64 文字以内で指定してください。";
            if (this.CompanyString3 != null && 64 < this.CompanyString3.Length) return "CompanyString3 は 64 文字以内で指定してください。";
            if (this.CompanyString4 != null && 64 < this.CompanyString4.Length) return "CompanyString4 は 64 文字以内で指定してください。";
            if (this.CompanyString5 != null && 64 < this.CompanyString5.Length) return "CompanyString5 は 64 文字以内で指定してください。";
            if (this.DataVersion != null && 20 < this.DataVersion.Length) return "DataVersion は 20 文字以内で指定してください。";
            if (this.GroupCompanyGroupName != null && 60 < this.GroupCompanyGroupName.Length) return "GroupCompanyGroupName は 60 文字以内で指定してください。";
            if (this.GroupCompanyString1 != null && 64 < this.GroupCompanyString1.Length) return "GroupCompanyString1 は 64 文字以内で指定してください。";
            if (this.GroupCompanyString2 != null && 64 < this.GroupCompanyString2.Length) return "GroupCompanyString2 は 64 文字以内で指定してください。";
            if (this.GroupCompanyString3 != null && 64 < this.GroupCompanyString3.Length) return "GroupCompanyString3 は 64 文字以内で指定してください。";
            if (this.IdentityName != null && 16 < this.IdentityName.Length) return "IdentityName は 16 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            if (this.StatusDescription != null && 20 < this.StatusDescription.Length) return "StatusDescription は 20 文字以内で指定してください。";
            if (this.UnitId != null && 10 < this.UnitId.Length) return "UnitId は 10 文字以内で指定してください。";
            return string.Empty;
        }

        /// <summary>
        /// The first character must be an ASCII letter, and the rest letters, digits or underscore,
        /// 1 to 20 characters in all: "Area_01" passes, while "1Area", "Area-1" and a 21-character
        /// name fail.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex s_AreaName =
            new System.Text.RegularExpressions.Regex(@"^[A-Za-z][A-Za-z0-9_]{0,19}$");

        /// <summary>データ領域名（英字で始まる英数字と _ 、20 文字以内）として正しいとき true。</summary>
        public static bool ValidateName(string areaName)
        {
            // Never throws, because it forwards with throwOnError false.
            return ValidateName(areaName, false, null);
        }

        /// <summary>データ領域名として正しいとき true。正しくなく <paramref name="throwOnError"/> なら例外を投げます。</summary>
        public static bool ValidateName(string areaName, bool throwOnError)
        {
            // Forwards with a null tag to the three-argument overload, which does the work.
            return ValidateName(areaName, throwOnError, null);
        }

        /// <summary>データ領域名として正しいとき true。正しくなく <paramref name="throwOnError"/> なら例外を投げます。</summary>
        public static bool ValidateName(string areaName, bool throwOnError, object tag)
        {
            // Null or empty is invalid without reaching the regex. A failure throws only when
            // throwOnError is true; otherwise false is returned.
            bool valid = !string.IsNullOrEmpty(areaName) && s_AreaName.IsMatch(areaName);
            if (!valid && throwOnError)
            {
                // The message quotes the rejected name; string.Format shows a null name as nothing
                // between the quotes.
                throw new TormetoBEException(string.Format("データ領域名 '{0}' が正しくありません。", areaName));
            }
            return valid;
        }
    }
}
