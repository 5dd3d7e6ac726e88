/*
 * Describes a program by application, module, option license, ID, name and target type.
 * IsSameModule and IsSameOption compare two programs, Null is a shared empty instance, and
 * GetInvalidMessage checks four string fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEProgram : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppId { get; set; }
        public string Module { get; set; }
        public string OptionLicenseId { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public ProgramTargetType TargetType { get; set; }

        /// <summary>同じモジュールのプログラムなら true。</summary>
        public bool IsSameModule(BEProgram other)
        {
            // The comparison ignores case, so "Sales" and "SALES" match. An empty Module on this
            // program always gives false, so two programs without a module never count as the same
            // module.
            return other != null && !string.IsNullOrEmpty(this.Module) && string.Equals(this.Module, other.Module, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>同じ追加ライセンスのプログラムなら true。</summary>
        public bool IsSameOption(BEProgram other)
        {
            // Same rule as IsSameModule, applied to OptionLicenseId; an empty value on this side
            // always gives false.
            return other != null && !string.IsNullOrEmpty(this.OptionLicenseId) && string.Equals(this.OptionLicenseId, other.OptionLicenseId, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>プログラムがないことを表す空のプログラム。</summary>
        public static readonly BEProgram Null = new BEProgram();

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Fields are checked in this order and the first overlong one is returned;
            // OptionLicenseId has no limit.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.Module != null && 16 < this.Module.Length) return "Module は 16 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            if (this.ProgramName != null && 128 < this.ProgramName.Length) return "ProgramName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
