/*
 * Holds filter values for customer contracts. Alias, AppId and Module each come with a list of
 * values and a WhereQueryOperator, and there is also an optional Status and an EmergencySetup
 * flag. The lists start null, not empty. Only the single Alias, AppId and Module strings are
 * length-checked; list items are not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonCustomerContractCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string Alias { get; set; }
        public List<string> AliasCollection { get; set; }
        public WhereQueryOperator AliasOperator { get; set; }
        public string AppId { get; set; }
        public List<string> AppIdCollection { get; set; }
        public WhereQueryOperator AppIdOperator { get; set; }
        public bool EmergencySetup { get; set; }
        public string Module { get; set; }
        public List<string> ModuleCollection { get; set; }
        public WhereQueryOperator ModuleOperator { get; set; }
        public CustomerContractStatus? Status { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Uses the same limits as BECommonCustomerContract: 16, 10 and 16 characters.
            if (this.Alias != null && 16 < this.Alias.Length) return "Alias は 16 文字以内で指定してください。";
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.Module != null && 16 < this.Module.Length) return "Module は 16 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
