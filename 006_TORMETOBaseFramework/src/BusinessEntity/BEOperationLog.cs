/*
 * One operation-log entry: user, computer, program and data area, a summary, level and type, the
 * target entity, and a list of per-item details. GetInvalidMessage checks seven string fields
 * against column lengths. TruncateSummaryEnd cuts Summary to the same 256-character limit, so
 * calling it before validation keeps a long summary from failing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEOperationLog : BusinessEntityBase, IBusinessEntityBase
    {
        public string ComputerName { get; set; }
        public string DataArea { get; set; }
        /// <summary>変更した項目の詳細。</summary>
        public List<BEOperationLogDetail> Details { get; set; } = new List<BEOperationLogDetail>();
        public int Id { get; set; }
        public OperationLogLevel Level { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public string Summary { get; set; }
        public int TargetEntityId { get; set; }
        public string TargetEntityName { get; set; }
        public int TargetEntityOrgId { get; set; }
        public OperationLogType Type { get; set; }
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
            // The first overlong field in this order is reported; Details entries are not checked
            // here, since each detail has its own GetInvalidMessage.
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            if (this.DataArea != null && 20 < this.DataArea.Length) return "DataArea は 20 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            if (this.ProgramName != null && 128 < this.ProgramName.Length) return "ProgramName は 128 文字以内で指定してください。";
            if (this.Summary != null && 256 < this.Summary.Length) return "Summary は 256 文字以内で指定してください。";
            if (this.TargetEntityName != null && 64 < this.TargetEntityName.Length) return "TargetEntityName は 64 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }

        /// <summary>概要をテーブルの列の長さ（256 文字）に切り詰めます。</summary>
        public void TruncateSummaryEnd()
        {
            // Keeps the first 256 characters through StringTool.GetSubString, matching the Summary
            // limit above; a 300-character summary would otherwise fail validation.
            this.Summary = StringTool.GetSubString(this.Summary, 0, 256);
        }
    }
}
