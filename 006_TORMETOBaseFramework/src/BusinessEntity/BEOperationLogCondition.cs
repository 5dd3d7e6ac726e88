/*
 * Filter for operation-log searches, with text fields, ID lists, level and type flag sets, a
 * target entity, an update-time range and exact-match switches. The defaults filter nothing: empty
 * ID lists, All for both flag sets and an empty range. IsEmpty tests for exactly those defaults,
 * and GetInvalidMessage checks the string filters against column lengths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEOperationLogCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string ComputerName { get; set; }
        public bool ComputerNameMatchExactly { get; set; }
        public string DataArea { get; set; }
        public IEnumerable<int> IdList { get; set; } = new List<int>();
        /// <summary>
        /// To IsEmpty, both null and All mean no level filter; TypeFlags follows the same rule.
        /// </summary>
        public OperationLogLevelFlags? LevelFlags { get; set; } = OperationLogLevelFlags.All;
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public bool ProgramNameMatchExactly { get; set; }
        public string Summary { get; set; }
        public IEnumerable<int> TargetEntityIdList { get; set; } = new List<int>();
        public string TargetEntityName { get; set; }
        public int? TargetEntityOrgId { get; set; }
        public OperationLogTypeFlags? TypeFlags { get; set; } = OperationLogTypeFlags.All;
        public BERangeCondition<System.DateTime> UpdateTimeRange { get; set; } = new BERangeCondition<System.DateTime>();
        public string UserId { get; set; }
        public bool UserIdMatchExactly { get; set; }

        /// <summary>どの項目も指定がないとき true。</summary>
        public bool IsEmpty()
        {
            // A list counts as given if one MoveNext on a fresh enumerator succeeds, so any
            // IEnumerable works without being counted. Null lists and empty or null ranges count
            // as unspecified. The three MatchExactly switches are not looked at, so LevelFlags =
            // null with UserId = "" and ComputerNameMatchExactly = true still gives true.
            return string.IsNullOrEmpty(ComputerName) && string.IsNullOrEmpty(DataArea) && (IdList == null || !IdList.GetEnumerator().MoveNext())
                && (!LevelFlags.HasValue || LevelFlags == OperationLogLevelFlags.All) && string.IsNullOrEmpty(ProgramId) && string.IsNullOrEmpty(ProgramName) && string.IsNullOrEmpty(Summary)
                && (TargetEntityIdList == null || !TargetEntityIdList.GetEnumerator().MoveNext()) && string.IsNullOrEmpty(TargetEntityName) && !TargetEntityOrgId.HasValue && (!TypeFlags.HasValue || TypeFlags == OperationLogTypeFlags.All)
                && (UpdateTimeRange == null || UpdateTimeRange.IsEmpty()) && string.IsNullOrEmpty(UserId);
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The limits and order match BEOperationLog, so a condition holding an overlong value
            // fails the same way the stored entry would.
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            if (this.DataArea != null && 20 < this.DataArea.Length) return "DataArea は 20 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            if (this.ProgramName != null && 128 < this.ProgramName.Length) return "ProgramName は 128 文字以内で指定してください。";
            if (this.Summary != null && 256 < this.Summary.Length) return "Summary は 256 文字以内で指定してください。";
            if (this.TargetEntityName != null && 64 < this.TargetEntityName.Length) return "TargetEntityName は 64 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
