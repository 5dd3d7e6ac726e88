/*
 * Holds the permission value that one program level grants for one permission type on one program.
 * It checks that the type and the program ID each fit 10 characters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonProgramLevelPerm : BusinessEntityBase, IBusinessEntityBase
    {
        public int Level { get; set; }
        public string PermType { get; set; }
        public PermValueType PermValue { get; set; }
        public string ProgramId { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // PermType is checked first, so its message wins when both fields are too long. Null
            // values pass.
            if (this.PermType != null && 10 < this.PermType.Length) return "PermType は 10 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
