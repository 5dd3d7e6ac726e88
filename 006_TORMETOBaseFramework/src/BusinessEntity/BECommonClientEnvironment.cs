/*
 * Records one client installation: the computer, user, module, product and version strings, the
 * install date and the update time. GetInvalidMessage checks thirteen string fields in declaration
 * order against fixed column lengths and returns the message for the first one that is too long.
 * Validate is true only when that message is empty. PublicApiProgramVersion has no length check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonClientEnvironment : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string ComputerName { get; set; }
        public IntDate InstallDate { get; set; }
        public string InstallMode { get; set; }
        public string Module { get; set; }
        public string ProductName { get; set; }
        public string ProductNumber { get; set; }
        public string ProgramVersion { get; set; }
        public string PublicApiProgramVersion { get; set; }
        public string PublicBuild { get; set; }
        public string PublicRevision { get; set; }
        public string PublicVersion { get; set; }
        public string SetupType { get; set; }
        public string UpdatePatch { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Order decides the message: with a 17-character AppAlias and a 100-character UserId,
            // only the AppAlias message comes back, and the UserId one shows only after AppAlias
            // is fixed.
            if (this.AppAlias != null && 16 < this.AppAlias.Length) return "AppAlias は 16 文字以内で指定してください。";
            // The test is strictly greater, so a 63-character name passes and a 64-character one
            // fails.
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            if (this.InstallMode != null && 10 < this.InstallMode.Length) return "InstallMode は 10 文字以内で指定してください。";
            if (this.Module != null && 16 < this.Module.Length) return "Module は 16 文字以内で指定してください。";
            if (this.ProductName != null && 128 < this.ProductName.Length) return "ProductName は 128 文字以内で指定してください。";
            if (this.ProductNumber != null && 20 < this.ProductNumber.Length) return "ProductNumber は 20 文字以内で指定してください。";
            if (this.ProgramVersion != null && 20 < this.ProgramVersion.Length) return "ProgramVersion は 20 文字以内で指定してください。";
            if (this.PublicBuild != null && 10 < this.PublicBuild.Length) return "PublicBuild は 10 文字以内で指定してください。";
            if (this.PublicRevision != null && 10 < this.PublicRevision.Length) return "PublicRevision は 10 文字以内で指定してください。";
            if (this.PublicVersion != null && 10 < this.PublicVersion.Length) return "PublicVersion は 10 文字以内で指定してください。";
            if (this.SetupType != null && 10 < this.SetupType.Length) return "SetupType は 10 文字以内で指定してください。";
            if (this.UpdatePatch != null && 10 < this.UpdatePatch.Length) return "UpdatePatch は 10 文字以内で指定してください。";
            // A null field passes every check here, because each test reads Length only after its
            // null check.
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
