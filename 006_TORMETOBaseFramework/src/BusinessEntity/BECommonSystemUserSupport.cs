/*
 * Carries one user support request: which user and program, from which computer, plus the
 * ClearPassword, CancelOTPUse, CancelAuthenticatorOTPUse and ChangeValid flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserSupport : BusinessEntityBase, IBusinessEntityBase
    {
        public bool CancelAuthenticatorOTPUse { get; set; }
        public bool CancelOTPUse { get; set; }
        public bool ChangeValid { get; set; }
        public bool ClearPassword { get; set; }
        public string ComputerName { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // ComputerName allows 63 characters, so 64 is the shortest length rejected. UserName
            // is not checked at all.
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            if (this.ProgramName != null && 128 < this.ProgramName.Length) return "ProgramName は 128 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
